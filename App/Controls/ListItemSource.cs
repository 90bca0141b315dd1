/*
 * Adapts a TrackedList of ListItem values into a list-view host. It reports the item count,
 * returns items by position, derives one column type per caption element, and on a layout reset
 * prunes list-view rows whose value is no longer in the list. ResetLayout holds this instance's
 * monitor while the pruning runs, so concurrent resets on the same source run one at a time.
 */
using App.Data;
using y;
using HostContext = y.Context;
using System;
using System.Threading;
using System.Windows.Forms;

namespace App.Controls {
    public class ListItemSource : ControlHostBase {
        private int index;

        public virtual int ItemCount() {
            return Items.Count;
        }

        /// <summary>
        /// OnPrepare later walks Elements, so a null elements array makes preparation throw.
        /// </summary>
        public ListItemSource(HostContext context, TrackedList<ListItem> items, int index, Caption[] elements, int[] indices) {
            Items = items;
            Elements = elements;
            Indices = indices;
            this.index = index;
        }

        /// <summary>
        /// Builds ColumnTypes in step with Elements: entry i is the type obtained from caption i,
        /// so an empty Elements gives an empty array.
        /// </summary>
        protected override void OnPrepare() {
            Type[] types = new Type[Elements.Length];
            for (int i = 0; i < Elements.Length; i++) {
                object element = Elements[i];
                types[i] = ScrollTextBox.ControlExtensions.GetRuntimeType<object>(element, 303, 329);
            }
            ColumnTypes = types;
        }

        /// <summary>
        /// Returns the stored list entry itself, with no formatting or conversion.
        /// </summary>
        public override object ReadValue(int position) {
            return Items[position];
        }

        /// <summary>
        /// Returns the supplied control unchanged, so every position reuses whatever control the
        /// host passes in.
        /// </summary>
        public override HostedControl Resolve(int position, HostedControl control, SizedControlHost host) {
            return control;
        }

        /// <summary>
        /// The Synchronized attribute locks this instance for the whole call, and the finally
        /// releases the monitor on this only when lockTaken shows it was entered, so a failed entry
        /// causes no unmatched exit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override void ResetLayout() {
            // With no list view attached there is nothing to prune, and RemoveStaleItems
            // dereferences TargetListView at its end, so this check must stay ahead of it.
            if (TargetListView == null) {
                return;
            }
            bool lockTaken = false;
            try {
                MenuItemUtilities.EnterLocked<object>(this, ref lockTaken, 242, 244);
                try {
                    // An exception from the pruning is reported rather than rethrown, so it does
                    // not reach the caller even if only some rows were removed.
                    LayoutHelpers.t<Action>(new Action(RemoveStaleItems), '\u0012', 'V');
                } catch (Exception ex) {
                    ControlHelpers3.EventSource.ReportError<Exception>(ex, '\u035B', 798);
                }
            } finally {
                if (lockTaken) {
                    Monitor.Exit(this);
                }
            }
        }

        public void Reset() {
        }

        public void ApplyLayout() {
            ThemedRadioButton.ShowDeferred<Control>(TargetListView, '\u034F', '\u0346');
        }

        public void ApplyDefaults() {
            ThemedRadioButton.ShowDeferred<Control>(TargetListView, '\u0080', '\u008A');
        }

        /// <summary>
        /// Works in two passes: it first collects rows whose value is no longer in Items, then
        /// removes them, because removing inside the indexed loop would shift later rows down and
        /// skip some. With rows for A, B and C and Items holding only C, the first pass collects A
        /// and B and the second removes both, leaving C.
        /// </summary>
        private void RemoveStaleItems() {
            TrackedList<ListViewItem> stale = new TrackedList<ListViewItem>();
            if (TargetListView != null && CustomListView.GetItems<ListView>(TargetListView, 876, 862) != null) {
                for (int i = 0; i < CustomListView.GetItems<ListView>(TargetListView, 292, 278).Count; i++) {
                    ListViewItem item = CustomListView.GetItems<ListView>(TargetListView, 652, 702)[i];
                    // Null rows are skipped, and when Items is null no row counts as stale.
                    if (item == null || Items == null) {
                        continue;
                    }
                    // The cast expects each row's value to be a ListItem; a non-null value of
                    // another type throws InvalidCastException.
                    if (!Items.Contains((ListItem)TargetListView.ToItemValue(item))) {
                        stale.Add(item);
                    }
                }
            }
            for (int i = 0; i < stale.Count; i++) {
                CustomListView.GetItems<ListView>(TargetListView, 713, 763).Remove(stale[i]);
            }
            TargetListView.Binding.a();
            TargetListView.ClearItems();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlWidth<T0>(T0 control, int width, int key1, int key2) where T0 : Control {
            control.Width = width;
        }

        /// <summary>
        /// The caller owns the returned Graphics and must dispose it; Graphics.FromImage throws for
        /// images with an indexed pixel format.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Graphics CreateGraphics<T0>(T0 image, int key1, char key2) where T0 : System.Drawing.Image {
            return System.Drawing.Graphics.FromImage(image);
        }

        /// <summary>
        /// Mutable holder for one context reference, set directly on the field after construction.
        /// </summary>
        internal sealed class ContextHolder {
            internal HostContext Context;

            internal ContextHolder() {
            }
        }
    }
}
