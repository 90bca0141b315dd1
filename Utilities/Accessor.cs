using System;
using y;

namespace Utilities
{
    /// <summary>
    /// The program's fixed settings (lw is the same class): switches, all off, and names
    /// (keys, prefixes, the program's title), each its own field name as no hidden text
    /// stands behind it. v decodes a text taken from an address.
    /// </summary>
    public static class Accessor
    {
        public static bool auc;
        public static bool aue;
        public static bool auk;
        public static bool aur;
        public static bool aus;
        public static bool aut;
        public static bool aux;
        public static bool ava;
        public static bool avb;
        public static bool x;

        public static lt.fe atj = new lt.fe();

        public static TextValue Prefix = "Prefix";
        public static TextValue asz = "asz";
        public static TextValue ata = "ata";
        public static TextValue atb = "atb";
        public static TextValue avk = "avk";
        public static TextValue avl = "avl";
        public static TextValue avm = "avm";
        public static TextValue avn = "avn";
        public static TextValue avo = "avo";
        public static TextValue c = "c";
        public static TextValue h = "h";
        public static TextValue i = "i";
        public static TextValue l = "l";
        public static TextValue m = "m";
        public static TextValue q = "q";
        public static TextValue r = "r";
        public static TextValue s = "s";
        public static TextValue t = "t";
        public static TextValue ve = "ve";
        public static TextValue vk = "vk";
        public static TextValue w = "w";

        /// <summary>
        /// The text an address carries: escapes (%xx) decoded.
        /// </summary>
        public static TextValue v(TextValue value)
        {
            return value == null ? null : (TextValue)Uri.UnescapeDataString((string)value);
        }
    }
}
