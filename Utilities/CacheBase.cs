using System;
using System.Collections.Generic;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// A service: work of the program that runs without a window of its own. A command that
    /// names a service class starts it (Context.f): the program keeps one object of each
    /// service class, made and initialized (Initialize) on its first command; every command
    /// then reaches ProcessRequest with its start number.
    /// </summary>
    public class CacheBase : Context
    {
        private static readonly Dictionary<Type, CacheBase> running = new Dictionary<Type, CacheBase>();
        private int starts;

        /// <summary>
        /// The command the service was made with.
        /// </summary>
        public Command Command;

        /// <summary>
        /// True while the service shows itself in the foreground (see v).
        /// </summary>
        public bool Foreground;

        public CacheBase()
        {
        }

        public CacheBase(Command command)
        {
            Command = command;
        }

        /// <summary>
        /// What ProcessRequest answers when the service keeps running after a command.
        /// </summary>
        public int DefaultResult
        {
            get { return 1; }
        }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// A command for the service (flags, its start number); the answer says how it goes on.
        /// </summary>
        public virtual int ProcessRequest(Command command, int wParam, int lParam)
        {
            return DefaultResult;
        }

        /// <summary>
        /// Leaves the foreground; true also takes the service's notice away.
        /// </summary>
        public void v(bool removeNotice)
        {
            Foreground = false;
            if (removeNotice && Notice != null)
            {
                Notice.Hide();
            }
        }

        /// <summary>
        /// The notice the service shows while in the foreground, or null.
        /// </summary>
        public Listener Notice;

        /// <summary>
        /// Stops the service: the next command makes a new one.
        /// </summary>
        public void StopSelf()
        {
            lock (running)
            {
                running.Remove(GetType());
            }
        }

        /// <summary>
        /// Starts the service class a command names and hands it the command.
        /// </summary>
        public static CacheBase Start(Context from, Command command)
        {
            if (command.Target == null || !typeof(CacheBase).IsAssignableFrom(command.Target.Type))
            {
                throw new InvalidOperationException("Not a service: " + command.Target);
            }
            CacheBase service;
            bool made = false;
            lock (running)
            {
                if (!running.TryGetValue(command.Target.Type, out service))
                {
                    service = (CacheBase)Create(command.Target.Type, command);
                    if (service.Command == null)
                    {
                        service.Command = command;
                    }
                    running[command.Target.Type] = service;
                    made = true;
                }
            }
            if (made)
            {
                service.Initialize();
            }
            service.ProcessRequest(command, 0, ++service.starts);
            return service;
        }
    }
}
