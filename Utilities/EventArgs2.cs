using y;

namespace Utilities
{
    /// <summary>
    /// A message a handler (y.Binding) delivers to its callback: a code, an object and a
    /// bundle of data (a sets it, g reads it).
    /// </summary>
    public class EventArgs2
    {
        public int What;
        public object Value;
        public Binding Target;
        private Builder data;

        public void a(Builder builder)
        {
            data = builder;
        }

        /// <summary>
        /// The data, made empty when none was set.
        /// </summary>
        public Builder g()
        {
            if (data == null)
            {
                data = new Builder();
            }
            return data;
        }
    }
}
