/*
 * Keeps a fixed two-way lookup between each WidgetType and its name string. It is read forward by
 * key and backward by a case-insensitive scan of the values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Reliable.BusinessDomains.Users.Permissions.Legacy
{
    static class WidgetTypeAndNameMap
    {
        /// <summary>
        /// Covers all 15 WidgetType members, and every name is distinct even ignoring case, which
        /// keeps both lookups unambiguous.
        /// </summary>
        private static readonly Dictionary<WidgetType, string> WidgetTypes
            = new Dictionary<WidgetType, string>
            {
                {WidgetType.Sites, "sites"},
                {WidgetType.Site, "site"},
                {WidgetType.Systems, "systems"},
                {WidgetType.System, "system"},
                {WidgetType.NavigationTrees, "trees"},
                {WidgetType.NavigationTree, "tree"},
                {WidgetType.NavigationGroups, "navGroups"},
                {WidgetType.NavigationGroup, "navGroup"},
                {WidgetType.ReportTemplates, "reporttemplates"},
                {WidgetType.ReportTemplate, "reporttemplate"},
                {WidgetType.Schedules, "schedules"},
                {WidgetType.Schedule, "schedule"},
                {WidgetType.Users, "users"},
                {WidgetType.TrendLogWorksheet, "trendlogworksheet"},
                {WidgetType.AlarmConfigWorksheet, "alarmconfigworksheet"}
            };

        public static string GetName(WidgetType widgetAccessType)
        {
            // The indexer throws KeyNotFoundException for a value outside the map, such as an
            // arbitrary int cast to WidgetType.
            return WidgetTypes[widgetAccessType];
        }

        public static WidgetType GetType(string widgetName)
        {
            // Both sides are lowered, so "NAVGROUPS" finds "navGroups" and returns
            // NavigationGroups. First throws InvalidOperationException when nothing matches, and a
            // null name throws NullReferenceException.
            return WidgetTypes.First(pair => pair.Value.ToLower() == widgetName.ToLower()).Key;
        }
    }
}
