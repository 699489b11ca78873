/*
 * Turns widget kinds into the administration permissions needed to use them, and hands name
 * lookups in both directions to WidgetTypeAndNameMap.
 */
using System.Collections.Generic;

namespace Reliable.BusinessDomains.Users.Permissions.Legacy
{
    public class WidgetTypeProxy : IWidgetTypeProxy
    {
        /// <summary>
        /// For example, System, Systems and Users give {AdminSystems, AdminUsers}; both system
        /// kinds map to the same member, and the HashSet keeps it once.
        /// </summary>
        public HashSet<AllPermissions> WidgetToPermissions(params WidgetType[] widgetTypes)
        {
            var permissions = new HashSet<AllPermissions>();
            // A null array, which arrives only when a caller passes null explicitly, yields an
            // empty set instead of an exception. Calling with no arguments gives an empty array
            // and so also an empty set.
            if (widgetTypes == null)
            {
                return permissions;
            }

            foreach (var widgetType in widgetTypes)
            {
                // Sites, Site, TrendLogWorksheet and AlarmConfigWorksheet have no case and add
                // nothing, so a request made only of them returns an empty set.
                switch (widgetType)
                {
                    case WidgetType.Systems:
                    case WidgetType.System:
                        permissions.Add(AllPermissions.AdminSystems);
                        break;
                    case WidgetType.Schedule:
                    case WidgetType.Schedules:
                        permissions.Add(AllPermissions.AdminEnterpriseSchedules);
                        break;
                    case WidgetType.NavigationGroup:
                    case WidgetType.NavigationGroups:
                        permissions.Add(AllPermissions.AdminNavigationGroups);
                        break;
                    case WidgetType.NavigationTrees:
                    case WidgetType.NavigationTree:
                        permissions.Add(AllPermissions.AdminNavigationTrees);
                        break;
                    case WidgetType.Users:
                        permissions.Add(AllPermissions.AdminUsers);
                        break;
                    case WidgetType.ReportTemplate:
                    case WidgetType.ReportTemplates:
                        permissions.Add(AllPermissions.AdminAfterHoursTemplates);
                        break;
                }
            }

            return permissions;
        }

        public string GetName(WidgetType widgetAccessType)
        {
            return WidgetTypeAndNameMap.GetName(widgetAccessType);
        }

        public WidgetType GetType(string widgetName)
        {
            return WidgetTypeAndNameMap.GetType(widgetName);
        }
    }
}
