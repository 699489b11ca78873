/*
 * Serializable value that holds only a site id, fixed at construction.
 */
using System;

namespace Reliable.BusinessDomains.EnterpriseWebSites
{
    [Serializable()]
    public class SiteIdentity :ISiteIdentity
    {
        public SiteIdentity(int siteId)
        {
            Id = siteId;
        }

        public int Id { get; }
    }
}
