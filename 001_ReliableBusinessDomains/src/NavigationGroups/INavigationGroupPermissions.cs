/*
 * Gathers yes-or-no checks in three kinds: access checks (keyword, security level, system object),
 * edit checks (system object, site object, group, auto/manual), and value-modification levels.
 * Implementations come from INavigationGroupPermissionsProvider.
 */
using Reliable.BusinessDomains.NavigationGroups.NodeConfiguration;
using Reliable.BusinessDomains.SystemObjectProperties;

namespace Reliable.BusinessDomains.NavigationGroups
{
    /// <summary>
    /// The permission checks that navigation groups ask of the current user.
    /// </summary>
    public interface INavigationGroupPermissions
    {
        bool CanAccessKeyword(ILinkedStaticKeyword keyword);
        bool CanAccessSecurityLevel(int securityLevel);
        /// <summary>
        /// The object is named by its system id and mnemonic, as SystemObjectIdentity holds them.
        /// </summary>
        bool CanAccessSystemObject(ISystemObjectIdentity objectIdentifier);
        bool CanEditSystemObject(ISystemObjectIdentity objectIdentifier);
        bool CanEditSiteObject(string mnemonic);
        bool CanEditNavigationGroup(int groupId);
        bool CanEditAutoManual();
        bool DoesUserRequireReasonForEdits();
        bool HasEndUserValueModificationPermissions();
        bool HasOperatorValueModificationPermissions();
    }
}
