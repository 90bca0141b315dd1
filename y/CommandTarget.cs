using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace y
{
    /// <summary>
    /// The program's resources, as a context's t() hands them out. A resource id is an int
    /// constant of an id class (a nested static class of int fields, such as
    /// FormHelpers.drawable); its resource is named kind/name after the class (an "Ids" ending
    /// dropped, lower case) and the field, for example drawable/search_light. Its file has that
    /// name under the base directory. A string resource with no hidden text behind it shows its
    /// name.
    /// </summary>
    public class CommandTarget
    {
        /// <summary>
        /// The base directory of the program, ending in a separator; s and BaseDirectory are the
        /// same.
        /// </summary>
        public static readonly string s = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        public static readonly string BaseDirectory = s;

        /// <summary>
        /// The program's resources; m is the same.
        /// </summary>
        public static readonly CommandTarget ResourceLookup = new CommandTarget();
        public static CommandTarget m
        {
            get { return ResourceLookup; }
        }

        public static CommandTarget i
        {
            get { return ResourceLookup; }
        }

        private Dictionary<int, string> names;

        /// <summary>
        /// The name (kind/name) of a resource id, or null for an id that no id class holds.
        /// </summary>
        public Caption y(int id)
        {
            if (names == null)
            {
                names = ReadIds();
            }
            string name;
            return names.TryGetValue(id, out name) ? (Caption)name : null;
        }

        /// <summary>
        /// The text of a string resource id: its name, as no hidden text stands behind it (the
        /// number itself for an id no id class holds). GetString and Get are the same.
        /// </summary>
        public TextValue b(int id)
        {
            string name = (string)y(id);
            return name == null ? (TextValue)id.ToString() : (TextValue)name.Substring(name.IndexOf('/') + 1);
        }

        public TextValue GetString(int id)
        {
            return b(id);
        }

        public TextValue Get(int id)
        {
            return b(id);
        }

        /// <summary>
        /// Writes a message to the program's log.
        /// </summary>
        public static void c(string message)
        {
            Logger.WriteLog((Caption)"resources", (Caption)message);
        }

        /// <summary>
        /// The id of a resource by its name (kind/name), or 0.
        /// </summary>
        public int IdOf(string name)
        {
            if (names == null)
            {
                names = ReadIds();
            }
            foreach (KeyValuePair<int, string> pair in names)
            {
                if (pair.Value == name)
                {
                    return pair.Key;
                }
            }
            return 0;
        }

        /// <summary>
        /// The path of the file of a resource id, such as an image.
        /// </summary>
        public Caption GetCaption(int id)
        {
            return s + y(id);
        }

        public static string v(int id)
        {
            return ResourceLookup.GetCaption(id);
        }

        /// <summary>
        /// The items of a list resource named package:kind/name (the package may be left out):
        /// the lines of its file.
        /// </summary>
        public List<string> y(string name)
        {
            string path = name.Substring(name.IndexOf(':') + 1);
            return new List<string>(File.ReadAllLines(s + path));
        }

        /// <summary>
        /// The text of the string resource that a reference such as @string/name names in a
        /// package: its name, as no hidden text stands behind it.
        /// </summary>
        public Caption r(string reference, Caption package)
        {
            return (Caption)reference.Substring(reference.LastIndexOf('/') + 1);
        }

        /// <summary>
        /// Ids of the id classes of the program and of the assemblies built on it; the first
        /// class that holds an id names it, and the classes of the fullest table (the one with
        /// the most ids) come first, so an id that two tables share takes its name from it.
        /// </summary>
        private static Dictionary<int, string> ReadIds()
        {
            Assembly program = typeof(CommandTarget).Assembly;
            Dictionary<int, string> result = new Dictionary<int, string>();
            List<Type> classes = new List<Type>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly != program && !assembly.GetReferencedAssemblies().Any(n => n.Name == program.GetName().Name))
                {
                    continue;
                }
                classes.AddRange(assembly.GetTypes().Where(type => type.IsNested && type.IsAbstract && type.IsSealed && type.GetFields(BindingFlags.Public | BindingFlags.Static).Length > 0 && type.GetFields(BindingFlags.Public | BindingFlags.Static).All(f => f.FieldType == typeof(int))));
            }
            foreach (Type type in classes.OrderByDescending(type => classes.Where(other => other.DeclaringType == type.DeclaringType).Sum(other => other.GetFields(BindingFlags.Public | BindingFlags.Static).Length)))
            {
                string kind = type.Name.EndsWith("Ids") ? type.Name.Substring(0, type.Name.Length - 3) : type.Name;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    int id = (int)field.GetValue(null);
                    if (!result.ContainsKey(id))
                    {
                        result[id] = kind.ToLowerInvariant() + "/" + field.Name;
                    }
                }
            }
            return result;
        }
    }
}
