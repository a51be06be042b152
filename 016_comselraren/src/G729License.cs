using System;

namespace com.selraren
{
    /// <summary>
    /// Stand-in for the product's G.729 codec licence check, whose key the audio tool is given with "-l".
    /// It holds no licence: it always answers unlicensed and gives no key (none is made here).
    /// </summary>
    public static class G729License
    {
        public enum HashTime
        {
            Now
        }

        public static bool HaveValidG729License()
        {
            return false;
        }

        public static string GetHash(HashTime time)
        {
            return "";
        }
    }
}
