/*
 * A plain holder of a system id and name that serves as both ISystemInfo and alarm history system
 * info.
 */
using Reliable.BusinessDomains.AlarmHistory.Cleanup;

namespace Reliable.BusinessDomains.Users.PermittedSystems
{
    public sealed class SystemsInfoBasic : ISystemInfo, IAlarmHistorySystemInfo
    {
        /// <summary>
        /// Copies Id and SystemName from source; a null source throws NullReferenceException.
        /// </summary>
        public SystemsInfoBasic(ISystemInfo source)
        {
            this.Id = source.Id;
            this.SystemName = source.SystemName;
        }

        public SystemsInfoBasic()
        {

        }

        public SystemsInfoBasic(int systemId, string systemName)
        {
            this.Id = systemId;
            this.SystemName = systemName;
        }


        public int Id { get; set; }
        public string SystemName { get; set; }
    }
}
