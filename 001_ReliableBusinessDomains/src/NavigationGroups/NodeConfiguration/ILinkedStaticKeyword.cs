namespace Reliable.BusinessDomains.NavigationGroups.NodeConfiguration
{
    /// <summary>
    /// A fixed keyword that a navigation group node can link to.
    /// </summary>
    public interface ILinkedStaticKeyword
    {
        string Name { get; }
    }
}
