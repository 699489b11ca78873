using System;
using System.Collections.Generic;

namespace Reliable.BusinessDomains.NavigationTrees
{
    /// <summary>
    /// Reads a stored navigation tree.
    /// </summary>
    public interface INavigationTreeDataAccessor
    {
        int GetTreeSiteId(int treeId);
        DateTime GetLastModified(int treeId);
        /// <summary>
        /// The tree's items in their stored order, each with its parent id or none.
        /// </summary>
        IEnumerable<CachedItemData> GetTreeItems(int treeId);
    }
}
