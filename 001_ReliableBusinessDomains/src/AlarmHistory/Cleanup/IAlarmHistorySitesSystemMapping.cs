/*
 * Declares one call that returns a map from site ids to arrays of system ids.
 */
using System.Collections.Generic;

namespace Reliable.BusinessDomains.AlarmHistory.Cleanup
{
    public interface IAlarmHistorySitesSystemMapping
    {
        IDictionary<int, int[]> GetSiteSystemMapping();
    }
}
