using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace g
{
    /// <summary>
    /// The ids of controls, as layouts refer to them: set explicitly, or given a new one (below
    /// zero, so it never meets a resource id) the first time it is read.
    /// </summary>
    internal static class ControlIds
    {
        private static readonly ConditionalWeakTable<Control, StrongBox<int>> ids = new ConditionalWeakTable<Control, StrongBox<int>>();
        private static int next;

        public static void Set(Control control, int id)
        {
            ids.GetOrCreateValue(control).Value = id;
        }

        public static int Get(Control control)
        {
            StrongBox<int> box = ids.GetOrCreateValue(control);
            if (box.Value == 0)
            {
                box.Value = Interlocked.Decrement(ref next) - 1000000;
            }
            return box.Value;
        }

        /// <summary>
        /// The id a control has, without giving it one; 0 when it has none.
        /// </summary>
        public static int Peek(Control control)
        {
            StrongBox<int> box;
            return ids.TryGetValue(control, out box) ? box.Value : 0;
        }
    }
}
