/*
 * Takes exceptions one at a time and hands them to a logger for navigation group code.
 */
using System;

namespace Reliable.BusinessDomains.NavigationGroups
{
    public interface IExceptionLogger
    {
        void Log(Exception ex);
    }
}
