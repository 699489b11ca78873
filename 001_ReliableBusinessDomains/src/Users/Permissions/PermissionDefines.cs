/*
 * Holds the long bit flags that make up a user's permission mask. The 51 single-bit constants each
 * take a different bit from 0 to 50, with none shared. They are declared out of bit order, so
 * EditTrendlogs (0x20) follows EntSchedAdminMask (0x40).
 */
namespace Reliable.BusinessDomains.Users.Permissions
{
	/// <summary>
	///These correspond to the bitmaks that go with the user permissions
	/// </summary>
	public sealed class PermissionDefines
	{
		/// <summary>
		/// EndUserRoleMask and OperatorRoleMask hold the two lowest bits, and they are what
		/// AccessEndUserValues and AccessOperatorValues map to in PermissionMaps.
		/// </summary>
		public const long EndUserRoleMask = 0x1;
		public const long OperatorRoleMask = 0x2;
		/// <summary>
		/// Bit 2; PermissionMaps grants single and multiple trend log access on this bit alone.
		/// </summary>
		public const long UserEnabled = 0x4;
		public const long NavigationGroupAdminMask = 0x8;
		public const long ViewAlarmSummary = 0x10;
		public const long EntSchedAdminMask = 0x40;
		public const long EditTrendlogs = 0x20;
		public const long AutoUpdatingGroups = 0x200000;
		public const long AccessPrograms = 0x20000000000;
		public const long AlarmsAdmin = 0x10000000;
		public const long AutoLogoffMask = 0x2000000;
		public const long AutoManMask = 0x8000000;
		public const long ChangeAdvancedBACnetMask = 0x1000;
		public const long ChangeAryMask = 0x2000;
		public const long ChangeCalMask = 0x4000;
		public const long ChangeESMask = 0x8000;
		public const long ChangeInputsMask = 0x80000000;
		public const long ChangeLoopsMask = 0x20000;
		public const long ChangeNotificationClassesMask = 0x100000000;
		public const long ChangeOutputsMask = 0x80000;
		public const long ChangeSystemDateTime = 0x1000000;
		public const long ChangeValuesMask = 0x40000;
		public const long ChangeWSMask = 0x10000;
		/// <summary>
		/// CleanUpAlarmHistory is the highest flag, at bit 50, so a new flag needs bit 51 or above
		/// to stay distinct.
		/// </summary>
		public const long CleanUpAlarmHistory = 0x4000000000000;
		public const long ConfigureAfterHoursEventReportingMask = 0x4000000000;
		public const long ConfigureEventPriorityMask = 0x2000000000;
		public const long CustomHelpFileMask = 0x100000;
		public const long EnableDisablePrograms = 0x80000000000;
		/// <summary>
		/// Not a flag: it covers all of bits 0 to 31, value 4294967295 as a long. ANDing with it
		/// keeps ChangeInputsMask (bit 31) but drops ChangeNotificationClassesMask (bit 32) and
		/// every higher flag.
		/// </summary>
		public const long IntegerMask = 0xFFFFFFFF;
		public const long ModifyAfterHoursEventsMask = 0x200000000;
		public const long ModifyDefaultScheduleMask = 0x800000000;
		public const long ModifyPointReportMask = 0x2000000000000;
		public const long ModifyPrograms = 0x40000000000;
		public const long ModifyProgramsWorksheet = 0x10000000000;
		public const long ModifyReportTemplates = 0x8000000000;
		public const long PanFileBackUp = 0x400000000000;
		public const long PanFileOverwrite = 0x800000000000;
		public const long PanFileRestore = 0x1000000000000;
		public const long PopUpAlarmsMask = 0x800000;
		public const long ReasonFieldMask = 0x4000000;
		public const long SendMultiplePrograms = 0x200000000000;
		public const long ShowLogoff = 0x400;
		public const long ShowTreeMask = 0x400000;
		public const long SystemsAdminMask = 0x100;
		public const long UsersAdminMask = 0x200;
		public const long ViewAfterHoursReportMask = 0x1000000000;
		public const long ViewAuditMask = 0x40000000;
		public const long ViewOnlineHelpMask = 0x800;
		/// <summary>
		/// Zero with no bit set, so ANDing any mask with it gives 0.
		/// </summary>
		public const long ZeroAccess = 0x0000000000000000;
		public const long AHACPopupMask = 0x100000000000;
		public const long ApproveAfterHoursEventsMask = 0x400000000;
		public const long AckAlarmMask = 0x20000000;
		public const long NavigationTreeAdminMask = 0x80;
	}
}
