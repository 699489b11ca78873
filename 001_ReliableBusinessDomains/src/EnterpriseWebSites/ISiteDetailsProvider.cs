/*
 * Turns a site path string into the identity of that site.
 */
namespace Reliable.BusinessDomains.EnterpriseWebSites
{
    public interface ISiteDetailsProvider
    {
        ISiteIdentity GetSiteIdentifierFromPath(string sitePath);
    }
}
