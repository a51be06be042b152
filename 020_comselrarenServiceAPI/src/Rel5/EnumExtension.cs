/*
 * Looks up the enum field named by the value through reflection and returns its Description text,
 * or an empty string when no Description is attached; PERMISSION_DENIED gives "permission denied".
 */
using System;
using System.ComponentModel;

namespace com.selraren.ServiceAPI.Rel5
{
    static class EnumExtension
    {
        public static string ToDescriptionString(this RpcMessage.ErrorEnum val)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])val.GetType().GetField(val.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return String.Empty;
            }
            return attributes[0].Description;
        }
    }
}
