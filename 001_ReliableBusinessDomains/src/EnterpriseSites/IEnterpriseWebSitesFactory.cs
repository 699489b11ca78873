/*
 * Supplies the EnterpriseWebSites object through a single parameterless call.
 */
using Reliable.BusinessDomains.EnterpriseSites;

namespace Reliable.BusinessDomains.EnterpriseSites
{
    public interface IEnterpriseWebSitesFactory
    {
        EnterpriseWebSites GetEnterpriseWebSites();
    }
}
