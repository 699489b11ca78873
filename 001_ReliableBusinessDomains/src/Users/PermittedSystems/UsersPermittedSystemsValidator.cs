/*
 * Answers system access questions for a site and user by delegating each one to an
 * IPermittedSystemsAccessor. The multi-system check goes to the accessor's per-system check,
 * unrestricted access passes straight through, and the permitted systems query is run and turned
 * into an array.
 */
using System.Linq;

namespace Reliable.BusinessDomains.Users.PermittedSystems
{
    public class UsersPermittedSystemsValidator : IPermittedSystemsValidator
    {
        private readonly IPermittedSystemsAccessor permittedSystemsAccessor;

        public UsersPermittedSystemsValidator(IPermittedSystemsAccessor permittedSystemsAccessor)
        {
            this.permittedSystemsAccessor = permittedSystemsAccessor;
        }

        public bool CheckIfUserHasAccessToSystems(int siteId, int userId, int[] systemIds)
        {
            return CheckIfSystemsInUsersPermittedSystems(siteId, userId, systemIds);
        }

        public bool CheckIfUserHasUnrestrictedAccessToSystems(int siteId, int userId)
        {
            return permittedSystemsAccessor.CheckUserHasUnrestrictedAccess(siteId, userId);
        }

        public ISystemInfo[] GetUsersPermittedSystems(int siteId, int userId)
        {
            // ToArray runs the IQueryable at this point, so later changes to the source are not
            // reflected in the returned array.
            return GetPermittedSystems(siteId, userId).ToArray();
        }

        private bool CheckIfSystemsInUsersPermittedSystems(int siteId, int userId, int[] systemIds)
        {
            return permittedSystemsAccessor.CheckIfUserHasAccessToEachSystem(siteId, userId, systemIds);
        }

        private IQueryable<ISystemInfo> GetPermittedSystems(int siteId, int userId)
        {
            return permittedSystemsAccessor.GetPermittedSystems(siteId, userId);
        }
    }
}
