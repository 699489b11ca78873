using Reliable.BusinessDomains.AlarmHistory.Cleanup;

namespace Reliable.BusinessDomains.Users.PermittedSystems
{
    /// <summary>
    /// A system's id and name. It is an IAlarmHistorySystemInfo, so an ISystemInfo array can be
    /// handed on as an IAlarmHistorySystemInfo array.
    /// </summary>
    public interface ISystemInfo : IAlarmHistorySystemInfo
    {
    }
}
