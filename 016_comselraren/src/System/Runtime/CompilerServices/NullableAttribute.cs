/*
 * Defines an internal attribute holding a byte array of nullability flags. One constructor wraps a
 * single byte into a one-element array, and the other stores the given array reference.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte value) => NullableFlags = new byte[] { value };

        public NullableAttribute(byte[] value) => NullableFlags = value;
    }
}
