using System;
using System.Collections.Generic;
using System.Linq;

namespace com.selraren.Licensing
{
    /// <summary>
    /// A hardware or system identity a licence is bound to. Its registration string is
    /// "kind:value", as the recording service lists its hardware ids.
    /// </summary>
    public abstract class Binding
    {
        protected Binding(string value)
        {
            Value = value ?? "";
        }

        public string Value { get; }

        protected abstract string Kind { get; }

        public string ToRegistrationString()
        {
            return Kind + ":" + Value;
        }

        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// The binding a registration string stands for; null for an unknown kind.
        /// </summary>
        public static Binding Parse(string registrationString)
        {
            string[] kv = registrationString.Split(new[] { ':' }, 2);
            if (kv.Length == 2)
            {
                switch (kv[0].ToLowerInvariant())
                {
                    case BaseBinding.KindName: return new BaseBinding(kv[1]);
                    case SystemIdBinding.KindName: return new SystemIdBinding(kv[1]);
                    case SerialNumberBinding.KindName: return new SerialNumberBinding(kv[1]);
                    case MacAddressBinding.KindName: return new MacAddressBinding(kv[1]);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The base id of an analogue unit.
    /// </summary>
    public class BaseBinding : Binding
    {
        internal const string KindName = "base";

        public BaseBinding(string baseId) : base(baseId) { }

        protected override string Kind => KindName;
    }

    /// <summary>
    /// The system id of the recording server.
    /// </summary>
    public class SystemIdBinding : Binding
    {
        internal const string KindName = "sid";

        public SystemIdBinding(string systemId) : base(systemId) { }

        protected override string Kind => KindName;
    }

    /// <summary>
    /// The serial number of a device or of a licence.
    /// </summary>
    public class SerialNumberBinding : Binding
    {
        internal const string KindName = "ser";

        public SerialNumberBinding(string serialNumber) : base(serialNumber) { }

        protected override string Kind => KindName;
    }

    public class MacAddressBinding : Binding
    {
        internal const string KindName = "mac";

        public MacAddressBinding(string macAddress) : base(macAddress) { }

        protected override string Kind => KindName;
    }

    public class BindingCollection : List<Binding>
    {
        public BindingCollection(params Binding[] bindings)
            : base(bindings)
        {
        }

        /// <summary>
        /// Adds every binding of another collection; a null collection adds none.
        /// </summary>
        public void Add(IEnumerable<Binding> bindings)
        {
            if (bindings != null)
            {
                AddRange(bindings);
            }
        }

        /// <summary>
        /// The first binding of the given kind, or null.
        /// </summary>
        public T Find<T>() where T : Binding
        {
            return this.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The registration strings of all bindings, separated by ','.
        /// </summary>
        public string ToRegistrationString()
        {
            return string.Join(",", this.Select(b => b.ToRegistrationString()));
        }
    }
}
