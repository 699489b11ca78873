/*
 * Produces navigation tree data for one user from cached trees. The user's settings choose the
 * trees. A super admin gets every tree in the assigned name-to-id map, each placed under a site
 * node named by its map key, below a shared root. Other users get their single assigned tree
 * directly under a root. The result is one flat list holding the root, any site nodes and every
 * cached item, with parent-child links set through SetChildren.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Reliable.BusinessDomains.NavigationTrees;
using Reliable.BusinessDomains.Users;

namespace Reliable.BusinessDomains.UserSettings
{
    public class UsersNavigationTree
    {
        private readonly ICachedTreeFactory cachedTreeFactory;
        private readonly IUserSettingsAccessor settingsAccessor;
        private readonly IUserIdentity userIdentity;

        public UsersNavigationTree(IUserIdentity userIdentity,
            IUserSettingsAccessor settingsAccessor, ICachedTreeFactory cachedTreeFactory)
        {
            this.userIdentity = userIdentity;
            this.settingsAccessor = settingsAccessor;
            this.cachedTreeFactory = cachedTreeFactory;
        }

        /// <summary>
        /// Looks up the single assigned tree again on every read, for super admins as well.
        /// </summary>
        public System.DateTime LastModified => cachedTreeFactory.GetCachedTree(GetAssignedNavigationTreeId()).LastModified;

        public int GetAssignedNavigationTreeId()
        {
            return settingsAccessor.GetAssignedNavigationTree(userIdentity);
        }

        public IDictionary<string,int> GetAssignedNavigationTreeMap()
        {
            return settingsAccessor.GetAssignedNavigationTreeMap(userIdentity);
        }

        /// <summary>
        /// Settings are read on each call, so a changed assignment takes effect immediately.
        /// </summary>
        public async Task<IEnumerable<CachedItemData>> GetNavigationTreeData()
        {
            if (userIdentity.IsSuperAdminUser())
            {
                var treeMap = settingsAccessor.GetAssignedNavigationTreeMap(userIdentity);
                return await BuildMultipleTree(treeMap);
            }
            var assignedTreeId = settingsAccessor.GetAssignedNavigationTree(userIdentity);
            return await BuildSingleTree(assignedTreeId);
        }

        /// <summary>
        /// Returns true only when every tree the user would be shown is cached. With an empty map,
        /// All over no tasks gives true.
        /// </summary>
        public async Task<bool> HasCachedTree()
        {
            if (userIdentity.IsSuperAdminUser())
            {
                var treeMap = settingsAccessor.GetAssignedNavigationTreeMap(userIdentity);
                // ToList runs each mapped tree's check once; WhenAll and All read the same tasks.
                var cachedCheckTasks = treeMap.Select(assignedTree => cachedTreeFactory.GetCachedTree(assignedTree.Value).HasCachedTree()).ToList();
                await Task.WhenAll(cachedCheckTasks);
                return cachedCheckTasks.All((task) => task.Result);
            }
            var assignedTreeId = settingsAccessor.GetAssignedNavigationTree(userIdentity);
            return await cachedTreeFactory.GetCachedTree(assignedTreeId).HasCachedTree();
        }

        private async Task<IEnumerable<CachedItemData>> BuildMultipleTree(IDictionary<string, int> treeMap)
        {
            // The root uses Widget "#", the same root marker that BuildSingleTree uses.
            CachedItemData rootNode = new CachedItemData 
            {
                Id = "root",
                Name = "root",
                PointType = "root",
                Widget = "#"
            };
            List<CachedItemData> fullCollection = new List<CachedItemData>
            {
                rootNode
            };
            List<CachedItemData> siteTrees = new List<CachedItemData>();

            // Trees are fetched one at a time, and each is awaited before the next site node is
            // added.
            foreach (KeyValuePair<string, int> map in treeMap)
            {
                var siteNode = new CachedItemData
                {
                    Id = map.Key,
                    Name = map.Key,
                    PointType = "site",
                    Widget = "site"
                };
                siteTrees.Add(siteNode);
                fullCollection.Add(siteNode);

                var list = await GetTreeItems(map.Value);
                // Only top-level items hang directly under the site node, in the order the cache
                // returned them; nested items keep their own parents.
                siteNode.SetChildren(list.Where((item) => !item.HasParent));
                // Union keeps the earlier entries first and drops any item equal, under
                // CachedItemData's equality, to one already collected.
                fullCollection = fullCollection.Union(list).ToList();
            }
            rootNode.SetChildren(siteTrees);
            return fullCollection;
        }

        private async Task<IEnumerable<CachedItemData>> BuildSingleTree(int assignedTree)
        {
            var rootNode = new CachedItemData
            {
                PointType = "root",
                Name = "root",
                Widget = "#",
                Id = "root"
            };
            var assignedTreeList = await GetTreeItems(assignedTree);
            rootNode.SetChildren( assignedTreeList.Where((item) => !item.HasParent));
            // The root comes first in the result, followed by the cached items with duplicates
            // removed.
            return new List<CachedItemData> { rootNode }.Union(assignedTreeList);
        }

        private Task<IEnumerable<CachedItemData>> GetTreeItems(int treeId)
        {
            return cachedTreeFactory.GetCachedTree(treeId).GetCachedTree();
        }
    }
}
