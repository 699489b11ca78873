/*
 * Hands out navigation-group permission checks by asking the user info factory for the permissions
 * of the user captured when this provider was built.
 */
using Reliable.BusinessDomains.NavigationGroups;
using Reliable.BusinessDomains.Users;

namespace Reliable.WebApp.BootStrapper.NavigationGroups
{
    public class NavigationGroupPermissionsProvider : INavigationGroupPermissionsProvider
    {
        private readonly IUserIdentity currentUser;
        private readonly IUserInfoFactory userInfoFactory;


        public NavigationGroupPermissionsProvider(ICurrentUserProvider userInfoProvider, IUserInfoFactory userInfoFactory)
        {
            // The current user is read once here, so every later call to GetPermissionsValidator
            // checks that same identity.
            this.currentUser = userInfoProvider.GetCurrentUser();
            this.userInfoFactory = userInfoFactory;
        }


        public INavigationGroupPermissions GetPermissionsValidator()
        {
            return userInfoFactory.GetPermissions(currentUser);
        }
    }
}
