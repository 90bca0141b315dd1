/*
 * Small static wrappers around WinForms and XML calls, plus a table of integer icon identifiers.
 * Each wrapper forwards to one framework or host call and returns its result unchanged, so callers
 * get that call's own behaviour on bad input. The methods keep no state, and the static
 * constructor fills the drawable table before any of its fields is first read.
 */
using HostContext = y.Context;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using y;

namespace App.Controls {
    public static class FormHelpers {
        /// <summary>
        /// All identifiers except folder_plain get distinct negative values, counting down from
        /// -1111 to -1138 in declaration order. folder_plain gets a large positive value.
        /// </summary>
        public static class drawable {
            public static int add;
            public static int cancel;
            public static int delete;
            public static int select;
            public static int check;
            public static int questionmark;
            public static int settings;
            public static int download;
            public static int play;
            public static int share;
            public static int clock;
            public static int pause;
            public static int refresh;
            public static int calendar;
            public static int favs;
            public static int save;
            public static int folder_plain;
            public static int ic_menu_search;
            public static int search;
            public static int stop;
            public static int search_light;
            public static int next;
            public static int minus;
            public static int phone;
            public static int information;
            public static int information2;
            public static int outlet;
            public static int message;
            public static int sort;

            static drawable() {
                @add = -1111;
                cancel = -1112;
                delete = -1113;
                select = -1114;
                check = -1115;
                questionmark = -1116;
                settings = -1117;
                download = -1118;
                play = -1119;
                share = -1120;
                clock = -1121;
                pause = -1122;
                refresh = -1123;
                calendar = -1124;
                favs = -1125;
                save = -1126;
                folder_plain = 2130837608;
                ic_menu_search = -1127;
                search = -1128;
                stop = -1129;
                search_light = -1130;
                next = -1131;
                minus = -1132;
                phone = -1133;
                information = -1134;
                information2 = -1135;
                outlet = -1136;
                message = -1137;
                sort = -1138;
            }
        }

        internal static void AddControlAt<T0, T1>(T0 controls, T1 control, int column, int row, int f, char h) where T0 : TableLayoutControlCollection where T1 : Control {
            controls.Add(control, column, row);
        }

        /// <summary>
        /// Returns the named attribute of the reader's current node, or null when the attribute is
        /// absent. name is cast through object to string, so any T1 other than string throws
        /// InvalidCastException.
        /// </summary>
        internal static string GetAttributeValue<T0, T1>(T0 reader, T1 name, short d, short e) where T0 : XmlReader where T1 : class {
            string result = reader.GetAttribute((string)(object)name);
            return result;
        }

        /// <summary>
        /// Casts whatever t returns to ISessionInfo. Any other type throws InvalidCastException,
        /// and null comes back as null.
        /// </summary>
        internal static ISessionInfo ResolveContext<T0>(T0 context, int c, int d) where T0 : HostContext {
            object x = context.t();
            var result = (ISessionInfo)x;
            return result;
        }

        /// <summary>
        /// The cursor position is in screen coordinates at the moment of the call, not relative to
        /// any form.
        /// </summary>
        internal static Point GetMousePosition(short b, char c) {
            return Control.MousePosition;
        }
    }
}
