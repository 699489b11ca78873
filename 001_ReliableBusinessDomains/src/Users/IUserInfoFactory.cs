/*
 * Builds the per-user objects from either an identity or a numeric user id: enabled state,
 * permissions, schedule permissions, navigation tree and settings. Public user permissions are
 * looked up by site id instead of by user.
 */
using Reliable.BusinessDomains.UserSettings;
using Reliable.BusinessDomains.Users.Permissions;

namespace Reliable.BusinessDomains.Users
{
    public interface IUserInfoFactory
    {
        IUserEnabledProvider GetUserEnabledProvider(int userId);
        IUserPermissions GetPermissions(IUserIdentity userIdentity);
        IUserPermissions GetPermissions(int userId);
        IUserPermissions GetPublicUserPermissions(int siteId);
        IUserSchedulePermissions GetSchedulePermissions(IUserIdentity userIdentity);
        UsersNavigationTree GetNavigationTree(IUserIdentity userIdentity);
        IUserSettings GetUserSettings(IUserIdentity userIdentity);
    }
}
