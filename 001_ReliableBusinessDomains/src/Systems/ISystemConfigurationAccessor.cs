/*
 * Gives the full path of a system's descriptors file from its id.
 */
namespace Reliable.BusinessDomains.Systems
{
    public interface ISystemConfigurationAccessor
    {
        string GetDescriptorsFileFullPath(int systemId);
    }
}
