/*
 * Gives read-only access to one system's id and name; ISystemInfo extends it.
 */
namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
    public interface IAlarmHistorySystemInfo
    {
        int Id { get; }
        string SystemName { get; }
    }
}
