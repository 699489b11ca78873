/*
 * Names every permission the user model recognises, grouped by prefix into administration, object
 * modification, alarms, access and enterprise schedule rights. Members take implicit values from 0
 * to 43 in declaration order, so AdminSystems is 0 and
 * EnterpriseSchedulesFacilityManagerConfigureAfterHoursEventReporting is 43. Inserting or
 * reordering members shifts those numbers.
 */
namespace Reliable.BusinessDomains.Users.Permissions
{
    /// <summary>
    /// PermissionMaps.AllPermissionsMap gives each of the 44 members its own single
    /// PermissionDefines bit, so a new member needs an entry there to get a bit. WidgetTypeProxy
    /// only ever yields the six Admin members.
    /// </summary>
    public enum AllPermissions
    {
        AdminSystems,
        AdminEnterpriseSchedules,
        AdminNavigationGroups,
        AdminNavigationTrees,
        AdminUsers,
        AdminAfterHoursTemplates,
        ModifyInputs,
        ModifyOutputs,
        ModifyValues,
        ModifyLoops,
        ModifyWeeklySchedules,
        ModifySpecialEvents,
        ModifyCalendars,
        ModifyTrendLogWorksheets,
        ModifyNotificationClasses,
        ModifyPrograms,
        ModifyProgramsWorksheets,
        ModifyEnableDisablePrograms,
        ModifySendMultiple,
        ModifyArrays,
        ModifyAdvancedBACnet,
        ModifyPanelFileBackup,
        ModifyPanelFileRestore,
        ModifyOverwritePanelFiles,
        ModifyPointReports,
        AlarmsView,
        AlarmsAcknowledge,
        AlarmsPopUp,
        AlarmsCleanUpHistory,
        AccessAuditTrail,
        AccessEndUserValues,
        AccessOperatorValues,
        AccessAutoManual,
        AccessMustEnterChangeReason,
        AccessAutoLogOff,
        AccessSetSystemDateTime,
        AccessPrograms,
        EnterpriseSchedulesTenantCreateModifyAfterHoursEvents,
        EnterpriseSchedulesTenantApproveAfterHoursEvents,
        EnterpriseSchedulesTenantPopUpAfterHoursNotifications,
        EnterpriseSchedulesFacilityManagerCreateModifyDefaultEvents,
        EnterpriseSchedulesFacilityManagerViewAfterHoursReportSummary,
        EnterpriseSchedulesFacilityManagerConfigureEventPriority,
        EnterpriseSchedulesFacilityManagerConfigureAfterHoursEventReporting
    }
}
