/*
 * Reads per-user settings through the accessor for the identity given at construction. Every call
 * goes to the accessor, and nothing is cached.
 */
using Reliable.BusinessDomains.UserSettings;

namespace Reliable.BusinessDomains.Users
{
    public class UserSettings : IUserSettings
    {
        private readonly IUserSettingsAccessor settingsAccessor;
        private readonly IUserIdentity userIdentity;

        public UserSettings(IUserSettingsAccessor settingsAccessor, IUserIdentity userIdentity)
        {
            this.settingsAccessor = settingsAccessor;
            this.userIdentity = userIdentity;
        }

        public string GetCustomHelpFile()
        {
            return settingsAccessor.GetCustomHelpFile(userIdentity);
        }

        public string GetDisplayName()
        {
            var displayName = settingsAccessor.GetDisplayName(userIdentity);
            // A null or empty stored name falls back to the identity's UserName, not to its
            // DisplayName.
            if (string.IsNullOrEmpty(displayName))
            {
                displayName = userIdentity.UserName;
            }
            return displayName;
        }
    }
}
