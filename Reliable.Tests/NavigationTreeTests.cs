/*
 * Tests how a user's navigation tree is built from NavigationTreeItems rows, cached, and merged
 * for a super administrator. Seed inserts rows with children before their parents and out of
 * order, so the expected lists show that items are ordered by the last value of each row and
 * grouped under their parents. After the first read, a test renames the rows and still expects the
 * old names, so later reads must come from the cache.
 */
using Reliable.BusinessDomains.NavigationTrees;
using Reliable.BusinessDomains.UserSettings;
using Reliable.CrossCuttingServices.Json;
using Reliable.DataPersistence.NavigationTrees;
using Reliable.DataPersistence.Sites.Systems;
using Reliable.DataPersistence.Users.Roles;
using Reliable.DataPersistence.UsersSettings;
using Reliable.WebApp.BootStrapper.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Reliable.Tests
{
    public class NavigationTreeTests
    {
        /// <summary>
        /// Tree 1 (Plant): a { b, d }, c; tree 2 (Office): y, x, a. jane has tree 1; Admin and admin both trees.
        /// </summary>
        private static UserSettingsAccessor Seed(TestDatabase db)
        {
            db.WithSites();
            // Inserted as c, a, d, b, yet read back as a, b, c, d, so order follows the last value
            // (1 to 4) and not insertion.
            db.Insert("NavigationTreeItems", 1, "c", null, "Lights", "system", "system", 3);
            db.Insert("NavigationTreeItems", 1, "a", null, "Boiler room", "system", "system", 1);
            db.Insert("NavigationTreeItems", 1, "d", "a", "Pump", "BO", "point", 4);
            db.Insert("NavigationTreeItems", 1, "b", "a", "Supply", "AV", "point", 2);
            db.Insert("NavigationTreeItems", 2, "y", null, "Hall", "system", "system", 1);
            db.Insert("NavigationTreeItems", 2, "x", null, "Lobby", "system", "system", 2);
            // Item id "a" is in both trees; the merged super administrator tree is expected to
            // hold it only once.
            db.Insert("NavigationTreeItems", 2, "a", null, "Boiler room", "system", "system", 3);
            db.AddUser(1, 1, "jane", 0, treeId: 1);
            db.AddUser(3, 1, "Admin", 0, treeId: 1);
            db.AddUser(6, 2, "admin", 0, treeId: 2);
            return new UserSettingsAccessor(new UserRolesContext(db.Provider.GetDatabaseAccessor()));
        }

        [Fact]
        public async Task UsersTreeIsBuiltFromItsRowsThenReadFromTheCache()
        {
            using var db = new TestDatabase();
            var tree = new UserInfoFactory(db.Provider).GetNavigationTree(Seed(db).GetUserIdentity(1));

            // False until the first GetNavigationTreeData call stores the built tree.
            Assert.False(await tree.HasCachedTree());
            var items = (await tree.GetNavigationTreeData()).ToList();
            Assert.True(await tree.HasCachedTree());
            // LastModified is the NavigationTrees row value that WithSites gave tree 1.
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), tree.LastModified);
            // A synthetic "root" comes first; its children are the top-level items a and c, and
            // a's children are b and d.
            Assert.Equal(new[] { "root", "a", "b", "c", "d" }, items.Select(i => i.Id));
            Assert.Equal(new[] { "a", "c" }, items[0].Children);
            Assert.Equal(new[] { "b", "d" }, items[1].Children);
            Assert.All(items.Skip(1), item => Assert.Equal("Plant", item.SitePath));

            // Renames every row, so a second read can only match the original names if it comes
            // from the cache.
            db.Database.Execute("UPDATE NavigationTreeItems SET Name = @p0", "renamed");
            var cached = await tree.GetNavigationTreeData();
            Assert.Equal(items.Select(i => i.Name), cached.Select(i => i.Name));
            Assert.Equal(items.Select(i => i.Children), cached.Select(i => i.Children));
        }

        [Fact]
        public async Task SuperAdministratorGetsOneBranchPerSiteInStoredOrder()
        {
            using var db = new TestDatabase();
            var tree = new UserInfoFactory(db.Provider).GetNavigationTree(Seed(db).GetUserIdentity(3));

            var items = (await tree.GetNavigationTreeData()).ToList();
            Assert.True(await tree.HasCachedTree());
            // Each site's tree hangs under root as a branch named by the site path, with Plant
            // before Office.
            Assert.Equal(new[] { "Plant", "Office" }, items[0].Children);
            Assert.Equal(new[] { "a", "c" }, items.Single(i => i.Id == "Plant").Children);
            Assert.Equal(new[] { "y", "x", "a" }, items.Single(i => i.Id == "Office").Children);
            // Although both trees contain "a", only one item carries that id, which keeps a
            // dictionary keyed by Id, like the example app's, valid.
            Assert.Single(items, i => i.Id == "a");
        }

        [Fact]
        public async Task SuperAdministratorsCacheCheckAsksEachTreeOnce()
        {
            using var db = new TestDatabase();
            var settings = Seed(db);
            // The factory is built by hand so that the cache can be wrapped in CountingCache.
            var queries = new NavigationTreesQueries(new NavigationTreesDatabaseContextProvider(db.Provider), new JsonConverter(), new JsonConverter());
            var cache = new CountingCache(queries);
            var factory = new CachedTreeFactory(queries, cache, new GetSystemIdsOnSite(new SitesSystemContext(db.Database)));

            Assert.False(await new UsersNavigationTree(settings.GetUserIdentity(3), settings, factory).HasCachedTree());
            // Two trees exist, so two checks means each tree was asked exactly once.
            Assert.Equal(2, cache.CacheChecks);
        }

        /// <summary>
        /// Forwards every call to the wrapped cache and counts only HasCachedTree calls.
        /// </summary>
        private class CountingCache(ICachedTreeDataAccessor cache) : ICachedTreeDataAccessor
        {
            public int CacheChecks { get; private set; }

            public bool HasCachedTree(int treeId)
            {
                CacheChecks++;
                return cache.HasCachedTree(treeId);
            }

            public IEnumerable<CachedItemData> GetCachedTree(int treeId) => cache.GetCachedTree(treeId);

            public void StoreCachedTree(int treeId, IEnumerable<CachedItemData> items) => cache.StoreCachedTree(treeId, items);
        }
    }
}
