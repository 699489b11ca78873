/*
 * Maps outside keys onto PermissionDefines bit masks. Object mnemonics map to the bits needed to
 * access or to edit that kind of object, admin entity names map to admin bits, and AllPermissions
 * members map to their single bit. All maps are static dictionaries built once, when the type is
 * first used, and the private constants only name the access masks. The same mnemonic can need
 * different bits in different maps, so a caller must pick the map that fits the action.
 */
using System.Collections.Generic;

namespace Reliable.BusinessDomains.Users.Permissions
{
    /// <summary>
    /// Every member is static. readonly fixes only each dictionary reference, so entries can still
    /// be added, removed or replaced, and every user of the class sees that change. Keys use the
    /// default comparer and are case-sensitive, so "prg" does not find "PRG".
    /// </summary>
    public class PermissionMaps
    {
        /// <summary>
        /// Combines the three panel file bits 46, 47 and 48 into 0x1C00000000000, used for the PAN
        /// key.
        /// </summary>
        private const long AccessPanelFile = PermissionDefines.PanFileBackUp |
                                              PermissionDefines.PanFileRestore |
                                              PermissionDefines.PanFileOverwrite;
        /// <summary>
        /// Trend logs need only an enabled user; their worksheets and point reports need the trend
        /// log bit.
        /// </summary>
        private const long AccessMultipleTrendLog = PermissionDefines.UserEnabled;
        /// <summary>
        /// The same value as AccessSingleTrendLogWorksheet, AccessPointReport and
        /// AccessPointReportWorksheet; all four are EditTrendlogs, 0x20.
        /// </summary>
        private const long AccessMultipleTrendLogWorksheet = PermissionDefines.EditTrendlogs;
        /// <summary>
        /// Single and multiple trend logs both use UserEnabled, bit 2, so STL and MTL map to the
        /// same 0x4 mask here.
        /// </summary>
        private const long AccessSingleTrendLog = PermissionDefines.UserEnabled;
        private const long AccessSingleTrendLogWorksheet = PermissionDefines.EditTrendlogs;
        /// <summary>
        /// Point reports and their worksheets are gated here by EditTrendlogs (0x20), not by
        /// ModifyPointReportMask (0x2000000000000). That mask appears only in AllPermissionsMap,
        /// under ModifyPointReports.
        /// </summary>
        private const long AccessPointReport = PermissionDefines.EditTrendlogs;
        private const long AccessPointReportWorksheet = PermissionDefines.EditTrendlogs;
        /// <summary>
        /// Access to a schedule needs only ChangeESMask, 0x8000. Editing SCHED in
        /// ObjectEditPermissionMasks needs ChangeESMask | ChangeWSMask, 0x18000.
        /// </summary>
        private const long AccessSchedule = PermissionDefines.ChangeESMask;

        /// <summary>
        /// Ten mnemonics, each with the mask needed to open or view that kind of object. Seven keys
        /// also appear in ObjectEditPermissionMasks, four of them with a different mask. STL needs
        /// 0x4 here but 0x20 to edit, and PRG needs AccessPrograms (bit 41) here but ModifyPrograms
        /// (bit 42) to edit, while PRGS, STLS and MTLS match in both. PRP, PRPS and PAN exist only
        /// here. The indexer throws KeyNotFoundException on an unknown mnemonic, while TryGetValue
        /// returns false.
        /// </summary>
        public static readonly Dictionary<string, long> ObjectAccessPermissionMasks =
                new Dictionary<string, long>
                        {
                                {"PRG", PermissionDefines.AccessPrograms},
                                {"PRGS", PermissionDefines.ModifyProgramsWorksheet},
                                {"STL", AccessSingleTrendLog},
                                {"STLS", AccessSingleTrendLogWorksheet},
                                {"MTL", AccessMultipleTrendLog},
                                {"MTLS", AccessMultipleTrendLogWorksheet},
                                {"PRP",AccessPointReport},
                                {"PRPS", AccessPointReportWorksheet},
                                {"PAN", AccessPanelFile},
                                {"SCHED", AccessSchedule}
                        };

        /// <summary>
        /// Twenty-seven mnemonics, each with the mask needed to change that kind of object. Many
        /// share one bit: AV, BV, MV and VAR all need ChangeValuesMask 0x40000, and BLO needs
        /// ChangeOutputsMask like AO. A repeated key in any of these initializers makes Add throw
        /// ArgumentException while the type initializes, which surfaces as
        /// TypeInitializationException on first use. MnemonicToPermissionNeed below is a separate
        /// dictionary, so an edit here is not mirrored there.
        /// </summary>
        public static readonly Dictionary<string, long> ObjectEditPermissionMasks =
                new Dictionary<string, long>
                        {
                                {"AV", PermissionDefines.ChangeValuesMask},
                                {"BV", PermissionDefines.ChangeValuesMask},
                                {"MV", PermissionDefines.ChangeValuesMask},
                                {"VAR", PermissionDefines.ChangeValuesMask},
                                {"AI", PermissionDefines.ChangeInputsMask},
                                {"BI", PermissionDefines.ChangeInputsMask},
                                {"MI", PermissionDefines.ChangeInputsMask},
                                {"IN", PermissionDefines.ChangeInputsMask},
                                {"AO", PermissionDefines.ChangeOutputsMask},
                                {"BO", PermissionDefines.ChangeOutputsMask},
                                {"MO", PermissionDefines.ChangeOutputsMask},
                                {"OUT", PermissionDefines.ChangeOutputsMask},
                                {"LOOP", PermissionDefines.ChangeLoopsMask},
                                {"CON", PermissionDefines.ChangeLoopsMask},
                                {"AY", PermissionDefines.ChangeAryMask},
                                {"CAL", PermissionDefines.ChangeCalMask},
                                {"AS", PermissionDefines.ChangeCalMask},
                                {"SCHED", (PermissionDefines.ChangeESMask |
                                           PermissionDefines.ChangeWSMask)},
                                {"WS", (PermissionDefines.ChangeESMask |
                                        PermissionDefines.ChangeWSMask)},
                                {"BLO", PermissionDefines.ChangeOutputsMask},
                                {"PRG", PermissionDefines.ModifyPrograms},
                                {"PRGS", PermissionDefines.ModifyProgramsWorksheet},
                                {"PRGED", PermissionDefines.EnableDisablePrograms},
                                {"MTL", PermissionDefines.EditTrendlogs},
                                {"STL", PermissionDefines.EditTrendlogs},
                                {"MTLS", PermissionDefines.EditTrendlogs},
                                {"STLS", PermissionDefines.EditTrendlogs}
                        };


        /// <summary>
        /// Its entries match the first twenty entries of ObjectEditPermissionMasks, which adds
        /// the program and trend log keys on top.
        /// </summary>
        public static readonly Dictionary<string, long> MnemonicToPermissionNeed =
                new Dictionary<string, long>
                        {
                                {"AV", PermissionDefines.ChangeValuesMask},
                                {"BV", PermissionDefines.ChangeValuesMask},
                                {"MV", PermissionDefines.ChangeValuesMask},
                                {"VAR", PermissionDefines.ChangeValuesMask},
                                {"AI", PermissionDefines.ChangeInputsMask},
                                {"BI", PermissionDefines.ChangeInputsMask},
                                {"MI", PermissionDefines.ChangeInputsMask},
                                {"IN", PermissionDefines.ChangeInputsMask},
                                {"AO", PermissionDefines.ChangeOutputsMask},
                                {"BO", PermissionDefines.ChangeOutputsMask},
                                {"MO", PermissionDefines.ChangeOutputsMask},
                                {"OUT", PermissionDefines.ChangeOutputsMask},
                                {"LOOP", PermissionDefines.ChangeLoopsMask},
                                {"CON", PermissionDefines.ChangeLoopsMask},
                                {"AY", PermissionDefines.ChangeAryMask},
                                {"CAL", PermissionDefines.ChangeCalMask},
                                {"AS", PermissionDefines.ChangeCalMask},
                                {"SCHED", (PermissionDefines.ChangeESMask |
                                           PermissionDefines.ChangeWSMask)},
                                {"WS", (PermissionDefines.ChangeESMask |
                                        PermissionDefines.ChangeWSMask)},
                                {"BLO", PermissionDefines.ChangeOutputsMask}
                        };

        /// <summary>
        /// Six admin entity names, matched case-sensitively, each mapped to one admin bit; for
        /// example, "NavigationTree" maps to 0x80. These are the same six bits that the Admin
        /// members of AllPermissionsMap map to.
        /// </summary>
        public static readonly Dictionary<string, long> AdminPermissionMasks =
                new Dictionary<string, long>
                        {
                                {"System", PermissionDefines.SystemsAdminMask},
                                {"EnterpriseSchedule", PermissionDefines.EntSchedAdminMask},
                                {"NavigationGroup", PermissionDefines.NavigationGroupAdminMask},
                                {"NavigationTree", PermissionDefines.NavigationTreeAdminMask},
                                {"User", PermissionDefines.UsersAdminMask},
                                {"AHACReportTemplate", PermissionDefines.ModifyReportTemplates}
                        };

        /// <summary>
        /// Has an entry for each of the 44 AllPermissions members, and each entry is a different
        /// single bit, so no member's mask overlaps another's. Seven flags have no member here:
        /// UserEnabled, ShowLogoff, ViewOnlineHelpMask, CustomHelpFileMask, AutoUpdatingGroups,
        /// ShowTreeMask and AlarmsAdmin. AlarmsCleanUpHistory maps to the highest bit, 50.
        /// </summary>
        public static readonly Dictionary<AllPermissions, long> AllPermissionsMap =
            new Dictionary<AllPermissions, long>
            {
                {AllPermissions.AdminSystems, PermissionDefines.SystemsAdminMask},
                {AllPermissions.AdminEnterpriseSchedules, PermissionDefines.EntSchedAdminMask},
                {AllPermissions.AdminNavigationGroups, PermissionDefines.NavigationGroupAdminMask},
                {AllPermissions.AdminNavigationTrees, PermissionDefines.NavigationTreeAdminMask},
                {AllPermissions.AdminUsers, PermissionDefines.UsersAdminMask},
                {AllPermissions.AdminAfterHoursTemplates, PermissionDefines.ModifyReportTemplates},
                {AllPermissions.ModifyInputs, PermissionDefines.ChangeInputsMask},
                {AllPermissions.ModifyOutputs, PermissionDefines.ChangeOutputsMask},
                {AllPermissions.ModifyValues, PermissionDefines.ChangeValuesMask},
                {AllPermissions.ModifyLoops, PermissionDefines.ChangeLoopsMask},
                {AllPermissions.ModifyWeeklySchedules, PermissionDefines.ChangeWSMask},
                {AllPermissions.ModifySpecialEvents, PermissionDefines.ChangeESMask},
                {AllPermissions.ModifyCalendars, PermissionDefines.ChangeCalMask},
                {AllPermissions.ModifyTrendLogWorksheets, PermissionDefines.EditTrendlogs},
                {AllPermissions.ModifyNotificationClasses, PermissionDefines.ChangeNotificationClassesMask},
                {AllPermissions.ModifyPrograms, PermissionDefines.ModifyPrograms},
                {AllPermissions.ModifyProgramsWorksheets, PermissionDefines.ModifyProgramsWorksheet},
                {AllPermissions.ModifyEnableDisablePrograms, PermissionDefines.EnableDisablePrograms},
                {AllPermissions.ModifySendMultiple, PermissionDefines.SendMultiplePrograms},
                {AllPermissions.ModifyArrays, PermissionDefines.ChangeAryMask},
                {AllPermissions.ModifyAdvancedBACnet, PermissionDefines.ChangeAdvancedBACnetMask},
                {AllPermissions.ModifyPanelFileBackup, PermissionDefines.PanFileBackUp},
                {AllPermissions.ModifyPanelFileRestore, PermissionDefines.PanFileRestore},
                {AllPermissions.ModifyOverwritePanelFiles, PermissionDefines.PanFileOverwrite},
                {AllPermissions.ModifyPointReports, PermissionDefines.ModifyPointReportMask},
                {AllPermissions.AlarmsView, PermissionDefines.ViewAlarmSummary},
                {AllPermissions.AlarmsAcknowledge, PermissionDefines.AckAlarmMask},
                {AllPermissions.AlarmsPopUp, PermissionDefines.PopUpAlarmsMask},
                {AllPermissions.AlarmsCleanUpHistory, PermissionDefines.CleanUpAlarmHistory},
                { AllPermissions.AccessAuditTrail, PermissionDefines.ViewAuditMask},
                { AllPermissions.AccessEndUserValues, PermissionDefines.EndUserRoleMask},
                { AllPermissions.AccessOperatorValues, PermissionDefines.OperatorRoleMask},
                { AllPermissions.AccessAutoManual, PermissionDefines.AutoManMask},
                { AllPermissions.AccessMustEnterChangeReason, PermissionDefines.ReasonFieldMask},
                { AllPermissions.AccessAutoLogOff, PermissionDefines.AutoLogoffMask},
                { AllPermissions.AccessSetSystemDateTime, PermissionDefines.ChangeSystemDateTime},
                { AllPermissions.AccessPrograms, PermissionDefines.AccessPrograms},
                {AllPermissions.EnterpriseSchedulesTenantCreateModifyAfterHoursEvents, PermissionDefines.ModifyAfterHoursEventsMask},
                {AllPermissions.EnterpriseSchedulesTenantApproveAfterHoursEvents, PermissionDefines.ApproveAfterHoursEventsMask},
                {AllPermissions.EnterpriseSchedulesTenantPopUpAfterHoursNotifications, PermissionDefines.AHACPopupMask},
                {AllPermissions.EnterpriseSchedulesFacilityManagerCreateModifyDefaultEvents, PermissionDefines.ModifyDefaultScheduleMask},
                {AllPermissions.EnterpriseSchedulesFacilityManagerViewAfterHoursReportSummary, PermissionDefines.ViewAfterHoursReportMask},
                {AllPermissions.EnterpriseSchedulesFacilityManagerConfigureEventPriority, PermissionDefines.ConfigureEventPriorityMask},
                {AllPermissions.EnterpriseSchedulesFacilityManagerConfigureAfterHoursEventReporting, PermissionDefines.ConfigureAfterHoursEventReportingMask}
            };

    }
}
