/*
 * Checks that schedules assigned in UserSchedules limit which schedules and blocks a user may
 * update, while a user with no assigned schedules is not limited.
 */
using Reliable.BusinessDomains.EnterpriseWebSites;
using Reliable.BusinessDomains.Users;
using Reliable.WebApp.BootStrapper.Users;
using Xunit;

namespace Reliable.Tests
{
    public class SchedulePermissionsTests
    {
        [Fact]
        public void SchedulesAssignedToAUserLimitWhatTheUserMayUpdate()
        {
            using var db = new TestDatabase().WithSites();
            db.AddUser(1, 1, "jane", 0);
            db.AddUser(2, 1, "joe", 0);
            // Rows pair 7 with user 1 and a schedule; schedule 300 sits under 8 and so is not
            // returned for 7.
            db.Insert("UserSchedules", 7, 1, 100);
            db.Insert("UserSchedules", 7, 1, 101);
            db.Insert("UserSchedules", 8, 1, 300);
            db.Insert("BlockSchedules", 7, 1, 100);
            db.Insert("BlockSchedules", 7, 1, 101);
            // Block 1 holds schedules 100 and 101, and block 2 holds 101 and 102; block 2 is
            // refused to user 1 because 102 is not assigned to that user, even though 101 is.
            db.Insert("BlockSchedules", 7, 2, 101);
            db.Insert("BlockSchedules", 7, 2, 102);
            var factory = new UserInfoFactory(db.Provider);
            var assigned = factory.GetSchedulePermissions(new UserIdentity(1, "jane", new SiteIdentity(1)));
            var unassigned = factory.GetSchedulePermissions(new UserIdentity(2, "joe", new SiteIdentity(1)));

            Assert.Equal(new[] { 100, 101 }, assigned.GetPermittedSchedules(7));
            Assert.True(assigned.CanUpdateSchedule(7, 101));
            Assert.False(assigned.CanUpdateSchedule(7, 102));
            Assert.True(assigned.CanUpdateBlock(7, 1));
            Assert.False(assigned.CanUpdateBlock(7, 2));
            Assert.Empty(unassigned.GetPermittedSchedules(7));
            // User 2 has no UserSchedules rows, so the list is empty, yet every update is allowed.
            Assert.True(unassigned.CanUpdateSchedule(7, 102));
            Assert.True(unassigned.CanUpdateBlock(7, 2));
        }
    }
}
