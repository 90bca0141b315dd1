/*
 * Extends the list control with click and selection delegates and a host context. The constructor
 * stores the parent host and attaches HandleMouseUp, which raises Clicked only for the left
 * button. SetView later reads that stored context to start a deferred call on the main form's
 * window. Position and count values come from element zero of a helper lookup. The static members
 * at the end each assign or read one property on another control type.
 */
using HostContext = y.Context;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using y;

namespace App.Controls
{
	#region Speficic

	public class ExtendedListView : ListView
	{
		/// <summary>
		/// Stays null until AddSelectionHandler assigns the helper's result.
		/// </summary>
		public EventHandler SelectionChanged;
		/// <summary>
		/// Raised by HandleMouseUp. It stays null until AddClickHandler runs, and HandleMouseUp
		/// checks for that null before raising it.
		/// </summary>
		public EventHandler Clicked;

		public NodeContextMenu ViewBinding;

		private int cachedIndex;

		/// <summary>
		/// The new keyword hides ListView.View, the display-mode property. Code typed as
		/// ExtendedListView sees this host field, while code typed as ListView still reaches the
		/// base property.
		/// </summary>
		public new ListViewHost View;

		private List<HostedControl> items;

		private ListItemSource.ContextHolder context;

		public void ResetItems(params object[] values)
		{
		}

		public NodeContextMenu.SharedState GetColumnInfo()
		{
			ControlHelpers2.FormCloser q = new ControlHelpers2.FormCloser();

			// Element zero is read directly, so an empty lookup result throws instead of yielding
			// a default position.
			q.Position = CustomProgressBar.GetSelectedIndices<ListView>(this, 776, 874)[0];

			return q;
		}

		public int GetCount()
		{
			return CustomProgressBar.GetSelectedIndices<ListView>(this, 606, 572)[0];
		}

		public void SetTopIndex(int index)
		{
		}

		// Callback functions

		public void AddSelectionHandler(HostedControl.EventHandlerHolder callback)
		{
			// The current delegate and a new EventHandler that wraps callback.Handler are both
			// passed to the helper. Its result, cast back to EventHandler, replaces the field.
			this.SelectionChanged = (EventHandler)WidgetHelpers.ApplyDelegate<Delegate, Delegate>(this.SelectionChanged, new EventHandler(callback.Handler.Invoke), 727, 724);
		}

		public void AddClickHandler(ControlHelpers2.HandlerWrapper wrapper)
		{
			this.Clicked = (EventHandler)WidgetHelpers.ApplyDelegate<Delegate, Delegate>(this.Clicked, new EventHandler(wrapper.Handler.Invoke), 356, 359);
		}

		// This is to distinguish LMB
		protected void HandleMouseUp(object sender, MouseEventArgs ev)
		{
			// Any button other than the left one returns here, so right or middle clicks never
			// raise Clicked.
			if (ControlHelpers.ReadMouseButton<MouseEventArgs>(ev, 291, 341) != MouseButtons.Left)
				return;

			if (this.Clicked == null)
				return;

			// The original sender is passed on with null event args, so handlers must not
			// dereference their EventArgs.
			EventRaiser.k<EventArgs, EventHandler, object>(this.Clicked, sender, null, 336, 288);
		}

		public void SetItemData(int count, int lvi, object ee)
		{
		}

		public void SetCachedIndex(int index)
		{
			this.cachedIndex = index;
		}

		public int GetScrollOffset()
		{
			return 0;
		}

		public HostedControl GetItem(int at)
		{
			// The list is indexed directly, so a value of at outside 0 to Count-1 throws
			// ArgumentOutOfRangeException.
			return this.items[at];
		}

		public void SetDataSource(BoolResult cmd)
		{
		}

		public void SetMultiSelect(bool val)
		{
		}

		public void SetShowGroups(bool val)
		{
		}

		public void SetView(ListViewHost imagelist)
		{
			this.View = imagelist;

			this.View.ScheduleImageSetup();

			// The context is filled in by the constructor. The as cast yields null for any other
			// host type, and in that case the deferred call is skipped.
			var mainForm = (object)this.context.Context as MainForm2;

			if (mainForm != null)
				ThemedRadioButton.ShowDeferred<Control>(mainForm.GetWindow(), 'Ϫ', 'Ϣ');
		}

		public ExtendedListView(HostContext parent) : base()
		{
			context = new ListItemSource.ContextHolder();

			object owner = parent;

			context.Context = owner as HostContext;

			// Attaches HandleMouseUp to this control through a helper, so Clicked can fire from
			// the first mouse-up on.
			NodeContextMenu.w<MouseEventHandler, Control>(this, new MouseEventHandler(HandleMouseUp), 15, 28);
		}

		public void AddItemInfo(string impl, object color, string wordbreak, object reversed)
		{
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetCellBorder<T0>(T0 table, TableLayoutPanelCellBorderStyle style, int key1, short key2) where T0 : TableLayoutPanel
		{
			table.CellBorderStyle = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetButtonImage<T0, T1>(T1 button, T0 image, short key1, int key2) where T0 : Image where T1 : ButtonBase
		{
			button.Image = image;
		}

		[System.Security.SecuritySafeCritical]
		internal static ListView.ColumnHeaderCollection GetColumnHeaders<T0>(T0 list, short key1, short key2) where T0 : ListView
		{
			return list.Columns;
		}

		[System.Security.SecuritySafeCritical]
		internal static Caption ResolveTarget<T0>(T0 target, int index, int key1, int key2) where T0 : Caption
		{
			// The result of Truncate is cast back to Caption. A result of any other type throws
			// InvalidCastException, and null passes through.
			object result = target.Truncate(index);

			return (Caption)result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetChecked<T0>(T0 button, bool value, short key1, int key2) where T0 : RadioButton
		{
			button.Checked = value;
		}
		#endregion Speficic
	}
}
