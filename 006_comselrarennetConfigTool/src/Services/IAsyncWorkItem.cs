/*
 * The callback can deliver non-final results, a final one, or an exception, and work items expose
 * start and abort.
 */
using System;

namespace com.selraren.netConfigTool.Services
{
    public delegate void AsyncCallback<T>(T Result, bool isFinalResult, Exception exception);

    public interface IAsyncWorkItem
    {
        void DoWork();
        void Abort();
    }
}
