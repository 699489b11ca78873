using RCWebViewDBLibrary.Database_Accessors;

namespace Reliable.DataPersistence.Sites.Systems
{
    /// <summary>
    /// The database holding sites, systems and the link of systems to sites.
    /// </summary>
    public class SitesSystemContext
    {
        public SitesSystemContext(DatabaseAccessor database)
        {
            Database = database;
        }

        public DatabaseAccessor Database { get; }
    }
}
