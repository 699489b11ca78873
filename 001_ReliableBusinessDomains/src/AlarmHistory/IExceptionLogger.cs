/*
 * Takes exceptions one at a time and hands them to a logger for alarm history code.
 */
using System;

namespace Reliable.BusinessDomains.AlarmHistory
{
    public interface IExceptionLogger
    {
        void Log(Exception ex);
    }
}
