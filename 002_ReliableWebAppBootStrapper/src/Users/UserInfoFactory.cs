/*
 * Assembles user-related objects (navigation tree, permissions, schedule permissions, enabled
 * checks and settings) by wiring business types to data accessors built on demand from the
 * injected database accessor provider. Each public call builds new accessors and contexts, so
 * calls share only the provider. Methods that take a user or site id first resolve an identity
 * through the user settings accessor. They then pass it to the identity-based GetPermissions,
 * which returns null for a null identity.
 */
using Reliable.BusinessDomains.EnterpriseSchedules;
using Reliable.BusinessDomains.EnterpriseSchedules.Legacy;
using Reliable.BusinessDomains.EnterpriseSites;
using Reliable.BusinessDomains.NavigationTrees;
using Reliable.BusinessDomains.SystemObjectProperties.MnemonicParsing;
using Reliable.BusinessDomains.UserSettings;
using Reliable.BusinessDomains.Users;
using Reliable.BusinessDomains.Users.Permissions;
using Reliable.BusinessDomains.Users.Permissions.Legacy;
using Reliable.BusinessDomains.Users.PermittedSystems;
using Reliable.CrossCuttingServices.Json;
using Reliable.DataPersistence.NavigationTrees;
using Reliable.DataPersistence.Sites.Systems;
using Reliable.DataPersistence.UsersSettings;
using Reliable.DataPersistence.Users.Permissions;
using Reliable.DataPersistence.Users.PermittedSystems;
using Reliable.DataPersistence.Users.Roles;
using RCWebViewDBLibrary.Database_Accessors;

namespace Reliable.WebApp.BootStrapper.Users
{
    public class UserInfoFactory : IUserInfoFactory
    {
        private readonly IDatabaseAccessorProvider databaseAccessProvider;

        public UserInfoFactory(IDatabaseAccessorProvider databaseAccessProvider)
        {
            this.databaseAccessProvider = databaseAccessProvider;
        }


        public UsersNavigationTree GetNavigationTree(IUserIdentity userIdentity)
        {
            // The one JsonConverter instance fills both converter parameters of
            // NavigationTreesQueries.
            var jsonConverter = new JsonConverter();

            var navigationTreesQueries = new NavigationTreesQueries(new NavigationTreesDatabaseContextProvider(databaseAccessProvider), jsonConverter, jsonConverter);
            var sitePathProvider = new GetSystemIdsOnSite(new SitesSystemContext(databaseAccessProvider.GetDatabaseAccessor()));
            // The queries object likewise fills two parameters of CachedTreeFactory, alongside the
            // site system-id lookup built just above.
            var cachedTreeFactory = new CachedTreeFactory(navigationTreesQueries, navigationTreesQueries, sitePathProvider);
            return new UsersNavigationTree(userIdentity, GetUserSettingsAccessor(), cachedTreeFactory);
        }


        public IUserPermissions GetPermissions(int userId)
        {         
            return GetPermissions(GetUserSettingsAccessor().GetUserIdentity(userId));
        }

        public IUserPermissions GetPermissions(IUserIdentity userIdentity)
        {
            if (userIdentity == null)
            {
                return null;
            }

            return new UserPermissions(GetUsersSecurityAccessor(), userIdentity, new MnemonicParser(), new WidgetTypeProxy(), GetSiteConfigurationAccessor());
        }

        /// <summary>
        /// Resolves the public user of the given site rather than a specific user, then builds
        /// permissions the same way. The result is null when GetPublicUsersIdentity returns null.
        /// </summary>
        public IUserPermissions GetPublicUserPermissions(int siteId)
        {
            return GetPermissions(GetUserSettingsAccessor().GetPublicUsersIdentity(siteId));
        }


        public IUserSchedulePermissions GetSchedulePermissions(IUserIdentity userIdentity)
        {
            // Unlike the other builders, this one skips the null identity check and takes no
            // database accessor from the provider.
            return new UserSchedulePermissions(userIdentity, new EnterpriseScheduleAccessorWrapper());
        }


        /// <summary>
        /// Takes the same path as GetPermissions(int). The IUserPermissions result is returned
        /// through its IUserEnabledProvider interface and is null when the id resolves to no
        /// identity.
        /// </summary>
        public IUserEnabledProvider GetUserEnabledProvider(int userId)
        {
            return GetPermissions(GetUserSettingsAccessor().GetUserIdentity(userId));
        }

        public IUserSettings GetUserSettings(IUserIdentity userIdentity)
        {
            if (userIdentity == null)
            {
                return null;
            }

            return new UserSettings(GetUserSettingsAccessor(), userIdentity);
        }


        /// <summary>
        /// GetPermissions relies on this helper; it builds the same kind of site system-id lookup
        /// that GetNavigationTree creates inline.
        /// </summary>
        private ISiteConfigurationAccessor GetSiteConfigurationAccessor()
        {
            return new GetSystemIdsOnSite(new SitesSystemContext(databaseAccessProvider.GetDatabaseAccessor()));
        }

        private IUserSettingsAccessor GetUserSettingsAccessor()
        {
            return new UserSettingsAccessor(new UserRolesContext(databaseAccessProvider.GetDatabaseAccessor()));
        }

        /// <summary>
        /// One database accessor and one UserRolesContext are shared by the security accessor and
        /// its nested role and permitted-systems accessors. The other helpers each fetch their own
        /// accessor instead.
        /// </summary>
        private IUsersSecurityAccessor GetUsersSecurityAccessor()
        {
            var databaseAccessor = databaseAccessProvider.GetDatabaseAccessor();
            var context = new UserRolesContext(databaseAccessor);
            return new UsersSecurityAccessor(context,
                new PermittedSystemsAccessor(new PermittedSystemsContext(databaseAccessor),
                    new GetSystemIdsOnSite(new SitesSystemContext(databaseAccessor)),
                    new UserRolesAccessor(context)));
        }
    }
}
