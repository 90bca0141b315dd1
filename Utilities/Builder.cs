using System.Collections.Generic;

namespace Utilities
{
    /// <summary>
    /// A bundle of named values (extras of a command, data of a message): numbers and other
    /// objects (o), texts (w) and flags (s) go in by name; t reads any of them back, Read a
    /// flag (false when missing).
    /// </summary>
    public class Builder
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void o(TextValue name, object value)
        {
            Put(name, value);
        }

        public void w(TextValue name, TextValue value)
        {
            Put(name, value);
        }

        public void s(TextValue name, Flag value)
        {
            Put(name, value);
        }

        public object t(string name)
        {
            object value;
            return name != null && values.TryGetValue(name, out value) ? value : null;
        }

        public Flag Read(TextValue name)
        {
            object value = t(name);
            if (value is Flag)
            {
                return (Flag)value;
            }
            return value is bool && (bool)value;
        }

        public void Put(TextValue name, object value)
        {
            values[(string)name] = value;
        }

        public void PutAll(Builder other)
        {
            if (other == null)
            {
                return;
            }
            foreach (KeyValuePair<string, object> pair in other.values)
            {
                values[pair.Key] = pair.Value;
            }
        }

        public bool ContainsKey(string name)
        {
            return values.ContainsKey(name);
        }

        public IEnumerable<string> Keys
        {
            get { return values.Keys; }
        }
    }
}
