namespace Reliable.DataPersistence.Users.Roles
{
    public class UserRolesAccessor
    {
        private readonly UserRolesContext context;

        public UserRolesAccessor(UserRolesContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// An unknown user counts as restricted, so it is granted no system.
        /// </summary>
        public bool HasRestrictedSystemAccess(int userId)
        {
            return context.GetUser(userId)?.RestrictedSystemAccess ?? true;
        }
    }
}
