using System;
using System.Collections.Generic;
using y;

namespace y
{
    /// <summary>
    /// The program's register of screens: o lists the screens that handle a command. e and u are
    /// the flags of a full answer.
    /// </summary>
    public class IRequest
    {
        public static int e = 0;
        public static int u = 0;

        /// <summary>
        /// What the register knows of a program by its name: here there is one program, this
        /// one, and its version (major.minor) is the answer. The flags do not change it.
        /// </summary>
        internal Utilities.IResponse Fetch(TextValue name, object flags)
        {
            return new Utilities.IResponse((TextValue)typeof(IRequest).Assembly.GetName().Version.ToString(2));
        }

        internal Utilities.IResponse s(TextValue name, int flags)
        {
            return Fetch(name, flags);
        }

        /// <summary>
        /// The screen classes that a command starts: its target, or none for a command that
        /// the desktop runs (see HostContext.Start).
        /// </summary>
        public object o(Command command, int flags)
        {
            List<TypeBinding> screens = new List<TypeBinding>();
            if (command.Target != null && typeof(g.HostContext).IsAssignableFrom(command.Target.Type))
            {
                screens.Add(command.Target);
            }
            return screens;
        }
    }
}
