/*
 * Holds a request id, a uid and a success flag, set once by the constructor and read through
 * ICallIdentificationParameter.
 */
namespace com.selraren.ServiceAPI
{
    class CallIdentificationParameter : ICallIdentificationParameter
    {
        public CallIdentificationParameter(string requestId, ulong uid, bool success)
        {
            RequestId = requestId;
            Uid = uid;
            Success = success;
        }

        public string RequestId { get; private set; }
        public ulong Uid { get; private set; }
        public bool Success { get; private set; }
    }
}
