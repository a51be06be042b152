using System.Collections.Generic;

namespace com.selraren.Licensing
{
    /// <summary>
    /// Licence data shown as a list of named properties.
    /// </summary>
    public interface ILicenseInfo
    {
        IEnumerable<LicenseProperty> Properties { get; }
    }

    public class LicenseProperty
    {
        /// <summary>
        /// How a property is to be shown. Good: plain; Critical: marked as a fault; Expired: marked
        /// as no longer in force. The lower-case names are the same states under their older names.
        /// </summary>
        public enum StateEnum
        {
            Good,
            Critical,
            Expired,
            weak = Good,
            strong = Critical,
            normal = Expired
        }

        public LicenseProperty(string name, object value, StateEnum state = StateEnum.Good)
        {
            Name = name;
            Value = value;
            State = state;
        }

        public string Name { get; }

        public object Value { get; }

        public StateEnum State { get; }
    }
}
