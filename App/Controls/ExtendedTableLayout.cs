/*
 * Wraps a table layout panel so callers can place controls and add row and column styles without
 * touching the panel directly. Before each operation, a helper compares the runtime type with
 * TableLayoutPanel or DataGridView and picks the matching branch. GetPanel returns this same
 * instance. The constructor sets the row count and grid size and, once StartupState.IsReady, sets
 * the border style. SuspendRedraw and ResumeRedraw bracket bulk changes with WM_SETREDRAW, and
 * composited painting is requested through CreateParams.
 */
using HostContext = y.Context;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using y;

namespace App.Controls
{
	public class ExtendedTableLayout : TableLayoutPanel
	{
		internal Action<object> Callback;
		internal HostContext Host;
		internal SearchBox Source;
		internal bool IsInitialized;

		// Methods

		public void AddControl(Control ctl, int col, int row)
		{
			// When ctl is a TextBoxHost wrapper, its Target control is placed instead of the
			// wrapper itself.
			var textBoxHost = (object)ctl as TextBoxHost;

			if (NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 213, 228), typeof(TableLayoutPanel), 'Ǉ', 403))
			{
				var panel = GetPanel();

				if (textBoxHost != null)
					FormHelpers.AddControlAt<TableLayoutControlCollection, Control>(ControlHelper2.GetControls<TableLayoutPanel>(panel, 'ƍ', 416), textBoxHost.Target, col, row, 893, 'ͮ');
				else
					FormHelpers.AddControlAt<TableLayoutControlCollection, Control>(ControlHelper2.GetControls<TableLayoutPanel>(panel, 'Ì', 225), ctl, col, row, 831, '̬');

				// Returning here keeps the DataGridView branch from also running for a panel.
				return;
			}

			if (!NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 924, 941), typeof(DataGridView), 'Ϲ', 941))
				return;

			if (textBoxHost != null)
				AddControlToGrid(textBoxHost.Target, col, row);
			else
				AddControlToGrid(ctl, col, row);
		}

		private DataGridView GetDataGridView()
		{
			return null;
		}

		private TableLayoutPanel GetPanel()
		{
			return this;
		}

		public void AddControlToGrid(Control ctl, int col, int row)
		{
			if (NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 269, 316), typeof(TableLayoutPanel), 'ϱ', 933))
			{
				FormHelpers.AddControlAt<TableLayoutControlCollection, Control>(ControlHelper2.GetControls<TableLayoutPanel>(GetPanel(), 'Ő', 381), ctl, col, row, 693, 'ʦ');

				return;
			}

			if (!NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 910, 959), typeof(DataGridView), 'ϕ', 897))
				return;

			Control dgv = this.GetDataGridView();

			DataGridViewRow dgvr = null;

			// If row is at or past the current row count, a clone of row zero is used. For
			// example, with 3 rows and row 3 the clone is taken, and with row 2 the existing row
			// is used.
			if (ItemBrowserForm.CountRows<DataGridViewRowCollection>(IconPictureBox.GetRows<DataGridView>(dgv as DataGridView, 'σ', 996), 'ˡ', '˧') <= row)
				dgvr = (DataGridViewRow)((DataGridView)dgv).Rows[0].Clone();
			else
				dgvr = ((DataGridView)dgv).Rows[row];

			// The control object itself becomes the cell's value. Col must be inside the row's
			// cell range.
			dgvr.Cells[col].Value = ctl;
		}

		// Constructors

		public ExtendedTableLayout(int rowCount, int gridSize, bool withFocusHighlight) : base()
		{
			// The row count is set before the grid size and any border styling are applied.
			ControlHelpers4.SetRowCount<TableLayoutPanel>(this, rowCount, 'Ï', 141);

			BrowserHost.Session.SetGridSize<TableLayoutPanel>(this, gridSize, 832, '̜');

			// Some standard initialization

			if (StartupState.IsReady)
			{
				if (NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 617, 600), typeof(TableLayoutPanel), 'ƨ', 508))
				{
					// The OutsetDouble border is applied only when StartupState.IsReady is true at
					// construction time.
					ExtendedListView.SetCellBorder<TableLayoutPanel>(this.GetPanel(), TableLayoutPanelCellBorderStyle.OutsetDouble, 947, 953);
				}
				else
				{
					if (this.GetType().IsSubclassOf(typeof(DataGridView)))
						this.GetDataGridView().CellBorderStyle = DataGridViewCellBorderStyle.Raised;
				}
			}

			// Anchoring all four sides makes the panel stretch with its parent as it resizes.
			this.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		}

		/// <summary>
		/// This constructor skips the row count, grid size, border and anchor setup.
		/// </summary>
		public ExtendedTableLayout()
		{
		}

		internal void AddPercentRow(int material)
		{
			if (!NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 171, 154), typeof(TableLayoutPanel), 'π', 916))
				return;

			// Material is a percentage weight, so two rows added with 50 each split the height
			// evenly.
			ScrollTextBox.ControlExtensions.GetRowStyles<TableLayoutPanel>(this.GetPanel(), 'ź', 371).Add(new RowStyle(SizeType.Percent) { Height = (float)material });
		}

		public void AddColumnStyle(SizeType SizingType, int material)
		{
			if (!NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 870, 855), typeof(TableLayoutPanel), '˺', 686))
				return;

			// How Width is read depends on SizingType: pixels for Absolute, a share for Percent,
			// and ignored for AutoSize.
			IconPictureBox.GetColumnStyles<TableLayoutPanel>(this.GetPanel(), 'ê', 246).Add(new ColumnStyle(SizingType) { Width = (float)material });
		}

		public void AddRowStyle(SizeType SizingType, int material)
		{
			if (!NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 588, 637), typeof(TableLayoutPanel), 'Ώ', 987))
				return;

			this.GetPanel().RowStyles.Add(new RowStyle(SizingType) { Height = (float)material });
		}

		internal void SetAutoScroll(bool val)
		{
			if (!NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 384, 433), typeof(TableLayoutPanel), 'Ȑ', 580))
				return;

			this.GetPanel().AutoScroll = val;
		}

		internal void SetAutoSize(BoolResult val)
		{
			if (NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 298, 283), typeof(TableLayoutPanel), 'ɰ', 548))
				LayoutHelpers.ApplyAutoSizeMode<Panel>(this.GetPanel(), AutoSizeMode.GrowAndShrink, 780, 812);
			else if (WidgetHelpers.GetRuntimeType<object>(this, 639, 590).IsSubclassOf(typeof(DataGridView)))
				this.GetDataGridView().AutoSize = (bool)val;

			// AutoSize is set whichever branch ran, using the BoolResult conversion to bool.
			this.AutoSize = (bool)val;
		}

		internal void ApplyDefaults(BoolResult val)
		{
		}

		internal void AddColumnWidth(int column, int count)
		{
			if (!NodeContextMenu.SharedState.IsSubclassType<Type, Type>(WidgetHelpers.GetRuntimeType<object>(this, 720, 737), typeof(TableLayoutPanel), 'ˎ', 666))
				return;

			var x = GetPanel();

			// A new Percent column style is appended, but the width goes to the style at the given
			// index. With 2 existing styles, AddColumnWidth(0, 30) adds a third style and sets the
			// first to 30. The column must be below the new count.
			IconPictureBox.GetColumnStyles<TableLayoutPanel>(x, 'ƀ', 412).Add(new ColumnStyle(SizeType.Percent));

			x.ColumnStyles[column].Width = (float)count;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// OptimizedDoubleBuffer paints through an off-screen buffer, which reduces flicker
			// when many cells change.
			this.SetStyle(ControlStyles.CacheText | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				var cp = base.CreateParams;

				// WS_EX_COMPOSITED is ORed into the helper's extended style, so the window and its
				// children paint bottom-to-top through one double buffer.
				cp.ExStyle = CustomListView.SubItemTag.ResourceLookup.BuildCreateParams<CreateParams>(cp, 87, 11) | NativeMethods.ExCompositedFlag;

				return cp;
			}
		}

		public void SuspendRedraw() {
			// WM_SETREDRAW with wParam 0 stops repainting. Reading Handle creates the window
			// handle if it does not exist yet.
			NativeMethods.SendMessage(this.Handle, NativeMethods.WmSetRedraw, IntPtr.Zero, IntPtr.Zero);
		}

		public void ResumeRedraw() {
			// wParam 1 turns repainting back on, but nothing is repainted by that alone. The
			// Invalidate(true) call then repaints the found control and all of its children. Call
			// this once after each SuspendRedraw.
			NativeMethods.SendMessage(this.Handle, NativeMethods.WmSetRedraw, new IntPtr(1), IntPtr.Zero);

			ActionButton.FindParentControl<Control>(this, 'Ģ', 311).Invalidate(true);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetMarshalSize<T0>(T0 value, char key1, int key2)
		{
			// The value is boxed and measured in its unmanaged layout. A null value or a type with
			// no unmanaged layout throws.
			return Marshal.SizeOf((object)value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void WriteObjectToStream<T0, T1, T2>(T2 serializer, T1 stream, T0 graph, short key1, int key2) where T1 : Stream where T2 : XmlObjectSerializer
		{
			// The stream is written to but not closed here, so the caller keeps ownership of it.
			serializer.WriteObject(stream, graph);
		}

		internal sealed class ConfigHolder
		{
			internal Caption Value;

			internal ConfigHolder()
			{
			}
		}
	}
}
