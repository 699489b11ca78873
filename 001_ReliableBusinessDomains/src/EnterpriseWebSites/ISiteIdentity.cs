/*
 * Identifies a site by its integer Id alone.
 */
namespace Reliable.BusinessDomains.EnterpriseWebSites
{
    public interface ISiteIdentity
    {
        int Id { get; }
    }
}
