/*
 * Creates a new SystemJobConfiguration for the given system id on every call. Each one gets its
 * own configuration accessor and context, built around a database accessor fetched from the
 * injected provider at that moment. Nothing is cached between calls.
 */
using Reliable.BusinessDomains.Systems;
using RCWebViewDBLibrary.Database_Accessors;
using Reliable.DataPersistence.SystemConfiguration;

namespace Reliable.WebApp.BootStrapper.SystemConfiguration
{
    public class SystemJobConfigurationFactory : ISystemJobConfigurationFactory
    {
        private readonly IDatabaseAccessorProvider databaseAccessProvider;

        public SystemJobConfigurationFactory(IDatabaseAccessorProvider databaseAccessProvider)
        {
            this.databaseAccessProvider = databaseAccessProvider;
        }


        public SystemJobConfiguration GetJobConfiguration(int systemId)
        {
            return new SystemJobConfiguration(new SystemConfigurationAccessor(new SystemConfigurationContext(databaseAccessProvider.GetDatabaseAccessor())), systemId);
        }
    }
}
