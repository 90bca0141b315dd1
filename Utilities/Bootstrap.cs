using System.Collections.Generic;
using System.Windows.Forms;
using g;
using y;

namespace Utilities
{
    /// <summary>
    /// The program's notices: Notify shows a notice row under an id, Apply takes the notice of
    /// an id away, Flush all of them; Register shows a short message for a few seconds.
    /// </summary>
    public static class Bootstrap
    {
        private static readonly Dictionary<int, Listener> notices = new Dictionary<int, Listener>();

        public static void Notify(Context context, int id, Listener row)
        {
            Listener old;
            lock (notices)
            {
                notices.TryGetValue(id, out old);
                notices[id] = row;
            }
            if (old != null && old != row)
            {
                OnUi(old.Hide);
            }
            OnUi(row.Show);
        }

        public static void Apply(Context context, int id)
        {
            Listener row;
            lock (notices)
            {
                if (!notices.TryGetValue(id, out row))
                {
                    return;
                }
                notices.Remove(id);
            }
            OnUi(row.Hide);
        }

        public static void Flush(Context context)
        {
            List<Listener> rows;
            lock (notices)
            {
                rows = new List<Listener>(notices.Values);
                notices.Clear();
            }
            foreach (Listener row in rows)
            {
                OnUi(row.Hide);
            }
        }

        /// <summary>
        /// Shows a message in a small window at the corner of the screen, as a long notice (iy).
        /// </summary>
        public static void Register(Context context, TextValue message)
        {
            iy.MakeText(context, message, iy.d).yx();
        }

        private static void OnUi(System.Action action)
        {
            Form window = AppContext.aab == null ? null : AppContext.aab.Window;
            if (window != null && !window.IsDisposed && window.InvokeRequired)
            {
                window.BeginInvoke(action);
                return;
            }
            action();
        }
    }
}
