/*
 * Wraps one boolean in a value type that converts implicitly to and from bool, so it can stand in
 * for bool in conditions and logic.
 */
namespace App.Data
{
    public struct Flag
    {
        private MissingFileException.FlagState state;

        public Flag(bool value)
        {
            // Zeroes the whole struct first, so the nested state is fully assigned before IsSet is
            // set.
            this = default(Flag);
            state.IsSet = value;
        }

        public static implicit operator Flag(bool value)
        {
            return new Flag(value);
        }

        public static implicit operator bool(Flag flag)
        {
            return flag.state.IsSet;
        }

        /// <summary>
        /// Equality yields a Flag, not a bool, and the implicit conversion lets it still drive an
        /// if.
        /// </summary>
        public static Flag operator ==(Flag left, Flag right)
        {
            return left.state.IsSet == right.state.IsSet;
        }

        public static Flag operator !=(Flag left, Flag right)
        {
            return left.state.IsSet != right.state.IsSet;
        }

        public static Flag operator !(Flag flag)
        {
            return !flag.state.IsSet;
        }

        /// <summary>
        /// Defining true and false alongside &amp; and | makes &amp;&amp; and || short-circuit on
        /// Flag, because the left operand is tested first.
        /// </summary>
        public static bool operator true(Flag flag)
        {
            return flag.state.IsSet;
        }

        public static bool operator false(Flag flag)
        {
            return !flag.state.IsSet;
        }

        public static Flag operator &(Flag left, Flag right)
        {
            return new Flag(left.state.IsSet && right.state.IsSet);
        }

        public static Flag operator |(Flag left, Flag right)
        {
            return new Flag(left.state.IsSet || right.state.IsSet);
        }

        public override bool Equals(object other)
        {
            return other is Flag && ((Flag)other).state.IsSet == state.IsSet;
        }

        /// <summary>
        /// The hash is 1 or 0, consistent with Equals, which compares only IsSet.
        /// </summary>
        public override int GetHashCode()
        {
            return state.IsSet ? 1 : 0;
        }

        public override string ToString()
        {
            return state.IsSet.ToString();
        }
    }
}
