/*
 * Opens a new SQLite connection for each call and builds a command whose values are bound by
 * position. It then either runs the command for a count of affected rows, or passes every row
 * through a caller-supplied mapper into a list. The using blocks dispose each connection before
 * the call returns.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;

namespace RCWebViewDBLibrary.Database_Accessors
{
    /// <summary>
    /// Runs SQL on one SQLite database. Values are bound as the parameters @p0, @p1 and so on, in
    /// the order given.
    /// </summary>
    public class DatabaseAccessor
    {
        public DatabaseAccessor(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; }

        public int Execute(string sql, params object[] values)
        {
            using (var connection = new SqliteConnection(ConnectionString))
            {
                connection.Open();
                return CreateCommand(connection, sql, values).ExecuteNonQuery();
            }
        }

        public List<T> Query<T>(string sql, Func<IDataRecord, T> readRow, params object[] values)
        {
            var rows = new List<T>();
            using (var connection = new SqliteConnection(ConnectionString))
            {
                connection.Open();
                using (var reader = CreateCommand(connection, sql, values).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The mapper gets the live reader, so it must copy out what it needs; the
                        // reader moves on at the next Read and is disposed before the list is
                        // returned.
                        rows.Add(readRow(reader));
                    }
                }
            }
            return rows;
        }

        private static SqliteCommand CreateCommand(SqliteConnection connection, string sql, object[] values)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            for (var i = 0; i < values.Length; i++)
            {
                // A null value is bound as DBNull, so the column gets SQL NULL; for example,
                // values (5, null) bind @p0 = 5 and @p1 = NULL.
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }
    }
}
