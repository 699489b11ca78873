/*
 * Takes exceptions one at a time and hands them to a logger for animation code.
 */
using System;

namespace Reliable.BusinessDomains.Animations
{
    public interface IExceptionLogger
    {
        void Log(Exception ex);
    }
}
