/*
 * Pairs a user's identity with whether that user is enabled.
 */
namespace Reliable.BusinessDomains.Users
{
    public interface IUserEnabledProvider
    {
        bool IsUserEnabled { get; }
        IUserIdentity UserIdentity { get; }
    }
}
