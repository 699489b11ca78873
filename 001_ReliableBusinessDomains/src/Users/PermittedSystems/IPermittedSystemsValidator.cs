/*
 * Asks the same access questions keyed by site and user, but returns the permitted systems as a
 * finished array.
 */
namespace Reliable.BusinessDomains.Users.PermittedSystems
{
    public interface IPermittedSystemsValidator
    {
        bool CheckIfUserHasAccessToSystems(int siteId, int userId, int[] systemIds);
        bool CheckIfUserHasUnrestrictedAccessToSystems(int siteId, int userId);
        ISystemInfo[] GetUsersPermittedSystems(int siteId, int userId);
    }
}
