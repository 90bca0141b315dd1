/*
 * Wraps an optional Action callback in a handler whose event hook does nothing by default. It also
 * offers two static helpers: one builds a TypeBinder around an empty handler, and one returns a
 * string's tail from a given index.
 */
using System;

namespace App.Data
{
    public class ActionHandler
    {
        public Action Callback;

        public ActionHandler(Action callback)
        {
            Callback = callback;
        }

        public ActionHandler()
        {
        }

        /// <summary>
        /// This is empty here, so an event only has an effect through a subclass override.
        /// </summary>
        public virtual void OnEvent(SubscriptionHub hub, ProductInfo info)
        {
        }

        public static TypeBinder CreateEmpty()
        {
            return new TypeBinder(Adapter.GetTypeOf<object>(new ActionHandler((Action)null), 273, 335));
        }

        [System.Security.SecuritySafeCritical]
        internal static string Slice<T0>(T0 text, int start, char keyA, char keyB) where T0 : class
        {
            return ((string)(object)text).Substring(start);
        }
    }
}
