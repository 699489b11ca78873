/*
 * Tests the site and system read models over the WithSites data. They cover the enterprise site
 * list and its path lookups, the mapping from each site to its systems, and the job paths derived
 * from a system's stored descriptor path. They also check the row the exception logger writes.
 */
using Reliable.BusinessDomains.ExceptionLogging;
using Reliable.BusinessDomains.Sites.Systems;
using Reliable.DataPersistence.ExceptionLogging;
using Reliable.DataPersistence.Sites.Systems;
using Reliable.WebApp.BootStrapper.EnterpriseSites;
using Reliable.WebApp.BootStrapper.SystemConfiguration;
using System;
using System.Linq;
using Xunit;

namespace Reliable.Tests
{
    public class SitesAndSystemsTests
    {
        [Fact]
        public void EnterpriseWebSitesListsSitesAndSharedSystemsOnce()
        {
            using var db = new TestDatabase().WithSites();
            var sites = new EnterpriseWebSitesFactory(db.Provider).GetEnterpriseWebSites();

            // System 11 is on both sites yet appears once, so the ids are distinct; their order is
            // not asserted.
            Assert.Equal(new[] { 10, 11, 12 }, sites.GetAllSystemIds().OrderBy(id => id));
            Assert.Equal(new[] { 1, 2 }, sites.GetSiteIds());
            // The path match ignores case ("office" finds Office), and an unknown path gives null
            // rather than an exception.
            var office = sites.GetSiteFromPath("office");
            Assert.Equal(2, office.Id);
            Assert.True(office.HasSystem(12));
            Assert.False(office.HasSystem(10));
            Assert.Null(sites.GetSiteFromPath("Warehouse"));
            Assert.True(sites.HasSiteWithPath("Plant"));
            Assert.False(sites.HasSiteWithPath("Warehouse"));
        }

        [Fact]
        public void HasSiteWithPathIgnoresCaseAsGetSiteFromPathDoes()
        {
            using var db = new TestDatabase().WithSites();
            var sites = new EnterpriseWebSitesFactory(db.Provider).GetEnterpriseWebSites();

            Assert.NotNull(sites.GetSiteFromPath("plant"));
            Assert.True(sites.HasSiteWithPath("plant"));
        }

        [Fact]
        public void JobConfigurationDerivesPathsFromTheStoredDescriptorPath()
        {
            using var db = new TestDatabase().WithSites();
            var configuration = new SystemJobConfigurationFactory(db.Provider).GetJobConfiguration(10);

            // From /jobs/Plant/desc/Plant.xml, the directory is the folder above the descriptor's
            // folder plus a backslash, the label is the file name without its extension, and the
            // picture folder and .ini job file are built on the directory.
            Assert.Equal("/jobs/Plant/desc/Plant.xml", configuration.DescriptorPath);
            Assert.Equal(@"/jobs/Plant\", configuration.JobDirectory);
            Assert.Equal(@"/jobs/Plant\/pic\", configuration.PicFolder);
            Assert.Equal("Plant", configuration.JobLabel);
            Assert.Equal(@"/jobs/Plant\/Plant.ini", configuration.JobFilePath);
        }

        [Fact]
        public void JobConfigurationOfAnUnknownSystemIsEmpty()
        {
            const int systemId = 99;
            using var db = new TestDatabase().WithSites();
            // System 99 has no Systems row; the id is kept, and every path is an empty string, not
            // null.
            var configuration = new SystemJobConfigurationFactory(db.Provider).GetJobConfiguration(systemId);

            Assert.Equal(systemId, configuration.Id);
            Assert.All(new[] { configuration.DescriptorPath, configuration.JobDirectory, configuration.PicFolder,
                configuration.JobLabel, configuration.JobFilePath }, Assert.Empty);
        }

        [Fact]
        public void SiteSystemMappingMapsEachSiteToItsSystems()
        {
            using var db = new TestDatabase().WithSites();
            // Site 3 has no SiteSystems rows, yet it must still appear in the mapping with an
            // empty list.
            db.Insert("Sites", 3, "Empty");
            var mapping = new SiteSystemMappingProvider(new SitesSystemDataPersistenceFactory()
                .GetSiteConfigurationAccessor(db.Provider.GetDatabaseAccessor())).GetSiteSystemMapping();

            Assert.Equal(new[] { 1, 2, 3 }, mapping.Keys.OrderBy(id => id));
            Assert.Equal(new[] { 10, 11 }, mapping[1]);
            Assert.Equal(new[] { 11, 12 }, mapping[2]);
            Assert.Empty(mapping[3]);
        }

        [Fact]
        public void ExceptionLoggerWritesOneRow()
        {
            using var db = new TestDatabase();
            new ExceptionLogger(new ExceptionLogDataAccessor(db.Provider.GetDatabaseAccessor()))
                .Log(new InvalidOperationException("boom"));

            // The single row reads back as "Type: Message", with Type holding the exception's full
            // type name.
            var rows = db.Database.Query("SELECT Type, Message FROM ExceptionLog", row => row.GetString(0) + ": " + row.GetString(1));
            Assert.Equal(new[] { "System.InvalidOperationException: boom" }, rows);
        }
    }
}
