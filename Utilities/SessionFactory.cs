namespace Utilities
{
    /// <summary>
    /// The MIME types of files by name or extension, shared by every caller (GetInstance): the
    /// open command of a finished download and its icon query take the type, and IsValid tells
    /// whether a file name has a known type. It also holds a table that drives the state
    /// machines of ActionMenu.
    /// </summary>
    internal sealed partial class SessionFactory
    {
        // Control-flow table: ActionMenu's state machines take their next state from entries 157,
        // 20, 3 and 131 (entry - constant). The other entries are never read and stay zero.
        internal static char[] CharTable = new char[158];

        private static readonly SessionFactory Shared = new SessionFactory();

        static SessionFactory()
        {
            CharTable[157] = (char)35372;   // RunStateMachine: second language's text is set -> 11, check it
            CharTable[20] = (char)52358;    // DispatchMenuAction: after OpenDeferredDialog -> 24, return
            CharTable[3] = (char)2639;      // ProcessAttachment: version fetched -> 6, parse it
            CharTable[131] = (char)26628;   // ProcessAttachment: first link cut -> 9, store it
        }

        private SessionFactory()
        {
        }

        /// <summary>The one instance; the context is not needed to give it.</summary>
        internal static SessionFactory GetInstance(object context)
        {
            return Shared;
        }

        /// <summary>True when the file name's type is known.</summary>
        internal static Flag IsValid(TextValue name)
        {
            return (object)Shared.g(name, false) != null;
        }

        /// <summary>
        /// The MIME type of a file name or a bare extension ("mp3"), or null when it is not
        /// known. The flag does not change the answer.
        /// </summary>
        internal TextValue g(TextValue name, Flag preferred)
        {
            if ((object)name == null)
            {
                return null;
            }
            string text = (string)name;
            if (text.Length == 0)
            {
                return null;
            }
            if (text.IndexOf('.') < 0)
            {
                text = "." + text;
            }
            string type = System.Web.MimeMapping.GetMimeMapping(text);
            return type == "application/octet-stream" ? null : (TextValue)type;
        }
    }
}
