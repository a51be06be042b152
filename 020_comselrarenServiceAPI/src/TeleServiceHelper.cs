namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Helper class for tele services.
    /// </summary>
    public static class TeleServiceHelper
    {
        /// <summary>
        /// User readable representation: "Fax_Group_2___3" gives "Fax Group 2/3", "Audio_3__1kHz_ALAW"
        /// gives "Audio 3.1kHz ALAW" ("___" is replaced before "__").
        /// </summary>
        public static string ToString(TeleService teleService)
        {
            return teleService.ToString().Replace("___", "/").Replace("__", ".").Replace("_", " ");
        }
    }
}
