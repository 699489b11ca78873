/*
 * Reads Users rows through one shared query prefix and one row mapper, so both lookups return the
 * same UserRecord shape. The lookup by id and the lookup by site plus name each take the first
 * row, or null when there is none.
 */
using RCWebViewDBLibrary.Database_Accessors;
using System.Data;
using System.Linq;

namespace Reliable.DataPersistence.Users.Roles
{
    /// <summary>
    /// The database holding users and their roles.
    /// </summary>
    public class UserRolesContext
    {
        /// <summary>
        /// Ends in a space so that a WHERE clause can be appended directly. The column order here
        /// must match the indexes used in ReadUser.
        /// </summary>
        private const string SelectUsers = "SELECT Id, SiteId, UserName, DisplayName, CustomHelpFile, NavigationTreeId, " +
            "LogOutTime, RestrictedSystemAccess FROM Users ";

        public UserRolesContext(DatabaseAccessor database)
        {
            Database = database;
        }

        public DatabaseAccessor Database { get; }

        /// <summary>
        /// Null for an unknown id.
        /// </summary>
        public UserRecord GetUser(int userId)
        {
            return Database.Query(SelectUsers + "WHERE Id = @p0", ReadUser, userId).FirstOrDefault();
        }

        /// <summary>
        /// The site's user of that name, matched ignoring case; null when there is none.
        /// </summary>
        public UserRecord GetUser(int siteId, string userName)
        {
            // NOCASE applies only to the name comparison. ORDER BY Id makes the lowest id win when
            // two names differ only by case, for example "Bob" and "bob".
            return Database.Query(SelectUsers + "WHERE SiteId = @p0 AND UserName = @p1 COLLATE NOCASE ORDER BY Id",
                ReadUser, siteId, userName).FirstOrDefault();
        }

        /// <summary>
        /// Id, SiteId, UserName and RestrictedSystemAccess are read with no NULL check, so those
        /// columns must be set.
        /// </summary>
        private static UserRecord ReadUser(IDataRecord row)
        {
            return new UserRecord
            {
                Id = row.GetInt32(0),
                SiteId = row.GetInt32(1),
                UserName = row.GetString(2),
                DisplayName = row.IsDBNull(3) ? null : row.GetString(3),
                CustomHelpFile = row.IsDBNull(4) ? null : row.GetString(4),
                NavigationTreeId = row.IsDBNull(5) ? (int?)null : row.GetInt32(5),
                LogOutTime = row.IsDBNull(6) ? (int?)null : row.GetInt32(6),
                RestrictedSystemAccess = row.GetBoolean(7)
            };
        }
    }
}
