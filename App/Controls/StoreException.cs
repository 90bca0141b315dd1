/*
 * Defines an exception type with the usual constructors, plus two helpers: one attaches a click
 * handler, and the other concatenates two values when its seeds match. A nested Frame pairs a
 * level with a context.
 */
using HostContext = y.Context;
using System;
using System.Security;
using y;

namespace App.Controls {
  internal sealed class StoreException : Exception {
    public StoreException() { }

    public StoreException(string s) : base(s) { }

    public StoreException(string s, Exception e) : base(s, e) { }

    [SecuritySafeCritical]
    internal static void AttachClick<T0, T1>(T1 control, T0 handler, int seed2, int seed) where T0 : class where T1 : System.Windows.Forms.Control {
      // The handler is cast to EventHandler, so any other delegate type throws
      // InvalidCastException; the seed arguments are ignored here.
      control.Click += (EventHandler)(object)handler;
    }

    [SecuritySafeCritical]
    internal static string Combine<T0, T1>(T1 aa, T0 ac, int seed2, char seed) {
      object s = null;
      // The values are concatenated only when seed2 XOR seed is 63; otherwise the result is null.
      if ((seed2 ^ seed) - 63 == 0) {
        s = string.Concat(aa, ac);
      }
      return s as string;
    }

    internal sealed class Frame {
      internal int Level;
      internal HostContext Info;

      internal Frame() { }
    }
  }
}
