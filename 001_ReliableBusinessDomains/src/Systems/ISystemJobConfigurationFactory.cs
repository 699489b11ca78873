/*
 * Builds the SystemJobConfiguration for one system given its id.
 */
namespace Reliable.BusinessDomains.Systems
{
    public interface ISystemJobConfigurationFactory
    {
        SystemJobConfiguration GetJobConfiguration(int systemId);
    }
}
