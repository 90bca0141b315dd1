using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Utilities;

namespace y
{
    /// <summary>
    /// The context of the program's screens, dialogs and controls: it hands out the program's
    /// resources, its services and its cache folder, and starts services and screens. Every
    /// screen is a context too.
    /// </summary>
    public partial class Context
    {
        /// <summary>
        /// Names of the program's services (see a(name)): a service is the class of that name in
        /// the program, made once.
        /// </summary>
        public static readonly TextValue HostName = "Host";
        public static readonly TextValue LoaderName = "CacheOwner";
        public static readonly TextValue ReaderName = "CacheProvider";
        public static readonly TextValue w = "ISource";
        public static readonly TextValue n = "IResolver";

        private static readonly Dictionary<string, object> services = new Dictionary<string, object>();
        private static readonly List<KeyValuePair<object, object>> receivers = new List<KeyValuePair<object, object>>();
        private readonly List<ColumnValue> history = new List<ColumnValue>();

        /// <summary>
        /// The resources: strings, images and lists by resource id. GetResources and GetStrings
        /// are the same.
        /// </summary>
        public CommandTarget t()
        {
            return CommandTarget.ResourceLookup;
        }

        /// <summary>
        /// The context of the program as a whole: its first screen, or this one before there is one.
        /// </summary>
        public Context GetApplicationContext()
        {
            return (Context)Utilities.AppContext.aab ?? this;
        }

        /// <summary>
        /// The name of the program.
        /// </summary>
        public string GetPackageName()
        {
            return typeof(Context).Assembly.GetName().Name;
        }

        public CommandTarget GetResources()
        {
            return t();
        }

        public CommandTarget GetStrings()
        {
            return t();
        }

        /// <summary>
        /// The thread this context's work runs on (a handler made from it posts there): the
        /// window of the first screen, or null before there is one.
        /// </summary>
        public virtual object GetView()
        {
            return Utilities.AppContext.aab == null ? null : Utilities.AppContext.aab.c;
        }

        /// <summary>
        /// The same as GetView: what a handler of this context's thread is made with.
        /// </summary>
        public object s()
        {
            return GetView();
        }

        /// <summary>
        /// The program's cache folder, made if missing.
        /// </summary>
        public Context2 a()
        {
            Context2 folder = new Context2(CommandTarget.s + "cache");
            folder.v();
            return folder;
        }

        /// <summary>
        /// The service of a name: the one object of the program's class of that name, made on
        /// first use with this context when its constructor takes one; null when no class has
        /// the name.
        /// </summary>
        public object a(TextValue name)
        {
            lock (services)
            {
                object service;
                if (services.TryGetValue((string)name, out service))
                {
                    return service;
                }
                Type type = FindType((string)name);
                if (type == null)
                {
                    return null;
                }
                service = Create(type, this);
                services[(string)name] = service;
                return service;
            }
        }

        /// <summary>
        /// Starts the service a command names by its type binding (one instance for the
        /// program), and hands it the command.
        /// </summary>
        public void f(Command command)
        {
            CacheBase.Start(this, command);
        }

        /// <summary>
        /// Registers a receiver for commands sent by SendBroadcast; filter is what a command's
        /// action must equal (null takes all).
        /// </summary>
        public void v<TReceiver, TFilter>(TReceiver receiver, TFilter filter)
        {
            lock (receivers)
            {
                receivers.Add(new KeyValuePair<object, object>(receiver, filter));
            }
        }

        /// <summary>
        /// Hands a command to every receiver whose filter takes its action: a receiver that is a
        /// delegate is called, one with a parameterless Invoke or Run method has it called.
        /// </summary>
        public void SendBroadcast(Command command)
        {
            List<KeyValuePair<object, object>> targets;
            lock (receivers)
            {
                targets = receivers.Where(r => r.Value == null || r.Value.ToString() == (string)command.Action).ToList();
            }
            foreach (KeyValuePair<object, object> target in targets)
            {
                Delegate call = target.Key as Delegate;
                if (call != null)
                {
                    call.DynamicInvoke(call.Method.GetParameters().Length == 0 ? new object[0] : new object[] { command });
                    continue;
                }
                MethodInfo run = target.Key.GetType().GetMethod("Invoke", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                    ?? target.Key.GetType().GetMethod("Run", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (run != null)
                {
                    run.Invoke(target.Key, null);
                }
            }
        }

        /// <summary>
        /// The address this context shows: the data of the command a screen was started with.
        /// </summary>
        public virtual ColumnValue GetCurrentUri()
        {
            return null;
        }

        /// <summary>
        /// The addresses this context has shown, oldest first.
        /// </summary>
        public List<ColumnValue> GetHistory()
        {
            return history;
        }

        /// <summary>
        /// The class of a simple name in the program and the assemblies built on it.
        /// </summary>
        internal static Type FindType(string name)
        {
            Assembly program = typeof(Context).Assembly;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly != program && !assembly.GetReferencedAssemblies().Any(r => r.Name == program.GetName().Name))
                {
                    continue;
                }
                Type type = assembly.GetTypes().FirstOrDefault(t => t.Name == name && !t.IsAbstract);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>
        /// Makes an object of a type with the first of its constructors that fits: one taking the
        /// argument, then a parameterless one.
        /// </summary>
        internal static object Create(Type type, object argument)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (ConstructorInfo constructor in type.GetConstructors(flags))
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (parameters.Length == 1 && argument != null && parameters[0].ParameterType.IsInstanceOfType(argument))
                {
                    return constructor.Invoke(new object[] { argument });
                }
            }
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// A command kept to be started later (the click of a notice): the command itself, as a
        /// command here starts whenever it is handed to ts.
        /// </summary>
        public Command PreparePending(int requestCode, Command command, int flags)
        {
            return command;
        }
    }
}
