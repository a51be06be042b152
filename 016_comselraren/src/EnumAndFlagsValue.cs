/*
 * Pairs a value with a set of flags; the pair prints and implicitly converts as the value alone,
 * so the flags are carried along unseen.
 */
namespace com.selraren
{
    public class EnumAndFlagsValue<T, F>
    {
        public override string ToString()
        {
            return Value.ToString();
        }

        public T Value { get; }
        public F Flags { get; }

        public static implicit operator T(EnumAndFlagsValue<T, F> value)
        {
            // Converting a null wrapper throws NullReferenceException.
            return value.Value;
        }

        public EnumAndFlagsValue(T value, F flags)
        {
            Value = value;
            Flags = flags;
        }
    }
}
