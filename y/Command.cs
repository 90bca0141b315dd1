using Utilities;

namespace y
{
    /// <summary>
    /// An intent: what a screen or service is started with. It names the class to start
    /// (Target, a TypeBinding) or an action with data (r: view an address; v: send a text, put
    /// under m, with its subject under t), and carries extras (w, a Builder).
    /// </summary>
    public class Command
    {
        /// <summary>
        /// Actions and extra names.
        /// </summary>
        public static readonly TextValue r = "view";
        public static readonly TextValue v = "send";
        public static readonly TextValue m = "text";
        public static readonly TextValue t = "subject";

        public Caption Action;
        public TextValue Type;
        public ColumnValue Data;
        public TypeBinding Target;
        public Context Source;

        /// <summary>
        /// The extras.
        /// </summary>
        public Builder w = new Builder();

        public Command()
        {
        }

        public Command(Context source, TypeBinding target)
        {
            Source = source;
            Target = target;
        }

        public Command(TextValue action)
        {
            Action = action;
        }

        public Command(TextValue action, ColumnValue data)
        {
            Action = action;
            Data = data;
        }

        public Command(TextValue action, ColumnValue data, Context source, TypeBinding target)
        {
            Action = action;
            Data = data;
            Source = source;
            Target = target;
        }

        /// <summary>
        /// The action text of the intent.
        /// </summary>
        public object o()
        {
            return Action;
        }

        /// <summary>
        /// The data (an address).
        /// </summary>
        public ColumnValue s()
        {
            return Data;
        }

        /// <summary>
        /// Adds the extras of a builder to this command's extras.
        /// </summary>
        public void c(Builder extras)
        {
            w.PutAll(extras);
        }

        /// <summary>
        /// Puts one extra.
        /// </summary>
        public void c(TextValue name, object value)
        {
            w.Put(name, value);
        }
    }
}
