/*
 * Serves both the raw tree reads and the built-item store from the NavigationTrees and
 * NavigationTreeItems tables, getting a new context for each query. The raw reads give a tree's
 * site id, its last-modified time and its items in SortOrder. The built items live as JSON in the
 * tree row's CachedJson column: StoreCachedTree writes it and GetCachedTree reads it back as a
 * list. HasCachedTree and GetCachedTree share GetCachedJson, so a NULL column and a missing tree
 * both count as nothing stored.
 */
using Reliable.BusinessDomains.NavigationTrees;
using Reliable.CrossCuttingServices.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Reliable.DataPersistence.NavigationTrees
{
    /// <summary>
    /// Reads stored navigation trees and keeps each tree's built items as JSON.
    /// </summary>
    public class NavigationTreesQueries : INavigationTreeDataAccessor, ICachedTreeDataAccessor
    {
        private readonly NavigationTreesDatabaseContextProvider contextProvider;
        private readonly IJsonToObjectConverter fromJsonConverter;
        private readonly IObjectToJsonConverter toJsonConverter;

        public NavigationTreesQueries(NavigationTreesDatabaseContextProvider contextProvider,
            IObjectToJsonConverter toJsonConverter, IJsonToObjectConverter fromJsonConverter)
        {
            this.contextProvider = contextProvider;
            this.toJsonConverter = toJsonConverter;
            this.fromJsonConverter = fromJsonConverter;
        }

        public int GetTreeSiteId(int treeId)
        {
            // FirstOrDefault gives 0 for an unknown tree id.
            return contextProvider.GetContext().Database.Query("SELECT SiteId FROM NavigationTrees WHERE Id = @p0",
                (row) => row.GetInt32(0), treeId).FirstOrDefault();
        }

        public DateTime GetLastModified(int treeId)
        {
            // An unknown tree id gives default(DateTime), which is DateTime.MinValue.
            return contextProvider.GetContext().Database.Query("SELECT LastModified FROM NavigationTrees WHERE Id = @p0",
                (row) => row.GetDateTime(0), treeId).FirstOrDefault();
        }

        public IEnumerable<CachedItemData> GetTreeItems(int treeId)
        {
            // A NULL ParentId becomes null and marks a root item, which CachedTree groups under
            // the null key. Id and Name are read with no NULL check, so they must be set.
            return contextProvider.GetContext().Database.Query(
                "SELECT Id, ParentId, Name, PointType, Widget FROM NavigationTreeItems WHERE TreeId = @p0 ORDER BY SortOrder",
                (row) => new CachedItemData
                {
                    Id = row.GetString(0),
                    ParentId = row.IsDBNull(1) ? null : row.GetString(1),
                    Name = row.GetString(2),
                    PointType = row.IsDBNull(3) ? null : row.GetString(3),
                    Widget = row.IsDBNull(4) ? null : row.GetString(4)
                }, treeId);
        }

        public bool HasCachedTree(int treeId)
        {
            return GetCachedJson(treeId) != null;
        }

        public IEnumerable<CachedItemData> GetCachedTree(int treeId)
        {
            var json = GetCachedJson(treeId);
            // Deserialised as a List, so items come back with the SitePath and Children they had
            // when stored.
            return json == null ? null : fromJsonConverter.FromJson<List<CachedItemData>>(json);
        }

        public void StoreCachedTree(int treeId, IEnumerable<CachedItemData> items)
        {
            // Replaces the tree row's JSON; an unknown id matches no row and changes nothing.
            contextProvider.GetContext().Database.Execute("UPDATE NavigationTrees SET CachedJson = @p0 WHERE Id = @p1",
                toJsonConverter.ToJson(items), treeId);
        }

        private string GetCachedJson(int treeId)
        {
            // Null both when the column is NULL and when no row matches, since FirstOrDefault over
            // strings gives null.
            return contextProvider.GetContext().Database.Query("SELECT CachedJson FROM NavigationTrees WHERE Id = @p0",
                (row) => row.IsDBNull(0) ? null : row.GetString(0), treeId).FirstOrDefault();
        }
    }
}
