/*
 * Declares one call that returns a map from site ids to the ids of their systems.
 */
using System.Collections.Generic;

namespace Reliable.BusinessDomains.DeviceConfiguration
{
    public interface ISitesSystemMapping
    {
        IDictionary<int, int[]> GetSiteSystemMapping();
    }
}
