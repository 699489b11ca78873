/*
 * Hands out DatabaseAccessor instances; DatabaseAccessorProvider builds them from an environment
 * variable.
 */
namespace RCWebViewDBLibrary.Database_Accessors
{
    public interface IDatabaseAccessorProvider
    {
        DatabaseAccessor GetDatabaseAccessor();
    }
}
