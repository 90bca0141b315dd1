using System;

namespace y
{
    /// <summary>
    /// A class of the program that a command names: the screen or service to start.
    /// </summary>
    public partial class TypeBinding
    {
        public readonly Type Type;

        public TypeBinding(Type type)
        {
            Type = type;
        }

        /// <summary>
        /// True when an object of the given type is one of this class.
        /// </summary>
        public bool e(Type type)
        {
            return type != null && Type.IsAssignableFrom(type);
        }

        public override string ToString()
        {
            return Type.FullName;
        }
    }
}
