// Stand-in for the JulMar.Atapi TAPI library: a call on an address of a line. Its state and party
// information are changed through TelephoneSystem.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace JulMar.Atapi
{
    public class TapiCall
    {
        private static long lastId = 1000;
        private static long lastHandle;

        internal TapiCall(TapiAddress address, long relatedId, CallOrigins origin, CallReasons reason)
        {
            Address = address;
            Id = Interlocked.Increment(ref lastId);
            RelatedId = relatedId;
            CallOrigin = origin;
            CallReason = reason;
            CallState = CallState.Idle;
            CallHandle = new CallSafeHandle(new IntPtr(Interlocked.Increment(ref lastHandle)));
            LastEventTime = DateTime.Now;
        }

        /// <summary>
        /// The switch's id of the call (dwCallID).
        /// </summary>
        public long Id { get; }
        /// <summary>
        /// The id of the call this one was made from, e.g. by a transfer (dwRelatedCallID); 0 for none.
        /// </summary>
        public long RelatedId { get; }
        /// <summary>
        /// The application's handle of the call (hCall).
        /// </summary>
        public SafeHandle CallHandle { get; }
        public TapiAddress Address { get; }
        public CallState CallState { get; internal set; }
        public CallReasons CallReason { get; }
        public CallOrigins CallOrigin { get; }
        public DateTime LastEventTime { get; internal set; }

        public string CallerId { get; internal set; }
        public string CallerName { get; internal set; }
        public string CalledId { get; internal set; }
        public string CalledName { get; internal set; }
        public string ConnectedId { get; internal set; }
        public string ConnectedName { get; internal set; }
        public string RedirectingId { get; internal set; }
        public string RedirectionId { get; internal set; }
        public string RedirectionName { get; internal set; }

        public override string ToString()
        {
            return "0x" + CallHandle.DangerousGetHandle().ToString("x") + " (id " + Id + ")";
        }

        private class CallSafeHandle : SafeHandle
        {
            public CallSafeHandle(IntPtr handle)
                : base(IntPtr.Zero, true)
            {
                SetHandle(handle);
            }

            public override bool IsInvalid
            {
                get { return handle == IntPtr.Zero; }
            }

            protected override bool ReleaseHandle()
            {
                return true;
            }
        }
    }
}
