using System.Collections.Generic;

namespace Reliable.BusinessDomains.NavigationTrees
{
    /// <summary>
    /// Reads and stores the built items of a navigation tree.
    /// </summary>
    public interface ICachedTreeDataAccessor
    {
        bool HasCachedTree(int treeId);
        /// <summary>
        /// Null when nothing is stored for the tree.
        /// </summary>
        IEnumerable<CachedItemData> GetCachedTree(int treeId);
        void StoreCachedTree(int treeId, IEnumerable<CachedItemData> items);
    }
}
