using Reliable.BusinessDomains.AlarmHistory.Cleanup;

namespace Reliable.BusinessDomains.AlarmHistory
{
    /// <summary>
    /// System access checks of the current user, as alarm history code asks them.
    /// </summary>
    public interface IAlarmHistorySystemAccessValidator
    {
        bool CheckIfUserHasAccessToSystems(int[] systemIds);
        bool CheckIfUserHasUnrestrictedAccessToSystems();
        IAlarmHistorySystemInfo[] GetUsersPermittedSystems();
    }
}
