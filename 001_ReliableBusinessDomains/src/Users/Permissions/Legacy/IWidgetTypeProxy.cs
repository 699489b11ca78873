/*
 * Declares the widget kinds and a service that turns them into required AllPermissions and
 * converts between kinds and names.
 */
using System.Collections.Generic;

namespace Reliable.BusinessDomains.Users.Permissions.Legacy
{
    public enum WidgetType
    {
        Sites = 0,
        Site = 1,
        Systems = 2,
        System = 3,
        NavigationTrees = 4,
        /// <summary>
        /// Values continue implicitly from 4, so NavigationTree is 5 and AlarmConfigWorksheet is
        /// 14.
        /// </summary>
        NavigationTree,
        NavigationGroup,
        NavigationGroups,
        ReportTemplate,
        ReportTemplates,
        Schedule,
        Schedules,
        Users,
        TrendLogWorksheet,
        AlarmConfigWorksheet
    }

    public interface IWidgetTypeProxy
    {
        HashSet<AllPermissions> WidgetToPermissions(params WidgetType[] widgetTypes);
        string GetName(WidgetType widgetAccessType);
        WidgetType GetType(string widgetName);
    }
}
