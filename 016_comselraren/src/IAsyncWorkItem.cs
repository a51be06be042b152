/*
 * Declares a work unit that can be run or aborted, plus a generic result callback.
 */
using System;

namespace com.selraren
{
    public interface IAsyncWorkItem
	{
		void DoWork();
		void Abort();
	}

	public delegate void AsyncCallback<T>(T Result, bool isFinalResult, Exception exception);
}
