// Stand-in for Toub.Threading.ManagedThreadPool (outside library, not served by a registry):
// only the member its callers use, handing the work on to .NET's thread pool.
using System.Threading;

namespace Toub.Threading
{
    public static class ManagedThreadPool
    {
        public static void QueueUserWorkItem(WaitCallback callback)
        {
            ThreadPool.QueueUserWorkItem(callback);
        }
    }
}
