using Microsoft.Data.Sqlite;
using RCWebViewDBLibrary.Database_Accessors;
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reliable.Tests
{
    /// <summary>
    /// A new SQLite file made from the schema, which the database setting points at.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public TestDatabase()
        {
            Environment.SetEnvironmentVariable(DatabaseAccessorProvider.ConnectionStringSetting, "Data Source=" + path);
            Database = Provider.GetDatabaseAccessor();
            Database.Execute(File.ReadAllText("Schema.sql"));
        }

        public DatabaseAccessorProvider Provider { get; } = new DatabaseAccessorProvider();
        public DatabaseAccessor Database { get; }

        public void Insert(string table, params object[] values)
        {
            Database.Execute($"INSERT INTO {table} VALUES ({string.Join(", ", values.Select((_, i) => "@p" + i))})", values);
        }

        /// <summary>
        /// Sites 1 "Plant" (systems 10, 11) and 2 "Office" (systems 11, 12); tree 1 on Plant, 2 on Office.
        /// </summary>
        public TestDatabase WithSites()
        {
            Insert("Sites", 1, "Plant");
            Insert("Sites", 2, "Office");
            Insert("Systems", 10, "Boiler", "/jobs/Plant/desc/Plant.xml");
            Insert("Systems", 11, "Chiller", null);
            Insert("Systems", 12, "Lights", null);
            Insert("SiteSystems", 1, 10);
            Insert("SiteSystems", 1, 11);
            Insert("SiteSystems", 2, 11);
            Insert("SiteSystems", 2, 12);
            Insert("NavigationTrees", 1, 1, "2026-03-04 05:06:07", null);
            Insert("NavigationTrees", 2, 2, "2026-05-06 07:08:09", null);
            return this;
        }

        /// <summary>
        /// Adds a user with a role of its own (id as the user's), in the column order of Users.
        /// </summary>
        public void AddUser(int id, int siteId, string name, long roleMask, int accessLevel = 0, bool restricted = false,
            string displayName = null, string helpFile = null, int? treeId = null, int? logOutTime = null)
        {
            Insert("Roles", id, roleMask, accessLevel);
            Insert("Users", id, siteId, name, displayName, id, helpFile, treeId, logOutTime, restricted);
        }

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            File.Delete(path);
        }
    }
}
