/*
 * A user's custom help file and display name, read without arguments.
 */
namespace Reliable.BusinessDomains.Users
{
    public interface IUserSettings
    {
        string GetCustomHelpFile();
        string GetDisplayName();
    }
}
