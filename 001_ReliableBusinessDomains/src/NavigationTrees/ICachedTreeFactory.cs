/*
 * Gives a CachedTree bound to one tree id; CachedTreeFactory implements it.
 */
namespace Reliable.BusinessDomains.NavigationTrees
{
    public interface ICachedTreeFactory
    {
        CachedTree GetCachedTree(int treeId);
    }
}
