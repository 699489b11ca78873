/*
 * Answers permission questions for one user. At construction the identity is fixed and its
 * effective permissions are loaded once. Most checks test the stored RoleMask against a mask and
 * grant on any shared bit, while object-type checks need every bit of the type's mask. Per-system
 * access is asked of the security accessor and cached per system id. With no identity or no loaded
 * permissions, every RoleMask test answers false. The super-admin name bypasses checks only in
 * CanUserAccessSystem, HasAccessToSite and HasAccessToSitePath.
 */
using Reliable.BusinessDomains.EnterpriseSites;
using Reliable.BusinessDomains.Users.PermittedSystems;
using System.Collections.Concurrent;
using Reliable.BusinessDomains.NavigationGroups;
using Reliable.BusinessDomains.NavigationGroups.NodeConfiguration;
using Reliable.BusinessDomains.SystemObjectProperties;
using Reliable.BusinessDomains.SystemObjectProperties.MnemonicParsing;
using Reliable.BusinessDomains.Users.Permissions.Legacy;
using Reliable.BusinessDomains.Users;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Reliable.BusinessDomains.Users.Permissions
{
    public class UserPermissions : IUserPermissions, INavigationGroupPermissions, IUserEnabledProvider, IUserPermissionsVerifier
    {
        public ISiteConfigurationAccessor siteConfigurationAccessor;
        private IMnemonicParser objectTypeExtractor;
        private IUsersSecurityAccessor securityAccessor;
        private IEffectiveUserPermissions userPermissions;
        private IWidgetTypeProxy widgetTypeProxy;
        /// <summary>
        /// Cache from system id to access answer. UserHasAccessToSystem fills it one id at a time,
        /// and GetPermittedSystemsCollection replaces it wholesale. It is a ConcurrentDictionary so
        /// that concurrent reads and writes on one instance are allowed.
        /// </summary>
        private ConcurrentDictionary<int, bool> permittedSystems = new ConcurrentDictionary<int, bool>();

        /// <summary>
        /// The identity may be null, in which case no permissions are loaded and mask checks deny.
        /// </summary>
        public UserPermissions(IUsersSecurityAccessor securityAccessor, IUserIdentity userIdentity, IMnemonicParser objectTypeExtractor,
            IWidgetTypeProxy widgetTypeProxy, ISiteConfigurationAccessor siteConfigurationAccessor)
        {
            UserIdentity = userIdentity;
            CtorInitialize(securityAccessor, objectTypeExtractor, widgetTypeProxy, siteConfigurationAccessor);
        }

        /// <summary>
        /// Resolves the current user once, here. Later changes of the current user are not seen by
        /// this instance.
        /// </summary>
        public UserPermissions(IUsersSecurityAccessor securityAccessor, ICurrentUserProvider currentUserProvider, IMnemonicParser objectTypeExtractor,
            IWidgetTypeProxy widgetTypeProxy, ISiteConfigurationAccessor siteConfigurationAccessor)
        {
            this.UserIdentity = currentUserProvider.GetCurrentUser();
            CtorInitialize(securityAccessor, objectTypeExtractor, widgetTypeProxy, siteConfigurationAccessor);
        }

        /// <summary>
        /// A null identity counts as neither public nor super admin.
        /// </summary>
        public bool IsPublicUser => UserIdentity?.IsPublicUser() ?? false;
        public bool IsSuperAdminUser => UserIdentity?.IsSuperAdminUser() ?? false;
        public bool IsUserEnabled => PermissionEnabled(PermissionDefines.UserEnabled);

        public int UserId => UserIdentity.Id;
        public IUserIdentity UserIdentity { get; }

        /// <summary>
        /// Null when there is no identity or the accessor returned no permissions. Every RoleMask
        /// test checks this first.
        /// </summary>
        private bool HasPermissions => userPermissions != null;

        public bool AdminPermissions()
        {
            // AdminFeatures (1000) spans several bits, so any one of its bits is enough to return true.
            return PermissionEnabled(PermissionBundles.AdminFeatures);
        }

        /// <summary>
        /// Tests the same mask as NotificationClassesAdminPermission.
        /// </summary>
        public bool AlarmConfigAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.ChangeNotificationClassesMask);
        }

        public bool ApproveAfterHoursEventsPermission()
        {
            return PermissionEnabled(PermissionDefines.ApproveAfterHoursEventsMask);
        }

        public bool AutoLogOff()
        {
            return PermissionEnabled(PermissionDefines.AutoLogoffMask);
        }

        /// <summary>
        /// Any one of the three permissions is enough.
        /// </summary>
        public bool CanAccessAnyWorksheet()
        {
            return TrendlogsAdminPermission() || AlarmConfigAdminPermission() || PermissionEnabled(PermissionDefines.ModifyProgramsWorksheet);
        }

        /// <summary>
        /// Only three keywords are gated, each by any bit of its mask. Every other keyword returns
        /// true, even for a user with no loaded permissions.
        /// </summary>
        public bool CanAccessKeyword(ILinkedStaticKeyword keyword)
        {
            if (keyword == LinkedStaticKeyword.Alarms)
            {
                return DoesUserHavePermission(PermissionDefines.ViewAlarmSummary);
            }
            if (keyword == LinkedStaticKeyword.AfterHoursRequests)
            {
                return DoesUserHavePermission(PermissionDefines.ModifyAfterHoursEventsMask);
            }
            if (keyword == LinkedStaticKeyword.AfterHoursReportSummary)
            {
                return DoesUserHavePermission(PermissionDefines.ViewAfterHoursReportMask);
            }
            return true;
        }

        /// <summary>
        /// Example: with AccessLevel 5, level 5 passes and level 6 fails. Without loaded
        /// permissions, every level fails.
        /// </summary>
        public bool CanAccessSecurityLevel(int securityLevel)
        {
            return HasPermissions && (securityLevel <= userPermissions.AccessLevel);
        }

        /// <summary>
        /// Grants only if all three gates pass: the user can reach the system, the mnemonic yields
        /// a non-empty object type, and the role mask holds every bit that type requires. There is
        /// no super-admin shortcut here.
        /// </summary>
        public bool CanAccessSystemObject(ISystemObjectIdentity objectIdentifier)
        {
            var permitted = false;
            if (UserHasAccessToSystem(objectIdentifier.SystemId))
            {
                var objectType = GetObjectTypeFromMnemonic(objectIdentifier.Mnemonic);
                if (!string.IsNullOrEmpty(objectType))
                {
                    permitted = CanAccessObjectType(objectType);
                }
            }
            return permitted;
        }

        /// <summary>
        /// Converts the widget to a permission set, and every permission in that set must hold.
        /// </summary>
        [Obsolete("CanAccessWidget() is deprecated, please use VerifyPermissions() instead.")]
        public bool CanAccessWidget(WidgetType widget)
        {
            return VerifyPermissions(widgetTypeProxy.WidgetToPermissions(widget));
        }

        public bool CanEditAutoManual()
        {
            return PermissionEnabled(PermissionDefines.AutoManMask);
        }

        public bool CanEditNavigationGroup(int groupId)
        {
            return CanEditSiteObject("NavigationGroup");
        }

        /// <summary>
        /// A mnemonic missing from AdminPermissionMasks returns false. A listed one needs any bit
        /// of its mask.
        /// </summary>
        public bool CanEditSiteObject(string mnemonic)
        {
            if (PermissionMaps.AdminPermissionMasks.TryGetValue(mnemonic, out long permissionRequired))
            {
                return DoesUserHavePermission(permissionRequired);
            }
            return false;
        }

        public bool CanEditSystemObject(ISystemObjectIdentity objectIdentifier)
        {
            var permitted = false;
            if (UserHasAccessToSystem(objectIdentifier.SystemId))
            {
                var objectType = GetObjectTypeFromMnemonic(objectIdentifier.Mnemonic);
                if (!string.IsNullOrEmpty(objectType))
                {
                    permitted = CanEditObjectType(objectType);
                }
            }
            return permitted;
        }

        /// <summary>
        /// Super admins skip the per-system lookup and its cache.
        /// </summary>
        public bool CanUserAccessSystem(int systemId)
        {
            if (IsSuperAdminUser)
            {
                return true;
            }
            return UserHasAccessToSystem(systemId);
        }

        public bool CanViewAlarms()
        {
            return PermissionEnabled(PermissionDefines.ViewAlarmSummary);
        }

        /// <summary>
        /// The default is inverted here: without loaded permissions a reason is required.
        /// </summary>
        public bool DoesUserRequireReasonForEdits()
        {
            return !HasPermissions || PermissionEnabled(PermissionDefines.ReasonFieldMask);
        }

        public bool EntSchedAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.EntSchedAdminMask);
        }

        /// <summary>
        /// Replaces the cache with a true entry for each returned system. Systems not returned are
        /// not stored as false, so they are asked again later. Duplicate ids make ToDictionary
        /// throw ArgumentException.
        /// </summary>
        public ICollection<ISystemInfo> GetPermittedSystemsCollection()
        {
            var permittedSystemsCollection = securityAccessor.GetPermittedSystemsCollection(UserIdentity);
            permittedSystems = new ConcurrentDictionary<int, bool>(permittedSystemsCollection.
                ToDictionary(sys => sys.Id, sys => true));
            return permittedSystemsCollection;
        }

        public bool HasAccessToSite(int siteId)
        {
            if (IsSuperAdminUser)
            {
                return true;
            }
            // Non-super users may access only their own site; without a user, none.
            return UserIdentity?.SiteIdentity.Id == siteId;
        }

        /// <summary>
        /// Compares the stored path of the user's own site with the given path, ordinal and
        /// ignoring case. The accessor is queried on every call.
        /// </summary>
        public bool HasAccessToSitePath(string sitePathToCheck)
        {
            if (IsSuperAdminUser)
            {
                return true;
            }
            if (UserIdentity == null)
            {
                return false;
            }
            var siteId = UserIdentity.SiteIdentity.Id;
            var siteConfig = siteConfigurationAccessor.GetSitesPath(siteId);
            return string.Equals(siteConfig, sitePathToCheck, StringComparison.OrdinalIgnoreCase);
        }

        public bool HasCustomHelp()
        {
            return PermissionEnabled(PermissionDefines.CustomHelpFileMask);
        }

        public bool HasEndUserValueModificationPermissions()
        {
            return PermissionEnabled(PermissionDefines.EndUserRoleMask);
        }

        public bool HasOperatorValueModificationPermissions()
        {
            return PermissionEnabled(PermissionDefines.OperatorRoleMask);
        }

        public bool HasRestrictedSystemAccess()
        {
            return securityAccessor.HasRestrictedSystemAccess(UserIdentity);
        }

        public bool ModifyPointReportPermissions()
        {
            return PermissionEnabled(PermissionDefines.ModifyPointReportMask);
        }

        public bool NavGroupAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.NavigationGroupAdminMask);
        }

        public bool NavTreeAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.NavigationTreeAdminMask);
        }

        public bool NeedsObjectSelection()
        {
            return PermissionEnabled(PermissionBundles.NeedsObjectSelectionMask);
        }

        public bool NotificationClassesAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.ChangeNotificationClassesMask);
        }

        public bool PanelFileBackupPermissions()
        {
            return PermissionEnabled(PermissionDefines.PanFileBackUp);
        }

        public bool PanelFileRestorePermissions()
        {
            return PermissionEnabled(PermissionDefines.PanFileRestore);
        }

        public bool PanFileOverwritePermissions()
        {
            return PermissionEnabled(PermissionDefines.PanFileOverwrite);
        }

        /// <summary>
        /// Any overlap grants. Example: a RoleMask of binary 0110 and a mask of 0011 share 0010,
        /// which is not zero, so the result is true. A zero mask always gives false.
        /// </summary>
        public bool PermissionEnabled(long permissionMask)
        {
            return HasPermissions && ((userPermissions.RoleMask & permissionMask) != 0L);
        }

        public bool ReportsAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.ModifyReportTemplates);
        }

        public int SiteId()
        {
            return UserIdentity.SiteIdentity.Id;
        }

        public bool SystemsAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.SystemsAdminMask);
        }

        /// <summary>
        /// Same answer as ApproveAfterHoursEventsPermission.
        /// </summary>
        public bool TenantAdministrator()
        {
            return ApproveAfterHoursEventsPermission();
        }

        public bool TrendlogsAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.EditTrendlogs);
        }

        public bool UsersAdminPermission()
        {
            return PermissionEnabled(PermissionDefines.UsersAdminMask);
        }

        /// <summary>
        /// Stops at the first granted permission. An empty set returns false. An unmapped
        /// permission reached before any grant throws.
        /// </summary>
        public bool VerifyAtLeastOneOfPermissions(ISet<AllPermissions> permissionsRequested)
        {
            foreach (var permission in permissionsRequested)
            {
                if (VerifyPermission(permission))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A permission missing from AllPermissionsMap throws InvalidOperationException instead of
        /// returning false.
        /// </summary>
        public bool VerifyPermission(AllPermissions permissionRequested)
        {
            if (!PermissionMaps.AllPermissionsMap.TryGetValue(permissionRequested, out long permissionMask))
            {
                throw new InvalidOperationException("Permission requested for verification is missing in AllPermissionsMap");
            }
            return DoesUserHavePermission(permissionMask);
        }

        /// <summary>
        /// Every permission must hold, and the loop stops at the first failure. An empty set
        /// returns true. Example: {A,B} where A fails returns false without checking B.
        /// </summary>
        public bool VerifyPermissions(ISet<AllPermissions> permissionsRequested)
        {
            var result = true;
            foreach (var permission in permissionsRequested)
            {
                result &= VerifyPermission(permission);
                if (!result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Requires all bits, unlike PermissionEnabled. Example: a RoleMask of binary 0110 against
        /// a requirement of 0011 gives 0010, which is not equal to 0011, so access is denied. A
        /// type missing from the map leaves the requirement at 0, which any loaded permission set
        /// satisfies.
        /// </summary>
        private bool CanAccessObjectType(string bacnetObjectType)
        {
            PermissionMaps.ObjectAccessPermissionMasks.TryGetValue(bacnetObjectType, out long permissionRequired);
            return HasPermissions && ((userPermissions.RoleMask & permissionRequired) == permissionRequired);
        }

        private bool CanEditObjectType(string bacnetObjectType)
        {
            PermissionMaps.ObjectEditPermissionMasks.TryGetValue(bacnetObjectType, out long permissionRequired);
            return HasPermissions && ((userPermissions.RoleMask & permissionRequired) == permissionRequired);
        }

        /// <summary>
        /// Effective permissions are fetched once here, so later role changes are not seen by this
        /// instance.
        /// </summary>
        private void CtorInitialize(IUsersSecurityAccessor securityAccessor, IMnemonicParser objectTypeExtractor, IWidgetTypeProxy widgetTypeProxy,
            ISiteConfigurationAccessor siteConfigurationAccessor)
        {
            this.securityAccessor = securityAccessor;
            this.objectTypeExtractor = objectTypeExtractor;
            this.widgetTypeProxy = widgetTypeProxy;
            this.siteConfigurationAccessor = siteConfigurationAccessor;
            if (UserIdentity == null)
            {
                userPermissions = null;
            }
            else
            {
                userPermissions = securityAccessor.GetEffectiveUserPermissions(UserIdentity);
            }
        }

        /// <summary>
        /// Same any-bit test as PermissionEnabled.
        /// </summary>
        private bool DoesUserHavePermission(long permissionMaskToCheck)
        {
            return HasPermissions && (userPermissions.RoleMask & permissionMaskToCheck) != 0L;
        }

        /// <summary>
        /// Callers treat a null or empty result as "no access".
        /// </summary>
        private string GetObjectTypeFromMnemonic(string mnemonic)
        {
            return objectTypeExtractor.ExtractObjectTypeFromMnemonic(mnemonic);
        }

        private bool UserHasAccessToSystem(int systemId)
        {
            // Caches each answer per system, so later changes to the user's access are not picked
            // up by this instance. Without a user every system is denied.
            if (!permittedSystems.TryGetValue(systemId, out bool result))
            {
                result = UserIdentity != null && securityAccessor.CanUserAccessSystem(UserIdentity, systemId);
                // The answer is stored after it is computed, so two concurrent first calls for one
                // system may each query the accessor.
                permittedSystems[systemId] = result;
            }
            return result;
        }
    }
}
