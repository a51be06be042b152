/*
 * Contract for an operation that raises start, progress and end events, exposes titles and step
 * counters, and can be started or aborted.
 */
using System;

namespace com.selraren
{
	public interface IProgressiveOperation
	{
		event EventHandler OperationStart;
		event EventHandler OperationProgress;
		event EventHandler OperationEnd;


		string MainTitle { get; set; }
		string SubTitle { get; set; }


		int CurrentProgress { get; }
		int TotalSteps { get; }
		int CurrentStep { get; }


		void Start();
		void Abort();
	}
}
