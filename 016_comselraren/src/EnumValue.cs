/*
 * Holds one value of type T read-only, converts implicitly back to T, and prints as that value.
 */
namespace com.selraren
{
    public class EnumValue<T>
    {
        public override string ToString() => Value.ToString();
        public T Value { get; }

        /// <summary>
        /// Converting a null wrapper throws NullReferenceException, because Value is read through
        /// the null reference.
        /// </summary>
        public static implicit operator T(EnumValue<T> value)
        {
            return value.Value;
        }

        public EnumValue(T value)
        {
            Value = value;
        }
    }
}
