/*
 * Writes each exception through the given DatabaseAccessor as one insert. The row holds the UTC
 * time of the call and the exception's full type name, message and stack trace.
 */
using RCWebViewDBLibrary.Database_Accessors;
using Reliable.BusinessDomains.ExceptionLogging;
using System;

namespace Reliable.DataPersistence.ExceptionLogging
{
    /// <summary>
    /// Stores each exception as one row of the exception log.
    /// </summary>
    public class ExceptionLogDataAccessor : IExceptionLogDataAccessor
    {
        private readonly DatabaseAccessor database;

        public ExceptionLogDataAccessor(DatabaseAccessor database)
        {
            this.database = database;
        }

        public void Add(Exception ex)
        {
            // StackTrace is null for an exception that was never thrown.
            database.Execute("INSERT INTO ExceptionLog (Time, Type, Message, StackTrace) VALUES (@p0, @p1, @p2, @p3)",
                DateTime.UtcNow, ex.GetType().FullName, ex.Message, ex.StackTrace);
        }
    }
}
