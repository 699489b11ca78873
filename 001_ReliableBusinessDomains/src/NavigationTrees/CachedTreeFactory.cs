/*
 * Holds the three accessors and binds them to a tree id on request. The factory keeps no trees;
 * built items are stored through ICachedTreeDataAccessor.
 */
namespace Reliable.BusinessDomains.NavigationTrees
{
    public class CachedTreeFactory : ICachedTreeFactory
    {
        private readonly ICachedTreeDataAccessor cacheAccessor;
        private readonly ISitePathProvider sitePathProvider;
        private readonly INavigationTreeDataAccessor treeAccessor;

        public CachedTreeFactory(INavigationTreeDataAccessor treeAccessor, ICachedTreeDataAccessor cacheAccessor,
            ISitePathProvider sitePathProvider)
        {
            this.treeAccessor = treeAccessor;
            this.cacheAccessor = cacheAccessor;
            this.sitePathProvider = sitePathProvider;
        }

        public CachedTree GetCachedTree(int treeId)
        {
            // A new object on each call; nothing is read until its methods run.
            return new CachedTree(treeId, treeAccessor, cacheAccessor, sitePathProvider);
        }
    }
}
