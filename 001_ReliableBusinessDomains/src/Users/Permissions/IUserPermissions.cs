/*
 * Gathers one user's rights. It offers yes-or-no checks for administration areas, alarms, panel
 * files, sites, systems and widgets, plus the permitted systems and identity facts. Through its
 * base interfaces it also supplies navigation group rights, the enabled flag with the identity,
 * and the AllPermissions verifiers.
 */
using Reliable.BusinessDomains.NavigationGroups;
using Reliable.BusinessDomains.Users.Permissions.Legacy;
using Reliable.BusinessDomains.Users.PermittedSystems;
using System.Collections.Generic;

namespace Reliable.BusinessDomains.Users.Permissions
{
    public interface IUserPermissions : 
        INavigationGroupPermissions, 
        IUserEnabledProvider,
        IUserPermissionsVerifier
    {
        bool AdminPermissions();
        bool AutoLogOff();
        bool CanAccessAnyWorksheet();
        bool CanAccessWidget(WidgetType widget);
        bool CanUserAccessSystem(int systemId);
        bool CanViewAlarms();
        bool EntSchedAdminPermission();
        ICollection<ISystemInfo> GetPermittedSystemsCollection();
        bool HasAccessToSite(int siteId);
        bool HasAccessToSitePath(string sitePathToCheck);
        bool HasCustomHelp();
        bool HasRestrictedSystemAccess();
        bool ModifyPointReportPermissions();
        bool NavGroupAdminPermission();
        bool NavTreeAdminPermission();
        bool NeedsObjectSelection();
        bool NotificationClassesAdminPermission();
        bool PanelFileBackupPermissions();
        bool PanelFileRestorePermissions();
        bool PanFileOverwritePermissions();
        /// <summary>
        /// Takes a raw long bit mask in the form of the PermissionDefines constants, not an
        /// AllPermissions member.
        /// </summary>
        bool PermissionEnabled(long permissionMask);
        bool ReportsAdminPermission();
        int SiteId();
        bool SystemsAdminPermission();
        bool TenantAdministrator();
        bool TrendlogsAdminPermission();
        bool UsersAdminPermission();

        /// <summary>
        /// UserId, IsPublicUser and IsSuperAdminUser are properties here, while IUserIdentity
        /// exposes the same two checks as methods.
        /// </summary>
        int UserId { get; }
        bool IsPublicUser { get; }
        bool IsSuperAdminUser { get; }
    }
}
