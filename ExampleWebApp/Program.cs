// The web app's part: creates the factories over a SQLite file and prints what they answer for one user.
using RCWebViewDBLibrary.Database_Accessors;
using Reliable.BusinessDomains.NavigationGroups.NodeConfiguration;
using Reliable.BusinessDomains.NavigationTrees;
using Reliable.BusinessDomains.SystemObjectProperties;
using Reliable.BusinessDomains.Users;
using Reliable.BusinessDomains.Users.Permissions;
using Reliable.DataPersistence.Users.Roles;
using Reliable.DataPersistence.UsersSettings;
using Reliable.WebApp.BootStrapper.EnterpriseSites;
using Reliable.WebApp.BootStrapper.NavigationGroups;
using Reliable.WebApp.BootStrapper.SystemConfiguration;
using Reliable.WebApp.BootStrapper.Users;

// Exactly three arguments are needed; anything else prints the usage and exits with code 2, which
// differs from the code 1 used for failed lookups below.
if (args.Length != 3)
{
    Console.Error.WriteLine("usage: ExampleWebApp <database file> <site path> <user name>");
    return 2;
}
var (databaseFile, sitePath, userName) = (args[0], args[1], args[2]);
// Checked before any connection opens, because opening a SQLite connection to a missing file
// creates it, and File.Exists would then be true.
var isNewDatabase = !File.Exists(databaseFile);
// DatabaseAccessorProvider reads its connection string only from this variable, so it must be set
// before the first GetDatabaseAccessor call; every accessor made afterwards points at the same
// file.
Environment.SetEnvironmentVariable(DatabaseAccessorProvider.ConnectionStringSetting, "Data Source=" + databaseFile);
var provider = new DatabaseAccessorProvider();
if (isNewDatabase)
{
    var database = provider.GetDatabaseAccessor();
    // The schema script runs before the sample data script, and both run only for a file that did
    // not exist, so an existing database is not seeded again; the scripts are read from the
    // program's base directory, not the working directory.
    database.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
    database.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SampleData.sql")));
}

var webSites = new EnterpriseWebSitesFactory(provider).GetEnterpriseWebSites();
// The tests expect this lookup to ignore case; null means no site matched, and the program then
// ends with code 1.
var site = webSites.GetSiteFromPath(sitePath);
if (site == null)
{
    Console.Error.WriteLine($"No site has the path '{sitePath}'.");
    return 1;
}
var settingsAccessor = new UserSettingsAccessor(new UserRolesContext(provider.GetDatabaseAccessor()));
// The user is looked up by name within the chosen site, so the same name on another site is not
// found; the tests expect the name match to ignore case.
var user = settingsAccessor.GetUserIdentity(userName, site.Id);
if (user == null)
{
    Console.Error.WriteLine($"Site '{site.Path}' has no user '{userName}'.");
    return 1;
}

var userInfoFactory = new UserInfoFactory(provider);
var permissions = userInfoFactory.GetPermissions(user);
Console.WriteLine($"User {user.UserName} (id {user.Id}) on site {site.Path}");
Console.WriteLine($"  enabled: {permissions.IsUserEnabled}, admin: {permissions.AdminPermissions()}, public: {permissions.IsPublicUser}, super administrator: {permissions.IsSuperAdminUser}");
// Only these three sample permissions are printed, each checked on its own.
foreach (var permission in new[] { AllPermissions.AlarmsView, AllPermissions.ModifyValues, AllPermissions.AdminUsers })
{
    Console.WriteLine($"  {permission}: {permissions.VerifyPermission(permission)}");
}
var permittedSystems = permissions.GetPermittedSystemsCollection();
Console.WriteLine($"  permitted systems: {string.Join(", ", permittedSystems.Select(s => $"{s.SystemName} ({s.Id})"))}");
// The log-out time is nullable, and "none" is printed when it is null.
Console.WriteLine($"  log-out time: {settingsAccessor.GetLogOutTime(user.Id)?.ToString() ?? "none"}");

var settings = userInfoFactory.GetUserSettings(user);
Console.WriteLine($"Settings: display name '{settings.GetDisplayName()}', help file '{settings.GetCustomHelpFile() ?? "none"}'");

// The validator asks its ICurrentUserProvider for the user, so here it gets the user found above
// instead of one from a session.
var navigationGroupPermissions = new NavigationGroupPermissionsProvider(new CurrentUserProvider(user), userInfoFactory).GetPermissionsValidator();
// With no permitted systems, FirstOrDefault gives 0, and the AV1 edit check then runs against
// system 0.
var firstSystem = permittedSystems.Select(s => s.Id).FirstOrDefault();
Console.WriteLine($"Navigation groups: alarms keyword {navigationGroupPermissions.CanAccessKeyword(LinkedStaticKeyword.Alarms)}, " +
    $"edit AV1 on system {firstSystem} {navigationGroupPermissions.CanEditSystemObject(new SystemObjectIdentity(firstSystem, "AV1"))}");

var navigationTree = userInfoFactory.GetNavigationTree(user);
// Nodes are keyed by Id so that PrintNode can follow child ids; ToDictionary throws if two nodes
// share an id.
var nodes = (await navigationTree.GetNavigationTreeData()).ToDictionary(node => node.Id);
Console.WriteLine($"Navigation tree (last modified {navigationTree.LastModified:yyyy-MM-dd HH:mm:ss}):");
// Prints depth-first, indented two spaces per level; a child of the root (depth 2) gets four
// spaces.
void PrintNode(CachedItemData node, int depth)
{
    Console.WriteLine($"{new string(' ', 2 * depth)}- {node.Name} [{node.PointType}]");
    foreach (var childId in node.Children)
    {
        PrintNode(nodes[childId], depth + 1);
    }
}
// The tree's top node has the id "root", as the tests expect of the first item.
PrintNode(nodes["root"], 1);

var schedulePermissions = userInfoFactory.GetSchedulePermissions(user);
Console.WriteLine($"Enterprise schedule 1: permitted schedules [{string.Join(", ", schedulePermissions.GetPermittedSchedules(1))}], " +
    $"update schedule 102: {schedulePermissions.CanUpdateSchedule(1, 102)}, update block 1: {schedulePermissions.CanUpdateBlock(1, 1)}, " +
    $"update block 2: {schedulePermissions.CanUpdateBlock(1, 2)}");

Console.WriteLine("Sites:");
foreach (var eachSite in webSites.GetAllSites())
{
    Console.WriteLine($"  {eachSite.Path}: systems {string.Join(", ", eachSite.GetSystemIds())}");
}

var jobConfigurationFactory = new SystemJobConfigurationFactory(provider);
Console.WriteLine("Job paths of the permitted systems:");
foreach (var system in permittedSystems)
{
    // The tests expect an unknown system to give empty strings rather than null, so this line
    // still prints.
    var job = jobConfigurationFactory.GetJobConfiguration(system.Id);
    Console.WriteLine($"  {system.SystemName}: label {job.JobLabel}, directory {job.JobDirectory}, pictures {job.PicFolder}, job file {job.JobFilePath}");
}
return 0;

/// <summary>
/// The user of the current request, as the web app's session would give it.
/// </summary>
class CurrentUserProvider(IUserIdentity user) : ICurrentUserProvider
{
    /// <summary>
    /// Returns the same user on every call; the tests show that a null user makes
    /// GetPermissionsValidator return null.
    /// </summary>
    public IUserIdentity GetCurrentUser() => user;
}
