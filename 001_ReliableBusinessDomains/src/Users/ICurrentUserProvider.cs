/*
 * Returns the current user's identity through one parameterless call.
 */
namespace Reliable.BusinessDomains.Users
{
    public interface ICurrentUserProvider
    {
        IUserIdentity GetCurrentUser();
    }
}
