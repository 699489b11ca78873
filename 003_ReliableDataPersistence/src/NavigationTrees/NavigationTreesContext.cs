using RCWebViewDBLibrary.Database_Accessors;

namespace Reliable.DataPersistence.NavigationTrees
{
    /// <summary>
    /// The database holding navigation trees and their items.
    /// </summary>
    public class NavigationTreesContext
    {
        public NavigationTreesContext(DatabaseAccessor database)
        {
            Database = database;
        }

        public DatabaseAccessor Database { get; }
    }
}
