/*
 * Wraps a call Direction, built from an int or from the enum, and shows it as an arrow pointing in
 * or out of the line.
 */
namespace com.selraren.ServiceAPI
{
    public class CallOrigination
    {
        public enum Direction
        {
            All = 0,
            In = 1,
            Out = 2
        };

        public override string ToString()
        {
            switch (Value)
            {
                case Direction.In: return "<--";
                case Direction.Out: return "-->";
            }
            // All, and any value outside the enum, are shown as "?".
            return "?";
        }

        public CallOrigination(int val)
        {
            // The cast does not check the number, so an undefined int is stored as it is and
            // prints as "?".
            Value = (Direction)val;
        }

        public CallOrigination(Direction val)
        {
            Value = val;
        }

        public Direction Value { get; }
    }
}
