/*
 * Immutable, serializable identity of a user tied to a site. The public and super-admin users are
 * recognised by user name alone, ignoring case.
 */
using Reliable.BusinessDomains.EnterpriseWebSites;
using System;

namespace Reliable.BusinessDomains.Users
{
    [Serializable()]
    public class UserIdentity : IUserIdentity
    {
        private const string AdminUserName = "Admin";
        private const string PublicUserName = "public";

        public UserIdentity(int userId, string userName, ISiteIdentity siteIdentity, string displayName = "")
        {
            Id = userId;
            UserName = userName;
            SiteIdentity = siteIdentity;
            // Only an exactly empty display name falls back to the user name; a null display name
            // is kept as given.
            DisplayName = displayName == string.Empty ? userName : displayName;
        }

        public int Id { get; }
        public ISiteIdentity SiteIdentity { get; }
        public string UserName { get; }
        public string DisplayName { get; }

        /// <summary>
        /// For example, "PUBLIC" and "Public" both count as the public user.
        /// </summary>
        public bool IsPublicUser()
        {
            return UserName.ToLower() == PublicUserName.ToLower();
        }

        public bool IsSuperAdminUser()
        {
            return UserName.ToLower() == AdminUserName.ToLower();
        }

        public int SiteId()
        {
            return SiteIdentity.Id;
        }
    }
}
