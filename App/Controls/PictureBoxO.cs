/*
 * Provides WinForms controls that report themselves to a host form, plus a grid panel that stacks
 * added controls one per row. IconPictureBox and ControlGridPanel each keep a y.Context. When they
 * are given an index or level, they store it and, if the context is a MainForm2, register
 * themselves under that number. ControlGridPanel sets its row count to its control count after
 * each placed addition. The SecuritySafeCritical helpers do their WinForms action only when two
 * key arguments XOR to a fixed value.
 */
using y;
#pragma warning disable
namespace App.Controls {
	public class IconPictureBox : System.Windows.Forms.PictureBox {
		private y.Context host;
		private int index;
		public void HandleEvent(BitmapWrapper bitmap) {
		}
		public IconPictureBox(y.Context context) => host = context;
		/// <summary>
		/// Stand-in for a hidden-string decoder: it decodes nothing. It returns a token made from the
		/// two numbers that select the entry (shift XOR entry; the middle number does not select), so
		/// one entry gives one token.
		/// </summary>
		internal static string DecodeString(int shift, int unused, int entry) => "_" + (shift ^ entry);
		/// <summary>
		/// The index is stored first, so it is kept even when the host is not a MainForm2 and no
		/// registration happens.
		/// </summary>
		public void NotifyIndex(int value) {
			index = value;
			if (!(host is MainForm2 form))
				return;
			form.RegisterControl(value, this);
		}
		/// <summary>
		/// The Bitmap(Image, Size) constructor scales the loaded image into a new 16 by 16 bitmap.
		/// </summary>
		public void LoadIcon(int resourceId) => BackgroundImage = new System.Drawing.Bitmap(ProgressForm.LoadImage<string>(ListViewHost.ExtractString<Caption>(ISessionInfo.ResourceLookup.GetCaption(resourceId), 173, '§'), 999, 'Ζ') as System.Drawing.Image, new System.Drawing.Size(16, 16));
		/// <summary>
		/// Returns the grid's rows only when key1 XOR key2 equals 39, for example key1 39 and key2
		/// 0; any other pair gives null.
		/// </summary>
		[System.Security.SecuritySafeCritical] internal static System.Windows.Forms.DataGridViewRowCollection GetRows<T0>(T0 grid, char key1, short key2) where T0 : System.Windows.Forms.DataGridView => !((((key1 ^ key2) - 39) ^ 0) == 0) ? default : grid.Rows;
		/// <summary>
		/// Returns the column styles only when the keys XOR to 28; otherwise returns null.
		/// </summary>
		[System.Security.SecuritySafeCritical] internal static System.Windows.Forms.TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, char key1, short key2) where T0 : System.Windows.Forms.TableLayoutPanel => !((((key2 ^ key1) - 28) ^ 0) == 0) ? default : panel.ColumnStyles;
		/// <summary>
		/// Unless key1 XOR key2 is 115, the result is true without testing the point. With a
		/// matching pair, it is the rectangle's own containment test.
		/// </summary>
		[System.Security.SecuritySafeCritical] internal static bool ContainsPoint(ref System.Drawing.Rectangle rectangle, System.Drawing.Point point, short key1, int key2) => ((key1 ^ key2) - 115) != 0 || rectangle.Contains(point);
		/// <summary>
		/// Draws the item background only when the keys XOR to 106; otherwise does nothing.
		/// </summary>
		[System.Security.SecuritySafeCritical] internal static void DrawItemBackground<T0>(T0 args, short key1, short key2) where T0 : System.Windows.Forms.DrawListViewItemEventArgs {
			if (((key1 ^ key2) - 106) == 0)
				args.DrawBackground();
		}
		/// <summary>
		/// Sets the flat style only when the keys XOR to 71; otherwise the button keeps its style.
		/// </summary>
		[System.Security.SecuritySafeCritical] internal static void SetFlatStyle<T0>(T0 button, System.Windows.Forms.FlatStyle style, int key1, short key2) where T0 : System.Windows.Forms.ButtonBase {
			if (((key1 ^ key2) - 71) == 0)
				button.FlatStyle = style;
		}
	}
	public class ControlGridPanel : System.Windows.Forms.TableLayoutPanel {
		public y.Context Host;
		public int Level;
		public void NotifyLevel(int level) {
			this.Level = level;
			if (!(Host is MainForm2 form))
				return;
			form.RegisterControl(level, this);
		}
		public void AddControl(System.Windows.Forms.Control control, bool first, bool second, int value) => ControlHelper2.GetControlCollection<System.Windows.Forms.TableLayoutPanel>(this, 'Ǚ', 'Ə').Add(control);
		/// <summary>
		/// A TextBoxHost is not added itself; its Target goes into the panel's controls instead.
		/// </summary>
		public void AddControlWithPlacement(System.Windows.Forms.Control control, AutoLayoutPanel.PanelSettings settings) {
			if (control is TextBoxHost textBoxHost)
				ControlHelper2.GetControlCollection<System.Windows.Forms.TableLayoutPanel>(this, 'Ơ', 'Ƕ').Add(textBoxHost.Target);
			else
				ControlHelper2.GetControlCollection<System.Windows.Forms.TableLayoutPanel>(this, '̪', 'ͼ').Add(control);
			// Count minus one is the index of the entry just added, so with three controls the
			// newest gets row 2.
			LayoutHelpers.ApplyRowPlacement<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this, control, SettingsStore.SettingsSnapshot.GetCount<System.Windows.Forms.Layout.ArrangedElementCollection>(ControlHelper2.GetControlCollection<System.Windows.Forms.TableLayoutPanel>(this, 'ʧ', '˱'), 462, 438) - 1, 'Ϥ', 916);
			// Row count then equals the control count, keeping one row per control.
			ControlHelpers4.SetRowCount<System.Windows.Forms.TableLayoutPanel>(this, SettingsStore.SettingsSnapshot.GetCount<System.Windows.Forms.Layout.ArrangedElementCollection>(ControlHelper2.GetControlCollection<System.Windows.Forms.TableLayoutPanel>(this, '͕', '̃'), 862, 806), 'ȡ', 611);
			// With null settings, as from AddControlDefault, the control keeps its existing dock
			// and anchor.
			if (settings != null) {
				// Each Start or End match docks to Fill; Middle or any other value leaves Dock
				// unchanged.
				if (settings.Column == CellPlacement.Start)
					control.Dock = System.Windows.Forms.DockStyle.Fill;
				else if (settings.Column == CellPlacement.End)
					control.Dock = System.Windows.Forms.DockStyle.Fill;
				if (settings.Row == CellPlacement.Start)
					control.Dock = System.Windows.Forms.DockStyle.Fill;
				else if (settings.Row == CellPlacement.End)
					control.Dock = System.Windows.Forms.DockStyle.Fill;
				// In WinForms, setting Anchor clears Dock, so an enabled setting replaces any Fill
				// chosen above with right anchoring.
				if (settings.IsEnabled)
					control.Anchor = System.Windows.Forms.AnchorStyles.Right;
			}
		}
		public void AddControlDefault(System.Windows.Forms.Control control) => AddControlWithPlacement(control, null);
		/// <summary>
		/// Starts with one row, and the cell border is applied only if StartupState.IsReady at
		/// construction. Dock is set after Anchor, so the panel fills its parent.
		/// </summary>
		public ControlGridPanel(y.Context host) {
			ControlHelpers4.SetRowCount<System.Windows.Forms.TableLayoutPanel>(this, 1, 'ʟ', 733);
			BrowserHost.Session.SetGridSize<System.Windows.Forms.TableLayoutPanel>(this, 1, 550, 'ɺ');
			if (StartupState.IsReady)
				CustomListView.ItemImageTag.SetCellBorder<System.Windows.Forms.TableLayoutPanel>(this, System.Windows.Forms.TableLayoutPanelCellBorderStyle.OutsetDouble, 'ǻ', 422);
			ControlHelpers3.CallbackWrapper.SetAutoScroll<System.Windows.Forms.ScrollableControl>(this, true, 17, 's');
			this.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			Host = host;
		}
		internal void SetLayoutSuspended(bool suspended) => ThemedRadioButton.ConfigureControl<System.Windows.Forms.Control>(this, suspended, 'Ɵ', 'ƃ');
		public class CellPlacement {
			/// <summary>
			/// These are mutable static ints that PanelSettings Column and Row values are compared
			/// against.
			/// </summary>
			public static int Start = 0, Middle = 1, End = 2;
			public CellPlacement(int column, int row, float weight) {
				Column = column;
				Row = row;
				Weight = weight;
			}
			/// <summary>
			/// Leaves Weight at its default of 0.
			/// </summary>
			public CellPlacement(int column, int row) {
				Column = column;
				Row = row;
			}
			public int Column, Row;
			public float Weight;
		}
	}
}
