/*
 * Decides which schedules of an enterprise schedule a user may change, using the set of permitted
 * schedule ids the accessor returns for that user. An empty set means no restriction, so every
 * update is allowed. Otherwise a schedule must be in the set, and a block passes only when all its
 * schedules are.
 */
using System.Linq;
using Reliable.BusinessDomains.EnterpriseSchedules;

namespace Reliable.BusinessDomains.Users.Permissions
{
    public class UserSchedulePermissions : IUserSchedulePermissions
    {
        private readonly IEnterpriseScheduleAccessor scheduleAccessor;
        private readonly IUserIdentity userIdentity;

        public UserSchedulePermissions(IUserIdentity userIdentity, IEnterpriseScheduleAccessor scheduleAccessor)
        {
            this.userIdentity = userIdentity;
            this.scheduleAccessor = scheduleAccessor;
        }

        public bool CanUpdateBlock(int enterpriseScheduleId, int blockId)
        {
            var schedules = scheduleAccessor.GetSchedulePermissionsForUser(enterpriseScheduleId, userIdentity);
            if (!schedules.Any())
            {
                return true;
            }
            // Example: with permitted {3,5}, a block holding {3,5} passes and a block holding
            // {3,4} fails. A block with no schedules passes, since All over nothing is true.
            return scheduleAccessor.GetSchedulesInBlock(enterpriseScheduleId, blockId).All(x => schedules.Contains(x));
        }

        public bool CanUpdateSchedule(int enterpriseScheduleId, int scheduleId)
        {
            var permissions = scheduleAccessor.GetSchedulePermissionsForUser(enterpriseScheduleId, userIdentity);
            if (!permissions.Any())
            {
                return true;
            }
            return permissions.Contains(scheduleId);
        }

        public System.Collections.Generic.ISet<int> GetPermittedSchedules(int enterpriseId)
        {
            return scheduleAccessor.GetSchedulePermissionsForUser(enterpriseId, userIdentity);
        }
    }
}
