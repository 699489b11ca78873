/*
 * Passes every exception given to Log straight to the injected data accessor's Add, with nothing
 * filtered or caught. One Log method serves all five IExceptionLogger interfaces the class
 * implements.
 */
using Reliable.BusinessDomains.AlarmHistory;
using Reliable.BusinessDomains.Animations;
using Reliable.BusinessDomains.NavigationGroups;
using Reliable.BusinessDomains.NavigationTrees;
using System;

namespace Reliable.BusinessDomains.ExceptionLogging
{
	public class ExceptionLogger :
		IExceptionLogger,
		AlarmHistory.IExceptionLogger,
		NavigationGroups.IExceptionLogger,
		Animations.IExceptionLogger,
        NavigationTrees.IExceptionLogger
	{
		private readonly IExceptionLogDataAccessor dataAccessor;

		public ExceptionLogger(IExceptionLogDataAccessor dataAccessor)
		{
			this.dataAccessor = dataAccessor;
		}

		public void Log(Exception ex)
		{
			dataAccessor.Add(ex);
		}
	}
}
