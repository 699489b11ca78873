/*
 * Redeclares the inherited help file method with the same signature, so one public implementation
 * satisfies both interfaces.
 */
using Reliable.BusinessDomains.Users;
using Reliable.BusinessDomains.EnterpriseWebSites;

namespace Reliable.BusinessDomains.FileUploads
{
    public interface IUploadedFileAccessor : IUploadedHelpFileAccessor
    {
        string GetEncodedNameForUploadedFile(ISiteIdentity siteIdentity, string fileName);
    }
}
