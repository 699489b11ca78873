/*
 * Wraps a caller's DatabaseAccessor in a new SitesSystemContext and GetSystemIdsOnSite on every
 * call, exposed as ISiteConfigurationAccessor.
 */
using RCWebViewDBLibrary.Database_Accessors;
using Reliable.BusinessDomains.EnterpriseSites;

namespace Reliable.DataPersistence.Sites.Systems
{
    public class SitesSystemDataPersistenceFactory
    {
        public ISiteConfigurationAccessor GetSiteConfigurationAccessor(DatabaseAccessor database)
        {
            return new GetSystemIdsOnSite(new SitesSystemContext(database));
        }
    }
}
