/*
 * Fixes one site and one user at construction. It then answers alarm history access questions for
 * that pair by passing them, with any system ids, to an IPermittedSystemsValidator.
 */
using Reliable.BusinessDomains.AlarmHistory;
using Reliable.BusinessDomains.AlarmHistory.Cleanup;

namespace Reliable.BusinessDomains.Users.PermittedSystems
{
    public class CurrentUsersPermittedSystemsValidator : AlarmHistory.IAlarmHistorySystemAccessValidator
    {
        private readonly IPermittedSystemsValidator permittedSystemsValidator;
        private readonly int siteId;
        private readonly int userId;


        public CurrentUsersPermittedSystemsValidator(IPermittedSystemsValidator permittedSystemsValidator, int siteId, int userId)
        {
            this.permittedSystemsValidator = permittedSystemsValidator;
            this.userId = userId;
            this.siteId = siteId;
        }


        public bool CheckIfUserHasAccessToSystems(int[] systemIds)
        {
            return permittedSystemsValidator.CheckIfUserHasAccessToSystems(siteId, userId, systemIds);
        }

        public bool CheckIfUserHasUnrestrictedAccessToSystems()
        {
            return permittedSystemsValidator.CheckIfUserHasUnrestrictedAccessToSystems(siteId, userId);
        }

        /// <summary>
        /// An explicit implementation, reachable only through the interface. ISystemInfo converts
        /// to IAlarmHistorySystemInfo, so the array is returned as it is through array covariance.
        /// Storing a non-ISystemInfo element in it throws ArrayTypeMismatchException.
        /// </summary>
        IAlarmHistorySystemInfo[] IAlarmHistorySystemAccessValidator.GetUsersPermittedSystems()
        {
            ISystemInfo[] systems = this.permittedSystemsValidator.GetUsersPermittedSystems(this.siteId, this.userId);
            return systems;
        }
    }
}
