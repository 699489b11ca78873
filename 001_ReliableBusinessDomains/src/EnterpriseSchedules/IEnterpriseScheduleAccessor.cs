/*
 * Reads enterprise schedule data: the set of integer permissions a user holds on a schedule, and
 * the schedule ids inside one block.
 */
using Reliable.BusinessDomains.Users;
using System.Collections.Generic;

namespace Reliable.BusinessDomains.EnterpriseSchedules
{
    public interface IEnterpriseScheduleAccessor
    {
        ISet<int> GetSchedulePermissionsForUser(int enterpriseScheduleId, IUserIdentity userIdentity);

        ISet<int> GetSchedulesInBlock(int enterpriseScheduleId, int blockId);
    }
}
