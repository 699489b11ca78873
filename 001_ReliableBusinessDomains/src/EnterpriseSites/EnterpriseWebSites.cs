/*
 * Builds an in-memory snapshot of every configured site. The constructor asks the accessor for the
 * site ids and creates one SiteConfiguration per id, and each SiteConfiguration reads its own path
 * and system ids right away. Nothing is re-read after construction, so later configuration changes
 * need a new instance. Path lookups compare lowercased strings, and system ids are merged across
 * sites without duplicates.
 */
using Reliable.BusinessDomains.Users.PermittedSystems;
using System.Collections.Generic;
using System.Linq;

namespace Reliable.BusinessDomains.EnterpriseSites
{
    public class EnterpriseWebSites
    {
        private readonly List<SiteConfiguration> sitesCollection;

        public EnterpriseWebSites(ISiteConfigurationAccessor configAccessor)
        {
            sitesCollection = new List<SiteConfiguration>();
            // Sites keep the order the accessor yields them. GetAllSites, GetSiteIds and the
            // first-match path lookup all follow that order.
            foreach (var siteid in configAccessor.GetSites())
            {
                sitesCollection.Add(new SiteConfiguration(configAccessor, siteid));
            }
        }

        public IEnumerable<SiteConfiguration> GetAllSites()
        {
            return sitesCollection;
        }

        public IEnumerable<int> GetAllSystemIds()
        {
            // The HashSet drops ids shared by several sites. For example, sites with {1,2} and
            // {2,3} give {1,2,3}.
            ISet<int> systemIdSet = new HashSet<int>();
            foreach (var site in sitesCollection)
            {
                systemIdSet.UnionWith(site.GetSystemIds());
            }
            return systemIdSet;
        }

        public SiteConfiguration GetSiteFromPath(string path)
        {
            // Case-insensitive match; returns null when no site matches.
            return sitesCollection.Where((siteConfig) => siteConfig.Path.ToLower() == path.ToLower()).FirstOrDefault();
        }

        public IEnumerable<int> GetSiteIds()
        {
            // This is a deferred Select, so the ids are produced again each time the result is
            // enumerated.
            return sitesCollection.Select((siteConfig) => siteConfig.Id);
        }

        public bool HasSiteWithPath(string path)
        {
            // Case-insensitive, as GetSiteFromPath matches.
            return sitesCollection.Any((siteConfig) => siteConfig.Path.ToLower() == path.ToLower());
        }
    }

    public class SiteConfiguration
    {
        /// <summary>
        /// Ids of the systems on this site, fixed at construction. Duplicate ids from the accessor
        /// collapse into one entry.
        /// </summary>
        private readonly ISet<int> configuredSystemsSet;

        public SiteConfiguration(ISiteConfigurationAccessor configAccessor, int siteId)
        {
            Id = siteId;
            configuredSystemsSet = new HashSet<int>(configAccessor.GetAllSystemsOnSite(siteId).Select((system) => system.Id));
            Path = configAccessor.GetSitesPath(siteId);
        }

        public int Id { get; }
        public string Path { get; }

        public ISet<int> GetSystemIds()
        {
            // Returns the stored set itself rather than a copy, and HasSystem reads that same set.
            return configuredSystemsSet;
        }

        public bool HasSystem(int systemId)
        {
            return configuredSystemsSet.Contains(systemId);
        }
    }
}
