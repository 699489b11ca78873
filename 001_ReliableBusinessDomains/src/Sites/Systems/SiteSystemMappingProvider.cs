/*
 * Hands back the accessor's site-to-system mapping unchanged, so one object serves both
 * ISitesSystemMapping and IAlarmHistorySitesSystemMapping. Each call asks the accessor again;
 * nothing is cached.
 */
using System.Collections.Generic;
using Reliable.BusinessDomains.AlarmHistory.Cleanup;
using Reliable.BusinessDomains.DeviceConfiguration;
using Reliable.BusinessDomains.EnterpriseSites;

namespace Reliable.BusinessDomains.Sites.Systems
{
    public class SiteSystemMappingProvider : ISitesSystemMapping, IAlarmHistorySitesSystemMapping
    {
        private readonly ISiteConfigurationAccessor dataAccessor;

        public SiteSystemMappingProvider(ISiteConfigurationAccessor dataAccessor)
        {
            this.dataAccessor = dataAccessor;
        }

        public IDictionary<int, int[]> GetSiteSystemMapping()
        {
            return dataAccessor.GetSiteSystemMapping();
        }
    }
}
