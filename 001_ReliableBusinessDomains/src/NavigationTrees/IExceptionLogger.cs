/*
 * Takes exceptions one at a time and hands them to a logger for navigation tree code.
 */
using System;

namespace Reliable.BusinessDomains.NavigationTrees
{
    public interface IExceptionLogger
    {
        void Log(Exception ex);
    }
}
