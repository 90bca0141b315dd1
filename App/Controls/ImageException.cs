/*
 * Defines an exception type with the three usual constructors, plus static helpers that return an
 * image's width or a color only when two seed arguments XOR to a fixed value. It also declares two
 * small nested holder types.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using y;

namespace App.Controls {
  internal sealed class ImageException : Exception {
    public ImageException() { }

    public ImageException(string s2) : base(s2) { }

    public ImageException(string s2, Exception e) : base(s2, e) { }

    [SecuritySafeCritical]
    internal static int GetWidth<T0>(T0 image, int seed, short seed2) where T0 : Image {
      var width = 11;
      // The width is read only when seed XOR seed2 is 107, for example 100 and 15; any other pair
      // returns 11.
      if ((seed ^ seed2) - 107 == 0) {
        width = image.Width;
      }
      return width;
    }

    [SecuritySafeCritical]
    internal static Color GetDefaultColor(short seed2, int seed) {
      Color result = default(Color);
      // Any other pair leaves the default Color value.
      if ((seed ^ seed2) - 32 == 0) {
        result = Color.AliceBlue;
      }
      return result;
    }

    internal sealed class FlagHolder {
      internal bool IsSet;

      internal FlagHolder() { }
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ValueHolder {
      internal CommandInfo Core;
    }
  }
}
