/*
 * A plain mutable copy of one Users row, as UserRolesContext reads it; the nullable fields hold
 * NULL columns as null.
 */
namespace Reliable.DataPersistence.Users.Roles
{
    /// <summary>
    /// One stored user.
    /// </summary>
    public class UserRecord
    {
        public int Id { get; set; }
        public int SiteId { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string CustomHelpFile { get; set; }
        public int? NavigationTreeId { get; set; }
        public int? LogOutTime { get; set; }
        /// <summary>
        /// Read by UserRolesAccessor; true limits the user to listed systems.
        /// </summary>
        public bool RestrictedSystemAccess { get; set; }
    }
}
