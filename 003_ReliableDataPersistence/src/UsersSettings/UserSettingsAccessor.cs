/*
 * Turns Users rows into user identities and per-user settings, loading the row again through
 * UserRolesContext on each call. A missing user gives null from each single-user lookup except
 * GetAssignedNavigationTree, which gives 0. The tree map instead matches the user's name across
 * all sites in one joined query.
 */
using Reliable.BusinessDomains.EnterpriseWebSites;
using Reliable.BusinessDomains.UserSettings;
using Reliable.BusinessDomains.Users;
using Reliable.DataPersistence.Users.Roles;
using System.Collections.Generic;
using System.Linq;

namespace Reliable.DataPersistence.UsersSettings
{
    public class UserSettingsAccessor : IUserSettingsAccessor
    {
        /// <summary>
        /// The account name that GetPublicUsersIdentity looks up; UserRolesContext matches it
        /// ignoring case.
        /// </summary>
        private const string PublicUserName = "public";
        private readonly UserRolesContext context;

        public UserSettingsAccessor(UserRolesContext context)
        {
            this.context = context;
        }

        public IUserIdentity GetUserIdentity(int userId)
        {
            var user = context.GetUser(userId);
            return user == null ? null : ToIdentity(user);
        }

        public IUserIdentity GetUserIdentity(string username, int siteId, string displayName = "")
        {
            var user = context.GetUser(siteId, username);
            // The identity carries the stored id and name but the caller's displayName, which is
            // empty by default.
            return user == null ? null : new UserIdentity(user.Id, user.UserName, new SiteIdentity(siteId), displayName);
        }

        public string GetCustomHelpFile(IUserIdentity userIdentity)
        {
            return context.GetUser(userIdentity.Id)?.CustomHelpFile;
        }

        /// <summary>
        /// 0 when the user has no assigned tree.
        /// </summary>
        public int GetAssignedNavigationTree(IUserIdentity userIdentity)
        {
            // A NULL tree id and an unknown user both give 0.
            return context.GetUser(userIdentity.Id)?.NavigationTreeId ?? 0;
        }

        /// <summary>
        /// For each site with a user of this identity's name, that site's path to that user's
        /// assigned tree.
        /// </summary>
        public IDictionary<string, int> GetAssignedNavigationTreeMap(IUserIdentity userIdentity)
        {
            // Keys are site paths, and rows with no tree are skipped; two rows with the same path
            // would make ToDictionary throw.
            return context.Database.Query(
                "SELECT Sites.Path, Users.NavigationTreeId FROM Users JOIN Sites ON Sites.Id = Users.SiteId " +
                "WHERE Users.UserName = @p0 COLLATE NOCASE AND Users.NavigationTreeId IS NOT NULL ORDER BY Sites.Id",
                (row) => new KeyValuePair<string, int>(row.GetString(0), row.GetInt32(1)), userIdentity.UserName)
                .ToDictionary((pair) => pair.Key, (pair) => pair.Value);
        }

        public string GetDisplayName(IUserIdentity userIdentity)
        {
            return context.GetUser(userIdentity.Id)?.DisplayName;
        }

        public IUserIdentity GetPublicUsersIdentity(int siteId)
        {
            return GetUserIdentity(PublicUserName, siteId);
        }

        public int? GetLogOutTime(int userId)
        {
            var user = context.GetUser(userId);
            // Only a public user gets a time; any other user gets null even when a time is stored.
            // IsPublicUser is judged on an identity built from the stored row.
            if (user == null || !ToIdentity(user).IsPublicUser())
            {
                return null;
            }
            return user.LogOutTime;
        }

        private static IUserIdentity ToIdentity(UserRecord user)
        {
            // Unlike the name-based overload, this uses the stored display name.
            return new UserIdentity(user.Id, user.UserName, new SiteIdentity(user.SiteId), user.DisplayName);
        }
    }
}
