/*
 * Per-user enterprise schedule rights: which schedule ids are permitted, and whether a block or a
 * schedule can be updated.
 */
using System.Collections.Generic;

namespace Reliable.BusinessDomains.Users.Permissions
{
    public interface IUserSchedulePermissions
    {
        ISet<int> GetPermittedSchedules(int enterpriseId);
        bool CanUpdateBlock(int enterpriseScheduleId, int blockId);
        bool CanUpdateSchedule(int enterpriseScheduleId, int scheduleId);
    }
}
