/*
 * Wraps a DatabaseAccessor and reads one user's listed system ids from the PermittedSystems table.
 * PermittedSystemsAccessor uses that set to filter the systems of a restricted user.
 */
using RCWebViewDBLibrary.Database_Accessors;
using System.Collections.Generic;

namespace Reliable.DataPersistence.Users.PermittedSystems
{
    /// <summary>
    /// The database holding the systems each restricted user may reach.
    /// </summary>
    public class PermittedSystemsContext
    {
        public PermittedSystemsContext(DatabaseAccessor database)
        {
            Database = database;
        }

        public DatabaseAccessor Database { get; }

        public ISet<int> GetListedSystemIds(int userId)
        {
            // The HashSet drops repeated rows, so each id appears once.
            return new HashSet<int>(Database.Query("SELECT SystemId FROM PermittedSystems WHERE UserId = @p0",
                (row) => row.GetInt32(0), userId));
        }
    }
}
