/*
 * Defines the exception thrown when an entry cannot be loaded, plus three generic accessors that
 * return a ToolStrip's Items, a ListView's FocusedItem or a ListViewItem's SubItems only when
 * their two numeric arguments XOR to a fixed constant, and null otherwise.
 */
using System;
using System.Security;
using System.Windows.Forms;

namespace App.Controls
{
    internal sealed class EntryLoadException : Exception
    {
        public EntryLoadException()
        {
        }

        public EntryLoadException(string a)
            : base(a)
        {
        }

        public EntryLoadException(string a, Exception b)
            : base(a, b)
        {
        }

        [SecuritySafeCritical]
        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 a, int b, short c) where T0 : ToolStrip
        {
            ToolStripItemCollection items = null;
            // For example, b = 0 and c = 95 gives 95, so Items is returned, while any pair whose
            // XOR differs leaves items null.
            if ((c ^ b) - 95 == 0)
            {
                items = a.Items;
            }
            return items;
        }

        [SecuritySafeCritical]
        internal static ListViewItem GetFocusedItem<T0>(T0 a, char b, short c) where T0 : ListView
        {
            ListViewItem item = null;
            if ((b ^ c) - 58 == 0)
            {
                item = a.FocusedItem;
            }
            return item;
        }

        [SecuritySafeCritical]
        internal static ListViewItem.ListViewSubItemCollection GetSubItems<T0>(T0 a, short b, short c) where T0 : ListViewItem
        {
            ListViewItem.ListViewSubItemCollection subItems = null;
            if ((c ^ b) - 120 == 0)
            {
                subItems = a.SubItems;
            }
            return subItems;
        }
    }
}
