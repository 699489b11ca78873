/*
 * Binds one tree id to three accessors. GetCachedTree reads the stored item list; when the store
 * returns null, it builds the list from the tree's raw items and writes it back before returning
 * it. Building copies the tree's site path into each item and fills each item's Children from the
 * items that name it as parent. The task-returning methods run synchronously and hand back
 * completed tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Reliable.BusinessDomains.NavigationTrees
{
    /// <summary>
    /// One navigation tree whose items are built once and then read from the stored cache.
    /// </summary>
    public class CachedTree
    {
        private readonly ICachedTreeDataAccessor cacheAccessor;
        private readonly ISitePathProvider sitePathProvider;
        private readonly INavigationTreeDataAccessor treeAccessor;
        private readonly int treeId;

        public CachedTree(int treeId, INavigationTreeDataAccessor treeAccessor, ICachedTreeDataAccessor cacheAccessor,
            ISitePathProvider sitePathProvider)
        {
            this.treeId = treeId;
            this.treeAccessor = treeAccessor;
            this.cacheAccessor = cacheAccessor;
            this.sitePathProvider = sitePathProvider;
        }

        /// <summary>
        /// Read from the accessor on every get, not held by this object.
        /// </summary>
        public DateTime LastModified => treeAccessor.GetLastModified(treeId);

        public Task<bool> HasCachedTree()
        {
            return Task.FromResult(cacheAccessor.HasCachedTree(treeId));
        }

        /// <summary>
        /// Returns the stored items; where none are stored, builds them from the tree's items and
        /// stores them.
        /// </summary>
        public Task<IEnumerable<CachedItemData>> GetCachedTree()
        {
            var items = cacheAccessor.GetCachedTree(treeId);
            if (items == null)
            {
                items = BuildTree();
                cacheAccessor.StoreCachedTree(treeId, items);
            }
            return Task.FromResult(items);
        }

        private IEnumerable<CachedItemData> BuildTree()
        {
            // ToList loads the items once, so the lookup, the loop and the returned list all share
            // the same objects.
            var items = treeAccessor.GetTreeItems(treeId).ToList();
            var sitePath = sitePathProvider.GetSitesPath(treeAccessor.GetTreeSiteId(treeId));
            // Root items group under the null key, and an item that no other item names as parent
            // gets an empty group. For example, A with no parent and B, C with ParentId "A" give
            // A.Children ["B", "C"] in stored order, and empty Children for B and C.
            var childrenByParentId = items.ToLookup((item) => item.ParentId);
            foreach (var item in items)
            {
                item.SitePath = sitePath;
                item.SetChildren(childrenByParentId[item.Id]);
            }
            return items;
        }
    }
}
