/*
 * Gives the encoded stored name for a file uploaded to a given site.
 */
using Reliable.BusinessDomains.EnterpriseWebSites;

namespace Reliable.BusinessDomains.Users
{
    public interface IUploadedHelpFileAccessor
    {
        string GetEncodedNameForUploadedFile(ISiteIdentity siteIdentity, string fileName);
    }
}
