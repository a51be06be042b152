using System;

namespace com.selraren
{
    /// <summary>
    /// The G.729 codec licence the audio tool is given with "-l": this machine holds none, so the
    /// check fails and the key is empty (no key is made here).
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
