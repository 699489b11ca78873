/*
 * Storage end for exceptions; ExceptionLogger hands every logged exception to Add.
 */
using System;

namespace Reliable.BusinessDomains.ExceptionLogging
{
    public interface IExceptionLogDataAccessor
    {
        void Add(Exception ex);
    }
}
