using System.Windows.Forms;
using App.Controls;
using App.Data;

namespace y
{
    public static class du
    {
        [System.Security.SecuritySafeCritical]
        internal static void a<T0>(T0 bar, int value, int key1, int key2) where T0 : ProgressBar
        {
            bar.Value = value;
        }

        /// <summary>
        /// The resources of a context.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static CommandTarget b<T0>(T0 context, int key1, int key2) where T0 : Context
        {
            return context.t();
        }

        /// <summary>
        /// The image of a resource id.
        /// </summary>
        public static object r(CommandTarget resources, int id)
        {
            return BitmapWrapper.Load(resources.y(id));
        }

        public static class bw
        {
            /// <summary>
            /// The text of a string resource that a reference names in a package.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            internal static StringValue a<T0, T1, T2>(T1 resources, T0 reference, T2 package, int key1, int key2) where T0 : class where T1 : CommandTarget where T2 : StringValue
            {
                return resources.r((string)(object)reference, package);
            }
        }
    }
}
