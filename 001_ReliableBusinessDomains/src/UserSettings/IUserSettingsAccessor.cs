using Reliable.BusinessDomains.Users;
using System.Collections.Generic;

namespace Reliable.BusinessDomains.UserSettings
{
    public interface IUserSettingsAccessor
    {
        /// <summary>
        /// Looks up a user identity by numeric user id.
        /// </summary>
        IUserIdentity GetUserIdentity(int userId);
        /// <summary>
        /// Resolves an identity by name within one site. The display name defaults to empty when
        /// the caller has none.
        /// </summary>
        IUserIdentity GetUserIdentity(string username, int siteId, string displayName = "");
        string GetCustomHelpFile(IUserIdentity userIdentity);
        int GetAssignedNavigationTree(IUserIdentity userIdentity);
        IDictionary<string, int> GetAssignedNavigationTreeMap(IUserIdentity userIdentity);
        string GetDisplayName(IUserIdentity userIdentity);
        IUserIdentity GetPublicUsersIdentity(int siteId);

        /// <summary>
        /// Gets logout time if user is a public user. Otherwise returns null.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        int? GetLogOutTime(int userId);
    }
}
