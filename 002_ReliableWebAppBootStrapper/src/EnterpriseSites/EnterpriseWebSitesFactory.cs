/*
 * Builds one EnterpriseWebSites object on the first request and returns that same object on later
 * requests to this factory instance. The object is wired to a site configuration accessor over a
 * database accessor taken from the injected provider.
 */
using Reliable.BusinessDomains.EnterpriseSites;
using RCWebViewDBLibrary.Database_Accessors;
using Reliable.DataPersistence.Sites.Systems;

namespace Reliable.WebApp.BootStrapper.EnterpriseSites
{
    public class EnterpriseWebSitesFactory : IEnterpriseWebSitesFactory
    {
        private readonly IDatabaseAccessorProvider databaseAccessProvider;
        private EnterpriseWebSites webSitesInstance;


        public EnterpriseWebSitesFactory(IDatabaseAccessorProvider databaseAccessProvider)
        {
            this.databaseAccessProvider = databaseAccessProvider;
        }


        public EnterpriseWebSites GetEnterpriseWebSites()
        {
            if (webSitesInstance != null)
            {
                return webSitesInstance;
            }
            var systemDataPersistenceFactory = new SitesSystemDataPersistenceFactory();
            // The provider is asked for a database accessor only on this first call, and the
            // cached object keeps using that accessor.
            webSitesInstance = new EnterpriseWebSites(systemDataPersistenceFactory.GetSiteConfigurationAccessor(databaseAccessProvider.GetDatabaseAccessor()));
            return webSitesInstance;
        }
    }
}
