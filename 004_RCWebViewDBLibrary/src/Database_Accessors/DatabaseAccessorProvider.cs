using System;

namespace RCWebViewDBLibrary.Database_Accessors
{
    /// <summary>
    /// Hands out accessors over the SQLite database that the one database setting names.
    /// </summary>
    public class DatabaseAccessorProvider : IDatabaseAccessorProvider
    {
        /// <summary>
        /// The environment variable holding the connection string, such as "Data Source=web.db".
        /// </summary>
        public const string ConnectionStringSetting = "RELIABLE_DB_CONNECTION_STRING";

        public DatabaseAccessor GetDatabaseAccessor()
        {
            var connectionString = Environment.GetEnvironmentVariable(ConnectionStringSetting)
                ?? throw new InvalidOperationException(ConnectionStringSetting + " is not set");
            return new DatabaseAccessor(connectionString);
        }
    }
}
