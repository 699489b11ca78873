/*
 * Describes a user: numeric id, user and display names, and the owning site as both an identity
 * and a plain id. It also offers public and super-admin checks.
 */
using Reliable.BusinessDomains.EnterpriseWebSites;

namespace Reliable.BusinessDomains.Users
{
    public interface IUserIdentity
    {
        int Id { get; }
        ISiteIdentity SiteIdentity { get; }
        string UserName { get; }
        string DisplayName { get; }

        bool IsPublicUser();
        bool IsSuperAdminUser();
        int SiteId();
    }
}
