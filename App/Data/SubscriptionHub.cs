using System.Reflection;

namespace App.Data
{
    /// <summary>
    /// The application's context: its resources, its name and the reader of its build information.
    /// </summary>
    public class SubscriptionHub
    {
        private FileDataStore resources;

        public virtual FileDataStore CreateBuffer()
        {
            if (resources == null)
            {
                resources = new FileDataStore();
            }
            return resources;
        }

        public virtual StringValue GetName()
        {
            return (StringValue)GetAssembly().GetName().Name;
        }

        public virtual InfoReader CreateReader()
        {
            return new InfoReader();
        }

        private static Assembly GetAssembly()
        {
            return Assembly.GetEntryAssembly() ?? typeof(SubscriptionHub).Assembly;
        }

        /// <summary>
        /// Reads the build information of the assembly that a name stands for.
        /// </summary>
        public class InfoReader
        {
            public object Create(StringValue name, object flags)
            {
                Assembly assembly = GetAssembly();
                if ((string)name != assembly.GetName().Name)
                {
                    throw new Adapter();
                }
                BuildInfo info = new BuildInfo();
                info.Channel = (StringValue)assembly.GetName().Version.ToString();
                return info;
            }
        }
    }
}
