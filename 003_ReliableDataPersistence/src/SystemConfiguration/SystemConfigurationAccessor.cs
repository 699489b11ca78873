/*
 * Looks up a system's descriptors file path with one parameterised query on the Systems table,
 * through the SystemConfigurationContext it is given.
 */
using Reliable.BusinessDomains.Systems;
using System.Linq;

namespace Reliable.DataPersistence.SystemConfiguration
{
    public class SystemConfigurationAccessor : ISystemConfigurationAccessor
    {
        private readonly SystemConfigurationContext context;

        public SystemConfigurationAccessor(SystemConfigurationContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Null for an unknown system or one with no stored path.
        /// </summary>
        public string GetDescriptorsFileFullPath(int systemId)
        {
            // IsDBNull keeps a NULL column from reaching GetString, and FirstOrDefault covers a
            // missing row.
            return context.Database.Query("SELECT DescriptorsFileFullPath FROM Systems WHERE Id = @p0",
                (row) => row.IsDBNull(0) ? null : row.GetString(0), systemId).FirstOrDefault();
        }
    }
}
