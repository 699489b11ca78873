/*
 * Builds a NavigationTreesContext around whatever accessor the provider hands out at the moment of
 * the call; NavigationTreesQueries asks for a context on every query it runs.
 */
using RCWebViewDBLibrary.Database_Accessors;

namespace Reliable.DataPersistence.NavigationTrees
{
    public class NavigationTreesDatabaseContextProvider
    {
        /// <summary>
        /// Asked again on every GetContext call.
        /// </summary>
        private readonly IDatabaseAccessorProvider databaseAccessorProvider;

        public NavigationTreesDatabaseContextProvider(IDatabaseAccessorProvider databaseAccessorProvider)
        {
            this.databaseAccessorProvider = databaseAccessorProvider;
        }

        /// <summary>
        /// Each context runs over a fresh database accessor.
        /// </summary>
        public NavigationTreesContext GetContext()
        {
            return new NavigationTreesContext(databaseAccessorProvider.GetDatabaseAccessor());
        }
    }
}
