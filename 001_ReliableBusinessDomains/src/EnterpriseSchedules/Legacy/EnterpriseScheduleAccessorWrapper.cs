/*
 * Answers two schedule lookups, each with one parameterised query that reads a single integer
 * column. The first gives the schedule ids a user holds within an enterprise schedule. The second
 * gives the schedule ids in one block of that schedule. Results are sets, so repeated rows
 * collapse to one id.
 */
using RCWebViewDBLibrary.Database_Accessors;
using Reliable.BusinessDomains.Users;
using System.Collections.Generic;

namespace Reliable.BusinessDomains.EnterpriseSchedules.Legacy
{
    /// <summary>
    /// Reads schedule assignments from the database that the database setting names.
    /// </summary>
    public class EnterpriseScheduleAccessorWrapper : IEnterpriseScheduleAccessor
    {
        /// <summary>
        /// Obtained once, when the wrapper is built, and reused by both queries.
        /// </summary>
        private readonly DatabaseAccessor database = new DatabaseAccessorProvider().GetDatabaseAccessor();

        /// <summary>
        /// Only userIdentity.Id goes into the query; the identity must not be null.
        /// </summary>
        public ISet<int> GetSchedulePermissionsForUser(int enterpriseScheduleId, IUserIdentity userIdentity)
        {
            return new HashSet<int>(database.Query(
                "SELECT ScheduleId FROM UserSchedules WHERE EnterpriseScheduleId = @p0 AND UserId = @p1",
                (row) => row.GetInt32(0), enterpriseScheduleId, userIdentity.Id));
        }

        public ISet<int> GetSchedulesInBlock(int enterpriseScheduleId, int blockId)
        {
            return new HashSet<int>(database.Query(
                "SELECT ScheduleId FROM BlockSchedules WHERE EnterpriseScheduleId = @p0 AND BlockId = @p1",
                (row) => row.GetInt32(0), enterpriseScheduleId, blockId));
        }
    }
}
