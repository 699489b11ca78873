/*
 * Tests user permissions, settings and permitted systems over one seeded database. Seed adds user
 * 1, restricted to systems 10 and 12 and given four permission masks, user 2 named "public", and
 * user 3. PermissionsFor adds user 9 with chosen masks, so role bits can be checked in isolation.
 * The expectations show how role bits map to AllPermissions values and keywords, how a restricted
 * user's systems are cut to those on the user's site, and how a missing user or role yields nulls
 * or denials.
 */
using RCWebViewDBLibrary.Database_Accessors;
using Reliable.BusinessDomains.NavigationGroups.NodeConfiguration;
using Reliable.BusinessDomains.SystemObjectProperties;
using Reliable.BusinessDomains.SystemObjectProperties.MnemonicParsing;
using Reliable.BusinessDomains.Users;
using Reliable.BusinessDomains.Users.Permissions;
using Reliable.BusinessDomains.Users.Permissions.Legacy;
using Reliable.BusinessDomains.Users.PermittedSystems;
using Reliable.DataPersistence.Sites.Systems;
using Reliable.DataPersistence.Users.Permissions;
using Reliable.DataPersistence.Users.PermittedSystems;
using Reliable.DataPersistence.Users.Roles;
using Reliable.DataPersistence.UsersSettings;
using Reliable.WebApp.BootStrapper.NavigationGroups;
using Reliable.WebApp.BootStrapper.Users;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Reliable.BusinessDomains.Users.Permissions.PermissionDefines;

namespace Reliable.Tests
{
    public class UsersTests
    {
        /// <summary>
        /// User 1's role; per the tests below, ChangeValuesMask is what allows ModifyValues and AV
        /// edits, while ModifyInputs and AI edits stay refused.
        /// </summary>
        private const long JaneRole = UserEnabled | ViewAlarmSummary | EditTrendlogs | ChangeValuesMask;

        /// <summary>
        /// jane (1) on Plant, restricted to systems 10 and 12; public (2) on Plant; Admin (3).
        /// </summary>
        private static UserInfoFactory Seed(TestDatabase db)
        {
            db.WithSites();
            // Systems 10 and 12 are permitted, but 12 is on site 2 only, so only 10 is expected to
            // be reachable.
            db.AddUser(1, 1, "jane", JaneRole, accessLevel: 3, restricted: true, helpFile: "help.pdf", logOutTime: 20);
            db.Insert("PermittedSystems", 1, 10);
            db.Insert("PermittedSystems", 1, 12);
            // Named "public"; the tests expect GetPublicUserPermissions(1) to resolve to this
            // user.
            db.AddUser(2, 1, "public", UserEnabled | ViewAlarmSummary, displayName: "Visitor", logOutTime: 15);
            db.AddUser(3, 1, "Admin", UserEnabled);
            return new UserInfoFactory(db.Provider);
        }

        private static IUserPermissions PermissionsFor(TestDatabase db, long roleMask)
        {
            // Always adds user 9 on site 1, so it suits one call per database.
            db.AddUser(9, 1, "other", roleMask);
            return new UserInfoFactory(db.Provider).GetPermissions(9);
        }

        private static PermittedSystemsAccessor PermittedSystemsOver(DatabaseAccessor database)
        {
            // Builds the permitted-systems accessor by hand from one database accessor, for tests
            // that work outside UserInfoFactory.
            return new PermittedSystemsAccessor(new PermittedSystemsContext(database),
                new GetSystemIdsOnSite(new SitesSystemContext(database)), new UserRolesAccessor(new UserRolesContext(database)));
        }

        private class CurrentUser(IUserIdentity user) : ICurrentUserProvider
        {
            public IUserIdentity GetCurrentUser() => user;
        }

        [Fact]
        public void PermissionsOfARestrictedUserComeFromRoleAndPermittedSystems()
        {
            using var db = new TestDatabase();
            var permissions = Seed(db).GetPermissions(1);

            Assert.True(permissions.IsUserEnabled);
            // VerifyPermissions needs every permission in the set, while
            // VerifyAtLeastOneOfPermissions needs just one; pairing AlarmsView with ModifyInputs
            // fails the first and passes the second.
            Assert.True(permissions.VerifyPermissions(new HashSet<AllPermissions> { AllPermissions.AlarmsView, AllPermissions.ModifyValues }));
            Assert.False(permissions.VerifyPermissions(new HashSet<AllPermissions> { AllPermissions.AlarmsView, AllPermissions.ModifyInputs }));
            Assert.True(permissions.VerifyAtLeastOneOfPermissions(new HashSet<AllPermissions> { AllPermissions.ModifyInputs, AllPermissions.AlarmsView }));
            Assert.True(permissions.HasRestrictedSystemAccess());
            // System 10 is permitted and on site 1; system 11 is on site 1 but not permitted;
            // system 12 is permitted but only on site 2, so only 10 passes.
            Assert.True(permissions.CanUserAccessSystem(10));
            Assert.False(permissions.CanUserAccessSystem(11));
            Assert.False(permissions.CanUserAccessSystem(12));
            // Site access follows the user's own site, and the path match ignores case.
            Assert.True(permissions.HasAccessToSitePath("plant"));
            Assert.False(permissions.HasAccessToSitePath("Office"));
            Assert.False(permissions.HasAccessToSite(2));
            Assert.Equal(new[] { "Boiler" }, permissions.GetPermittedSystemsCollection().Select(s => s.SystemName));
            // An unknown user id gives null rather than an empty permissions object.
            Assert.Null(new UserInfoFactory(db.Provider).GetPermissions(99));
        }

        [Fact]
        public void SuperAdministratorReachesEverySiteAndSystem()
        {
            using var db = new TestDatabase();
            var permissions = Seed(db).GetPermissions(3);

            // User 3's role holds only UserEnabled, yet the user is expected to be a super
            // administrator who reaches site 2 and system 12.
            Assert.True(permissions.IsSuperAdminUser);
            Assert.True(permissions.CanUserAccessSystem(12));
            Assert.True(permissions.HasAccessToSite(2));
            Assert.True(permissions.HasAccessToSitePath("Office"));
        }

        [Fact]
        public void UserWithoutARoleHasNoPermissions()
        {
            using var db = new TestDatabase();
            Seed(db);
            // The role column is null here, which AddUser cannot produce because it always gives
            // the user a role with the user's id.
            db.Insert("Users", 5, 1, "norole", null, null, null, null, null, false);
            var permissions = new UserInfoFactory(db.Provider).GetPermissions(5);

            Assert.False(permissions.IsUserEnabled);
            Assert.False(permissions.CanAccessSecurityLevel(0));
            // With no role, every check is denied, and a reason for edits is still required.
            Assert.True(permissions.DoesUserRequireReasonForEdits());
            Assert.False(permissions.CanAccessSystemObject(new SystemObjectIdentity(10, "AV1")));
        }

        [Fact]
        public void PublicUserPermissionsAreThoseOfTheSitesPublicUser()
        {
            using var db = new TestDatabase();
            var factory = Seed(db);
            // Site 1's public user is user 2, which is unrestricted and so gets all of site 1's
            // systems; site 2 has no public user, so the result is null.
            var permissions = factory.GetPublicUserPermissions(1);

            Assert.True(permissions.IsPublicUser);
            Assert.Equal(2, permissions.UserId);
            Assert.True(permissions.CanViewAlarms());
            Assert.Equal(new[] { 10, 11 }, permissions.GetPermittedSystemsCollection().Select(s => s.Id));
            Assert.Null(factory.GetPublicUserPermissions(2));
        }

        [Fact]
        public void UserEnabledProviderReadsTheEnabledBit()
        {
            using var db = new TestDatabase();
            var factory = Seed(db);
            // User 4's role lacks UserEnabled, so the user reads as disabled despite its other
            // bit.
            db.AddUser(4, 1, "disabled", ViewAlarmSummary);

            Assert.True(factory.GetUserEnabledProvider(1).IsUserEnabled);
            Assert.Equal("jane", factory.GetUserEnabledProvider(1).UserIdentity.UserName);
            Assert.False(factory.GetUserEnabledProvider(4).IsUserEnabled);
            Assert.Null(factory.GetUserEnabledProvider(99));
        }

        [Fact]
        public void UserSettingsAndLookUpsComeFromTheUsersRow()
        {
            using var db = new TestDatabase();
            var factory = Seed(db);
            var accessor = new UserSettingsAccessor(new UserRolesContext(db.Provider.GetDatabaseAccessor()));
            // "JANE" finds jane, and the display name passed in is kept on the identity;
            // GetUserSettings instead gives the stored display name, or the user name when none is
            // stored.
            var jane = accessor.GetUserIdentity("JANE", 1, "Jane D.");

            Assert.Equal((1, "jane", "Jane D.", 1), (jane.Id, jane.UserName, jane.DisplayName, jane.SiteId()));
            Assert.Null(accessor.GetUserIdentity("jane", 2));
            Assert.Equal("jane", factory.GetUserSettings(jane).GetDisplayName());
            Assert.Equal("help.pdf", factory.GetUserSettings(jane).GetCustomHelpFile());
            Assert.Equal("Visitor", factory.GetUserSettings(accessor.GetUserIdentity(2)).GetDisplayName());
            Assert.Null(factory.GetUserSettings(null));
            Assert.Equal(15, accessor.GetLogOutTime(2));
            Assert.Null(accessor.GetLogOutTime(1));
            Assert.Null(accessor.GetUserIdentity(99));
        }

        [Fact]
        public void NavigationGroupPermissionsAreThoseOfTheCurrentUser()
        {
            using var db = new TestDatabase();
            var factory = Seed(db);
            var jane = new UserSettingsAccessor(new UserRolesContext(db.Provider.GetDatabaseAccessor())).GetUserIdentity(1);
            // The validator is built for whoever CurrentUser returns; for a null user, the
            // provider returns no validator.
            var permissions = new NavigationGroupPermissionsProvider(new CurrentUser(jane), factory).GetPermissionsValidator();

            // On permitted system 10, MTL3 is accessible and AV12 is editable, but AI1 is not
            // editable; AV12 on unpermitted system 11 is refused, and a name of bare digits is not
            // accessible.
            Assert.True(permissions.CanAccessSystemObject(new SystemObjectIdentity(10, "MTL3")));
            Assert.True(permissions.CanEditSystemObject(new SystemObjectIdentity(10, "AV12")));
            Assert.False(permissions.CanEditSystemObject(new SystemObjectIdentity(10, "AI1")));
            Assert.False(permissions.CanEditSystemObject(new SystemObjectIdentity(11, "AV12")));
            Assert.False(permissions.CanAccessSystemObject(new SystemObjectIdentity(10, "12")));
            Assert.True(permissions.CanAccessKeyword(LinkedStaticKeyword.Alarms));
            Assert.False(permissions.CanAccessKeyword(LinkedStaticKeyword.AfterHoursRequests));
            // User 1 has access level 3, so level 3 passes and level 4 fails.
            Assert.True(permissions.CanAccessSecurityLevel(3));
            Assert.False(permissions.CanAccessSecurityLevel(4));
            Assert.False(permissions.CanEditNavigationGroup(1));
            Assert.Null(new NavigationGroupPermissionsProvider(new CurrentUser(null), factory).GetPermissionsValidator());

            var database = db.Provider.GetDatabaseAccessor();
            var security = new UsersSecurityAccessor(new UserRolesContext(database), PermittedSystemsOver(database));
            // Built directly so that the current user can be null; each site, system and object
            // check then answers false.
            var nobody = new UserPermissions(security, new CurrentUser(null), new MnemonicParser(), new WidgetTypeProxy(),
                new GetSystemIdsOnSite(new SitesSystemContext(database)));
            Assert.False(nobody.HasAccessToSite(1));
            Assert.False(nobody.HasAccessToSitePath("Plant"));
            Assert.False(nobody.CanUserAccessSystem(10));
            Assert.False(nobody.CanAccessSystemObject(new SystemObjectIdentity(10, "AV12")));
        }

        [Fact]
        public void SingleTrendLogWorksheetNeedsTrendLogRightsNotPanelFileRights()
        {
            using var db = new TestDatabase();
            Seed(db);
            var stls = new SystemObjectIdentity(10, "STLS1");

            Assert.True(new UserInfoFactory(db.Provider).GetPermissions(1).CanAccessSystemObject(stls));
            // The backup, restore and overwrite panel file masks together still refuse STLS1,
            // while user 1's role opens it.
            Assert.False(PermissionsFor(db, PanFileBackUp | PanFileRestore | PanFileOverwrite).CanAccessSystemObject(stls));
        }

        [Fact]
        public void ExceptionScheduleAndAfterHoursMasksArePairedWithTheirPermissions()
        {
            using var db = new TestDatabase();
            Seed(db);
            // ChangeESMask gives ModifySpecialEvents but not the after-hours event permission;
            // ViewAfterHoursReportMask opens the report summary keyword but not requests.
            var permissions = PermissionsFor(db, ChangeESMask | ViewAfterHoursReportMask);

            Assert.True(permissions.VerifyPermission(AllPermissions.ModifySpecialEvents));
            Assert.False(permissions.VerifyPermission(AllPermissions.EnterpriseSchedulesTenantCreateModifyAfterHoursEvents));
            Assert.True(permissions.CanAccessKeyword(LinkedStaticKeyword.AfterHoursReportSummary));
            Assert.False(permissions.CanAccessKeyword(LinkedStaticKeyword.AfterHoursRequests));
        }

        [Fact]
        public void WidgetAccessNeedsTheWidgetsAdminPermission()
        {
            using var db = new TestDatabase();
            Seed(db);
            // SystemsAdminMask alone opens the System and Sites widgets but not Users, and allows
            // editing the "System" site object; an unknown object name is refused.
            var permissions = PermissionsFor(db, SystemsAdminMask);

            Assert.True(permissions.CanAccessWidget(WidgetType.System));
            Assert.False(permissions.CanAccessWidget(WidgetType.Users));
            Assert.True(permissions.CanAccessWidget(WidgetType.Sites));
            Assert.True(permissions.CanEditSiteObject("System"));
            Assert.False(permissions.CanEditSiteObject("Unknown"));
        }

        [Fact]
        public void PermittedSystemsValidatorChecksTheCurrentUsersSystems()
        {
            using var db = new TestDatabase();
            Seed(db);
            var validator = new UsersPermittedSystemsValidator(PermittedSystemsOver(db.Provider.GetDatabaseAccessor()));
            // Each validator gets 1 and then a user id; the unknown user 99 gets an empty system
            // list.
            BusinessDomains.AlarmHistory.IAlarmHistorySystemAccessValidator jane = new CurrentUsersPermittedSystemsValidator(validator, 1, 1);
            BusinessDomains.AlarmHistory.IAlarmHistorySystemAccessValidator visitor = new CurrentUsersPermittedSystemsValidator(validator, 1, 2);
            BusinessDomains.AlarmHistory.IAlarmHistorySystemAccessValidator unknown = new CurrentUsersPermittedSystemsValidator(validator, 1, 99);

            Assert.False(jane.CheckIfUserHasUnrestrictedAccessToSystems());
            Assert.True(jane.CheckIfUserHasAccessToSystems(new[] { 10 }));
            // Every listed system must be permitted, so adding 11 fails even though 10 passes.
            Assert.False(jane.CheckIfUserHasAccessToSystems(new[] { 10, 11 }));
            Assert.Equal(new[] { 10 }, jane.GetUsersPermittedSystems().Select(s => s.Id));
            // User 2 is unrestricted, so site 1's systems 10 and 11 are all permitted to it.
            Assert.True(visitor.CheckIfUserHasUnrestrictedAccessToSystems());
            Assert.True(visitor.CheckIfUserHasAccessToSystems(new[] { 10, 11 }));
            Assert.Equal(new[] { "Boiler", "Chiller" }, visitor.GetUsersPermittedSystems().Select(s => s.SystemName));
            Assert.Empty(unknown.GetUsersPermittedSystems());
        }
    }
}
