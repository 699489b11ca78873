/*
 * Hands out the INavigationGroupPermissions object that navigation group checks go through.
 */
namespace Reliable.BusinessDomains.NavigationGroups
{
    public interface INavigationGroupPermissionsProvider
    {
        INavigationGroupPermissions GetPermissionsValidator();
    }
}
