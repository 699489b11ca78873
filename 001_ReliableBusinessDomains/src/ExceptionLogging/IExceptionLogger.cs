/*
 * Takes exceptions one at a time and hands them to a logger; ExceptionLogDataAccessor stores them
 * as rows.
 */
using System;

namespace Reliable.BusinessDomains.ExceptionLogging
{
    public interface IExceptionLogger
    {
        void Log(Exception ex);
    }
}
