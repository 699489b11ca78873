/*
 * Fixes the set of linkable keywords as three static instances. Because no other instance can be
 * made, code can test a keyword against these fields directly.
 */
namespace Reliable.BusinessDomains.NavigationGroups.NodeConfiguration
{
    /// <summary>
    /// One instance per keyword, so keywords compare by reference.
    /// </summary>
    public class LinkedStaticKeyword : ILinkedStaticKeyword
    {
        public static readonly LinkedStaticKeyword Alarms = new LinkedStaticKeyword("Alarms");
        public static readonly LinkedStaticKeyword AfterHoursRequests = new LinkedStaticKeyword("AfterHoursRequests");
        public static readonly LinkedStaticKeyword AfterHoursReportSummary = new LinkedStaticKeyword("AfterHoursReportSummary");

        /// <summary>
        /// Private, so the three fields are the only instances, and default reference equality is
        /// enough.
        /// </summary>
        private LinkedStaticKeyword(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The text given at construction, such as "Alarms" for the Alarms field.
        /// </summary>
        public string Name { get; }
    }
}
