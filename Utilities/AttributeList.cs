using App.Data;

namespace Utilities
{
    /// <summary>
    /// Attributes by name: p links a name to a value, u puts a value at an index.
    /// </summary>
    internal abstract class AttributeList
    {
        public abstract void p(TextValue name, TextValue value);

        public abstract void u(TextValue value, int index);
    }
}
