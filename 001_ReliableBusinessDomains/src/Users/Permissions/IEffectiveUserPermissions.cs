/*
 * Settable pair of a long role bit mask and an integer access level.
 */
namespace Reliable.BusinessDomains.Users.Permissions
{
    public interface IEffectiveUserPermissions
    {
        long RoleMask { get; set; }
        int AccessLevel { get; set; }
    }
}
