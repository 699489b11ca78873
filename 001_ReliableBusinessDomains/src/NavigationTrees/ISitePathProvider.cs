namespace Reliable.BusinessDomains.NavigationTrees
{
    public interface ISitePathProvider
    {
        /// <summary>
        /// Returns the path of the given site.
        /// </summary>
        string GetSitesPath(int siteId);
    }
}
