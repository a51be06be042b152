/*
 * Static helpers that turn a theme resource string into a typed value and hand it to a setter. An
 * empty string, design time, or for most overloads a parse failure, leaves the property untouched.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace com.selraren
{
    public class Theming
    {
        public static void SetProperty(Action<bool> setter, string resourceString)
        {
            if (String.IsNullOrEmpty(resourceString))
                return;

            // At design time properties keep their designer values.
            if (DesignMode)
                return;

            if (!Boolean.TryParse(resourceString, out bool value))
                return;

            setter(value);
        }

        public static void SetProperty(Action<int> setter, string resourceString)
        {
            if (String.IsNullOrEmpty(resourceString))
                return;

            if (DesignMode)
                return;

            if (!Int32.TryParse(resourceString, out int value))
                return;

            setter(value);
        }

        public static void SetProperty(Action<string> setter, string resourceString)
        {
            if (String.IsNullOrEmpty(resourceString))
                return;

            if (DesignMode)
                return;

            setter(resourceString);
        }

        public static void SetProperty(Action<Color> setter, string resourceString)
        {
            if (String.IsNullOrEmpty(resourceString))
                return;

            if (DesignMode)
                return;

            // ColorConverter exceptions are caught, so an unparsable string sets nothing.
            ColorConverter converter = new ColorConverter();
            object obj;
            try
            {
                obj = converter.ConvertFromString(resourceString);
            }
            catch
            {
                obj = null;
            }

            if (obj == null)
                return;

            Color value = (Color)obj;
            setter(value);
        }

        /// <summary>
        /// A lambda with untyped parameters cannot infer T, so enum callers pass T explicitly,
        /// while Color properties bind to the Color overload. Enum.Parse throws for a name that is
        /// not a member of T, and unlike the other overloads that exception reaches the caller.
        /// </summary>
        public static void SetProperty<T>(Action<T> setter, string resourceString)
        {
            if (String.IsNullOrEmpty(resourceString))
                return;

            if (DesignMode)
                return;

            T value = (T)Enum.Parse(typeof(T), resourceString);
            setter(value);
        }

        /// <summary>
        /// LicenseManager reports Designtime while a designer is creating components.
        /// </summary>
        private static bool DesignMode =>
            LicenseManager.UsageMode == LicenseUsageMode.Designtime;
    }
}
