/*
 * Wraps single WinForms operations in static helpers: reading a message number, setting a text
 * box's scroll bars, a tool strip item's text, a form's start position or a control's font,
 * closing a form, and returning the OS version. Each helper takes extra parameters that its body
 * never reads. Three nested types sit alongside: FormCloser extends NodeContextMenu.SharedState,
 * HandlerWrapper holds one EventHandler, and ItemSet pairs a count with a list of HostedControl.
 */
using y;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Controls
{
    public partial class ControlHelpers2
    {
        public ControlHelpers2()
        {
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadMessageId(ref Message message, short unused, char unusedChar)
        {
            // Message is a struct, so passing it by ref reads Msg from the caller's value instead
            // of a copy.
            return message.Msg;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetScrollBars<T>(T textBox, ScrollBars scrollBars, int unused, char unusedChar) where T : TextBox
        {
            textBox.ScrollBars = scrollBars;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetText<T, TText>(T item, TText text, char unused, char unusedChar) where T : ToolStripItem where TText : class
        {
            // The cast goes through object, so text must be a string at runtime or an
            // InvalidCastException is thrown; null passes through as null.
            item.Text = (string)(object)text;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetStartPosition<T>(T form, FormStartPosition position, char unused, int unusedInt) where T : Form
        {
            form.StartPosition = position;
        }

        [System.Security.SecuritySafeCritical]
        internal static OperatingSystem GetOperatingSystem(int unused, short unusedShort)
        {
            // Environment.OSVersion describes the platform and version of the running system.
            return Environment.OSVersion;
        }

        public class FormCloser : NodeContextMenu.SharedState
        {
            public FormCloser()
            {
            }

            [System.Security.SecuritySafeCritical]
            internal static void t<T, TFont>(TFont control, T font, int unused, int unusedInt) where T : class where TFont : Control
            {
                // Here TFont is the control type and T the font value, which must be a
                // System.Drawing.Font at runtime for the cast to succeed.
                control.Font = (System.Drawing.Font)(object)font;
            }

            [System.Security.SecuritySafeCritical]
            internal static void CloseForm<T>(T form, int unused, short unusedShort) where T : Form
            {
                // Close raises the form's closing events, and a handler can cancel the close.
                form.Close();
            }
        }

        public class HandlerWrapper
        {
            public EventHandler Handler;

            public HandlerWrapper(EventHandler handler)
            {
                this.Handler = handler;
            }
        }

        internal sealed class ItemSet
        {
            internal int Count;
            internal List<HostedControl> Items;

            /// <summary>
            /// The constructor sets nothing, so Items starts as null and Count as zero.
            /// </summary>
            internal ItemSet()
            {
            }
        }
    }
}
