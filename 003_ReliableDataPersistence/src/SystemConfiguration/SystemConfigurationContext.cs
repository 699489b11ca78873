using RCWebViewDBLibrary.Database_Accessors;

namespace Reliable.DataPersistence.SystemConfiguration
{
    /// <summary>
    /// The database holding each system's configuration.
    /// </summary>
    public class SystemConfigurationContext
    {
        public SystemConfigurationContext(DatabaseAccessor database)
        {
            Database = database;
        }

        public DatabaseAccessor Database { get; }
    }
}
