using App.Data;
using HostContext = y.Context;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using y;

namespace App.Controls
{
	public partial class CustomListView : System.Windows.Forms.ListView
	{
		const int WM_ERASEBKGND = 0x14;

		public NodeContextMenu Provider;
		int lastIndex;
		public ListViewHost Binding;
		public HostContext Session;
		public EventHandler Opened;
		public EventHandler Clicked;
		ListViewHost.ItemBuffer itemBuffer;

		public CustomListView ()
		{
			// Marks that no progress column is configured yet; see HandleDrawSubItem.
			itemBuffer.Capacity = -1;
		}

		public CustomListView (HostContext session)
		{
			// Same sentinel as the parameterless constructor; AddColumn replaces it when the
			// progress column is added.
			itemBuffer.Capacity = -1;
			// Double buffering together with skipping WM_ERASEBKGND in OnNotifyMessage keeps rows
			// from flickering while the owner-drawn bars repaint.
			SetStyle (ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle (ControlStyles.EnableNotifyMessage, true);
			DoubleBuffered = true;
			Session = session;
			NodeContextMenu.w<MouseEventHandler, Control> (this, new MouseEventHandler (OnItemMouseDown), 507, 488);
			Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			View = View.Details;
			ControlLayout.ConfigureListView (this, true, 597, 563);
			ControlLayout.ConfigureListView (this, true, 595, 564);
			DrawColumnHeader += new DrawListViewColumnHeaderEventHandler (HandleDrawColumnHeader);
			DrawItem += new DrawListViewItemEventHandler (HandleDrawItem);
			DrawSubItem += new DrawListViewSubItemEventHandler (HandleDrawSubItem);
		}

		public NodeContextMenu.SharedState CreateItemInfo ()
		{
			int index = GetSelectedIndex ();
			if (index >= 0) {
				return new ControlHelpers2.FormCloser { Position = index };
			}
			return null;
		}

		public void SetLastIndex (int index)
		{
			lastIndex = index;
			if (Session is MainForm2) {
				((MainForm2)Session).RegisterControl (index, this);
			}
		}

		public int ClearFlags ()
		{
			return 0;
		}

		public void HandleInput (BoolResult value)
		{
		}

		public void SetEnabledState (bool value)
		{
		}

		public void SetVisibleState (bool value)
		{
		}

		public void Attach (ListViewHost host)
		{
			// TargetListView must be set before ScheduleImageSetup so the setup has this list to
			// work on.
			Binding = host;
			Binding.TargetListView = this;
			Binding.ScheduleImageSetup ();
		}

		public virtual object GetItemData (int row, int column)
		{
			return null;
		}

		public virtual int FindIndexByText (string text)
		{
			return -1;
		}

		protected void OnItemMouseDown (object sender, MouseEventArgs e)
		{
			// Clicked fires only for a left click that lands inside the focused item's bounds, not
			// for clicks on empty space.
			if (e.Button == MouseButtons.Left && FocusedItem != null) {
				Rectangle bounds = FocusedItem.Bounds;
				if (bounds.Contains (e.Location)) {
					if (Clicked != null) {
						Clicked (sender, e);
					}
				}
			}

			if (e.Button == MouseButtons.Right) {
				if (Session is MainForm2) {
					((MainForm2)Session).ShowTrayMenu (this);
				}
			}
		}

		public void LoadItemFromData (object key, params object[] values)
		{
			// The image index is the current count of small images, taken before any image is
			// added below, so it points at the bitmap this row appends.
			var item = new ListViewItem (SubItemTag.ResourceLookup.LookupString (8, 487151527, typeof(AppMenuItem)), SmallImageList.Images.Count);
			var first = true;
			// The first value is skipped; the caller passes the key separately and the remaining
			// values become sub-items in order.
			foreach (object value in values) {
				if (first) {
					first = false;
					continue;
				}

				// A null still adds an empty sub-item so later values keep their column positions.
				if (value == null) {
					item.SubItems.Add ((string)value);
					continue;
				}

				if (value.GetType () == typeof(BitmapWrapper)) {
					var imageTag = new ItemImageTag ();
					item.SubItems [0].Tag = imageTag;
					Image image = ((BitmapWrapper)value).Bitmap;
					if (SmallImageList != null && SmallImageList.Images != null) {
						SmallImageList.Images.Add ((Bitmap)image);
						imageTag.SourceBitmap = (BitmapWrapper)(image as Bitmap);
					}
					if (LargeImageList != null && LargeImageList.Images != null) {
						LargeImageList.Images.Add (image as Bitmap);
						imageTag.ScaledBitmap = (BitmapWrapper)(Bitmap)image;
					}
				} else if (value.GetType () == typeof(int)) {
					item.SubItems.Add (SubItemTag.ResourceLookup.LookupString (6, 487151529, typeof(ControlHelpers3.EventSource)));
				} else if (value.GetType () == typeof(string)) {
					item.SubItems.Add ((string)value);
				} else if (value.GetType () == typeof(Caption)) {
					item.SubItems.Add (((Caption)value).Value);
				} else if (value.GetType () == typeof(bool)) {
					// A bool sets the check box instead of adding a sub-item, so it does not
					// consume a column position.
					item.Checked = (bool)value;
				}
			}

			// The key is kept in Tag; ToItemValue returns it.
			item.Tag = key;
			Items.Add (item);
		}

		public int GetSelectedIndex ()
		{
			// Returns -1 when nothing is selected; CreateItemInfo relies on this to return null.
			if (SelectedIndices.Count == 0) {
				return -1;
			}
			return SelectedIndices [0];
		}

		public void OnIndexChanged (int index)
		{
		}

		public virtual void ClearItems ()
		{
			Refresh ();
		}

		public virtual object ToItemValue (object item)
		{
			return ((ListViewItem)item).Tag;
		}

		public virtual int IndexOfKey (string key)
		{
			return -1;
		}

		public void AddSelectionHandler (HostedControl.EventHandlerHolder holder)
		{
			Opened = (EventHandler)Delegate.Combine (Opened, new EventHandler (holder.Handler.Invoke));
		}

		public void AddContentHandler (ControlHelpers2.HandlerWrapper wrapper)
		{
			Clicked = (EventHandler)Delegate.Combine (Clicked, new EventHandler (wrapper.Handler.Invoke));
		}

		protected override void OnNotifyMessage (Message m)
		{
			// The erase-background message is swallowed because double-buffered painting already
			// fills the whole area; erasing first would flash the background.
			if (m.Msg != WM_ERASEBKGND) {
				base.OnNotifyMessage (m);
			}
		}

		public virtual void UpdateItemImage (int row, int column, object value)
		{
			SubItemTag tag = null;
			// Column 8 is ignored completely, and every other column needs an existing row and
			// sub-item; otherwise control falls through to the column 13 branch or to the bounds
			// checks below.
			if (column != 8 && Items.Count > row && Items [row] != null && Items [row].SubItems.Count > column && Items [row].SubItems [column] != null) {
				tag = (SubItemTag)Items [row].SubItems [column].Tag;
				// Cells start with no tag. The -1 index guarantees that the first range total,
				// even 0, differs and marks the cell pending.
				if (tag == null) {
					tag = new SubItemTag (false, -1);
					Items [row].SubItems [column].Tag = tag;
				}

				if (value is Caption) {
					value = value.ToString ();
				} else if (value is DictionaryStore<int, ListItem>) {
					var ranges = (DictionaryStore<int, ListItem>)value;
					// The total is the sum of (end - start) over all ranges. For example, ranges
					// 0–30 and 50–70 give 30 + 20 = 50.
					int total = 0;
					foreach (KeyValuePair<int, ListItem> entry in ranges.AsEnumerable ()) {
						var registry = (DictionaryStore<Caption, object>)entry.Value;
						int start = (int)registry.Get (LookupAttribute.ConvertFromString (SubItemTag.ResourceLookup.LookupString (7, 487151227, typeof(ProgressForm.ProgressFormState)), 451, 412));
						int end = (int)registry.Get (LookupAttribute.ConvertFromString (IconPictureBox.DecodeString (5, row, 1818302708), 684, 755));
						total += end - start;
					}
					// The tag is rewritten and flagged pending only when the total changes, so
					// repeated updates with the same total do not force a redraw.
					if (tag.Index != total) {
						tag.Index = total;
						tag.Data = ranges;
						tag.IsPending = true;
						Items [row].SubItems [column].Tag = tag;
					}
					value = string.Concat (total, ThemedRadioButton.DecodeString (null, 1532482815, 6));
				}

				if (column == 1) {
					BitmapWrapper source = null;
					if (value is Bitmap) {
						source = (BitmapWrapper)(Bitmap)value;
					}
					Size imageSize = LargeImageList.ImageSize;
					int size = imageSize.Height;
					// The aspect ratio fits the image inside a square of the large-list height.
					// For example, a 200x100 image at size 32 gives ratio 2, so the result is
					// 32x16; a 100x200 image gives 16x32.
					float ratio = (float)source.Bitmap.Width / (float)source.Bitmap.Height;
					int width = size;
					int height = size;
					if (ratio > 1f) {
						height = (int)(size / ratio);
					} else {
						width = (int)(size * ratio);
					}

					var background = new Bitmap (size, size);
					using (Graphics graphics = Graphics.FromImage (background)) {
						graphics.FillRectangle (ToggleBox.CreateBrush (125, 119), new Rectangle (0, 0, size, size));
					}

					var imageTag = new ItemImageTag ();
					Items [row].SubItems [0].Tag = imageTag;
					var scaled = (BitmapWrapper)new Bitmap ((Bitmap)source, new Size (width, height));
					if (scaled != null) {
						// The square background is assigned first and then replaced by the scaled
						// image at the same slot; a row loaded without an image gets its slot here.
						while (LargeImageList.Images.Count <= row) LargeImageList.Images.Add (background);
						while (SmallImageList.Images.Count <= row) SmallImageList.Images.Add (background);
						Items [row].ImageIndex = row;
						LargeImageList.Images [row] = background;
						LargeImageList.Images [row] = (Bitmap)scaled;
						imageTag.ScaledBitmap = scaled;
					}
					// The small image is half of the large one in each direction. For example,
					// 32x16 becomes 16x8, which matches the 1:2 size ratio set for column 13.
					var small = (BitmapWrapper)new Bitmap ((Bitmap)source, new Size (width / 2, height / 2));
					if (small is BitmapWrapper) {
						SmallImageList.Images [row] = background;
						SmallImageList.Images [row] = (Bitmap)small;
						imageTag.ScaledBitmap = scaled;
					}
					// Image updates stop here and never change sub-item text.
					return;
				}
			} else if (column == 13) {
				if (row < SmallImageList.Images.Count && SmallImageList.Images [row] != null) {
					// The value is the small image edge in pixels; the large list is set to double
					// it. For example, 16 gives 16x16 and 32x32. The new size applies to both
					// lists at once.
					int size = (int)value;
					SmallImageList.ImageSize = new Size (size, size);
					LargeImageList.ImageSize = new Size (size * 2, size * 2);
				}
				return;
			}

			if (column == 8) {
				return;
			}
			// Text columns arrive one position higher than their sub-item index, so column 3
			// updates SubItems[2].
			column--;
			// This recheck is needed because the index was just shifted and the earlier guard
			// tested the unshifted column.
			if (row >= Items.Count || Items [row] == null || Items [row].SubItems.Count <= column || Items [row].SubItems [column] == null) {
				return;
			}
			if (value is DictionaryStore<int, ListItem>) {
				if (Items [row].SubItems [column].Tag != tag) {
					Items [row].SubItems [column].Tag = tag;
					Items [row].SubItems [column].Text = SubItemTag.ResourceLookup.LookupString (3, 487151532, typeof(ExtendedListView));
				}
				return;
			}
			if (value is int) {
				return;
			}
			// Text is assigned only when it differs, which avoids needless item invalidation and
			// repaint.
			if (!Items [row].SubItems [column].Text.Equals ((string)value)) {
				Items [row].SubItems [column].Text = (string)value;
			}
		}

		private void HandleDrawItem (object sender, DrawListViewItemEventArgs e)
		{
			e.DrawBackground ();
			e.DrawFocusRectangle ();
		}

		private void HandleDrawColumnHeader (object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void HandleDrawSubItem (object sender, DrawListViewSubItemEventArgs e)
		{
			// A Capacity of -1 is the "no progress column" marker set by both constructors; until
			// AddColumn assigns a real column index, every sub-item is drawn by the default
			// renderer.
			if (itemBuffer.Capacity == -1) {
				e.DrawDefault = true;
				return;
			}
			var tag = (SubItemTag)e.Item.SubItems [itemBuffer.Capacity].Tag;
			if (!(tag is SubItemTag)) {
				e.DrawDefault = true;
				return;
			}
			// Custom drawing runs only for the configured progress column, only when its tag is
			// pending, and never for column 0. Any other cell falls back to default drawing, so a
			// stale tag on another cell has no effect.
			if (!tag.IsPending || itemBuffer.Capacity <= 0 || e.Item.SubItems [itemBuffer.Capacity] != e.SubItem) {
				e.DrawDefault = true;
				return;
			}

			e.DrawDefault = false;
			var brush = new SolidBrush (ImageException.GetDefaultColor (630, 598));
			var format = new StringFormat ();
			ItemImageTag.f (format, StringAlignment.Center, 'J', 28);
			SubItemTag.ResourceLookup.o (format, StringAlignment.Center, '~', 16);
			int total = tag.Index;
			DictionaryStore<int, ListItem> ranges = tag.Data;
			OnDrawProgress (sender, e, ranges);
			if (ranges is DictionaryStore<int, ListItem>) {
				foreach (KeyValuePair<int, ListItem> entry in ranges.AsEnumerable ()) {
					var registry = (DictionaryStore<Caption, object>)entry.Value;
					int start = (int)registry.Get (LookupAttribute.ConvertFromString (SubItemTag.ResourceLookup.LookupString (7, 487151227, typeof(ControlHelper2)), 274, 333));
					int end = (int)registry.Get (LookupAttribute.ConvertFromString (IconPictureBox.DecodeString (0, 8, 1818302705), 578, 541));
					Rectangle bounds = e.SubItem.Bounds;
					float left = bounds.Left + 4;
					bounds = e.SubItem.Bounds;
					// Bars are placed as a percentage of the cell width minus a 4-pixel inset on
					// each side. For example, a 108-pixel cell with start 25 starts the bar at
					// left + 4 + 100 * 25 / 100 = left + 29.
					float x = left + (float)(LayoutItem.q (ref bounds, 8, 13) - 8) * (float)start / 100f;
					bounds = e.SubItem.Bounds;
					float top = LayoutItem.q (ref bounds, 956, 954) + 4;
					bounds = e.SubItem.Bounds;
					// The bar width uses the same 100-pixel scale as x. For example, start 25 and
					// end 75 in a 108-pixel cell give a 50-pixel bar, so bars for adjacent ranges
					// meet without gaps.
					float width = (float)(LayoutItem.q (ref bounds, 346, 351) - 8) * (float)(end - start) / 100f;
					bounds = e.SubItem.Bounds;
					// The 8-pixel subtraction keeps a 4-pixel margin above and below the bar
					// inside the row.
					e.Graphics.FillRectangle (brush, x, top, width, (float)(bounds.Height - 8));
				}
			}
			// The label is drawn after the bars so the summed total stays readable on top of them.
			e.Graphics.DrawString (string.Concat (total, ThemedRadioButton.DecodeString (null, 1532482815, 6)), e.SubItem.Font, new SolidBrush (e.SubItem.ForeColor), e.SubItem.Bounds, format);
		}

		public virtual void OnDrawProgress (object sender, DrawListViewSubItemEventArgs e, DictionaryStore<int, ListItem> ranges)
		{
		}

		public void AddColumn (string text, global::System.Type type, string key, object value, int width)
		{
			Columns.Add (text, width, HorizontalAlignment.Right);
			// When the key matches, value is taken as the sub-item index of the progress column,
			// and no check box setup follows.
			if (key == IconPictureBox.DecodeString (5, width, 1818302706)) {
				itemBuffer.Capacity = (int)value;
				return;
			}
			if (key == SubItemTag.ResourceLookup.LookupString (0, 487151220, typeof(ActionButton))) {
				ControlLayout.ConfigureListView (this, true, 792, 880);
				// The first column is widened to leave room for the check box drawn next to the
				// text.
				Columns [0].Width *= 2;
				ItemCheck += new ItemCheckEventHandler (Binding.OnItemCheck);
			}
		}

		public HostedControl GetItemAt (int index)
		{
			// Throws if the index is outside the buffer's entries.
			return itemBuffer.Entries [index];
		}

		public void SelectItem (int index)
		{
			// The guard covers only an empty list; the index must still be below Items.Count.
			if (Items.Count > 0) {
				Items [index].Selected = true;
				Select ();
			}
		}

		public void SetItemChecked (int index, BoolResult value)
		{
			// Does nothing unless Tag holds a ToggleBox array; the index must be within that
			// array.
			if (Tag is ToggleBox[]) {
				((ToggleBox[])Tag) [index].SetChecked ((bool)value);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static BoolResult CombineFlags (BoolResult first, BoolResult second, int seed, int salt)
		{
			BoolResult result = default(BoolResult);
			result = (first & second);
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static Caption ConcatValues <T0, T1> (T0 first, T1 second, short seed, int salt) where T0 : class where T1 : Caption
		{
			object result = null;
			result = (string)(object)first + second;
			return (Caption)result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDropDownStyle <T0> (T0 comboBox, ComboBoxStyle style, int seed, int salt) where T0 : ComboBox
		{
			comboBox.DropDownStyle = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static ListView.ListViewItemCollection GetItems <T0> (T0 listView, short seed, short salt) where T0 : ListView
		{
			IEnumerable items = null;
			items = listView.Items;
			return (ListView.ListViewItemCollection)items;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetCurrentFolder (int seed, short salt) {
			IComparable folder = null;
			folder = global::System.IO.Directory.GetCurrentDirectory ();
			return (string)folder;
		}

		public partial class ItemImageTag
		{
			public BitmapWrapper SourceBitmap;
			public BitmapWrapper ScaledBitmap;

			/// <summary>
			/// Runs the handler when the text changes (keys XOR 123) or when the control's handle
			/// is created (keys XOR 124).
			/// </summary>
			[System.Security.SecuritySafeCritical]
			internal static void e <T0, T1> (T0 control, T1 handler, int seed, int salt) where T0 : Control where T1 : class
			{
				switch (seed ^ salt) {
				case 123:
					control.TextChanged += (EventHandler)(object)handler;
					break;
				case 124:
					control.HandleCreated += (EventHandler)(object)handler;
					break;
				}
			}

			[System.Security.SecuritySafeCritical]
			internal static void f <T0> (T0 format, StringAlignment alignment, int seed, int salt) where T0 : class
			{
				((StringFormat)(object)format).Alignment = alignment;
			}

			[System.Security.SecuritySafeCritical]
			internal static BoolResult CombineKeys (BoolResult first, BoolResult second, short seed, char salt)
			{
				return first | second;
			}

			[System.Security.SecuritySafeCritical]
			internal static void SetCellBorder <T0> (T0 panel, TableLayoutPanelCellBorderStyle style, char seed, short salt) where T0 : TableLayoutPanel
			{
				panel.CellBorderStyle = style;
			}

			[System.Security.SecuritySafeCritical]
			internal static void LinkItems <T0, T1> (T0 first, T1 second, short seed, short salt) where T0 : Caption where T1 : Caption
			{
				LayoutUtil.f (first, second);
			}

			[System.Security.SecuritySafeCritical]
			internal static Caption ResolveValue <T0> (T0 command, char seed, int salt) where T0 : CommandInfo
			{
				object result = command.o ();
				return result as Caption;
			}

			internal sealed class ImageTagState
			{
				internal string[] Lines;
				internal int Offset;
			}
		}

		public partial class SubItemTag
		{
			public int Index;
			public bool IsPending;
			public DictionaryStore<int, ListItem> Data;

			public SubItemTag (bool isPending, int index)
			{
				Index = index;
				IsPending = isPending;
			}

			[System.Security.SecuritySafeCritical]
			internal static Rectangle GetBounds <T0> (T0 item, int seed, short salt) where T0 : ListViewItem
			{
				Rectangle bounds = default(Rectangle);
				bounds = item.Bounds;
				return bounds;
			}

			internal sealed partial class ResourceLookup
			{
				private static readonly char[] key = { '㍐', 'ܻ', '~', '\u2455', '㰨', 'Ἠ', '㚡', '㘓' };
				private static readonly char[] data = {
					'䬤', '䫼', '䬤', '眆', '潼', '䭡', '䰶', '砉', '紽', '綈', '吷', '眥', '漌', '䭐', '䰒', '硏', '絒', '緶', '呠', '睭', '漗', '䭺', '䱱', '砆', '終', '緱', '呩', '睾', '潑', '䭺', '䰿', '硔', '紽', '綈', '听', '眷', '潘', '䬮', '䱱', '砑', '絁', '締', '吤', '睹', '漟', '䬿', '䱒', '砀', '絏', '締', '呸', '睢', '漞', '䬙', '䱺', '砘', '絓', '緫', '呭', '睄', '潻', '䭗', '䰿', '硏', '絅', '締', '呫', '睫', '漄', '䬸', '䱺', '砐', '紗', '綏', '吁', '睷', '潘', '䬮', '䱱', '砑', '絁', '締', '吤', '睢', '漞', '䬳', '䱫', '砗', '絙', '緰', '呪', '眬', '潝', '䭽', '䱻', '砘', '絘', '緭', '呼', '睭', '漅', '䭽', '䰷', '砚', '絘', '綫', '吥', '眫', '漖', '䬷', '䱶', '硔', '紛', '緤', '含', '眤', '潕', '䭐', '䰒', '硏', '紞', '綢', '周', '睩', '漕', '䬻', '䱰', '砘', '紗', '締', '呠', '睥', '漓', '䬵', '䱲', '硔', '絎', '緷', '呩', '睹', '漀', '䬰', '䰸', '硜', '結', '緪', '呠', '眢', '演', '䬶', '䱰', '砇', '絙', '緪', '呯', '眬', '潑', '䭺', '䰿', '硾', '紺', '緾', '听', '眥', '潙', '䬴', '䱰', '砝', '絃', '緦', '呢', '睹', '漗', '䭺', '䰳', '硓', '組', '緯', '吢', '睢', '漘', '䬷', '䰱', '硁', '紙', '綱', '吢', '眽', '潜', '䬿', '䱳', '砝', '絕', '緪', '呡', '眢', '漈', '䬨', '䱺', '码', '絆', '緯', '吣', '眹', '潟', '䭮', '䰱', '硅', '紘', '締', '呠', '睥', '漓', '䬵', '䱲', '硛', '絚', '緪', '呯', '眢', '漈', '䬨', '䱺', '码', '絆', '緯', '吢', '睩', '漕', '䬵', '䱼', '硛', '紘', '綿', '呿', '睼', '漅', '䬮', '䱷', '硓', '紟', '緱', '呼', '睥', '漃', '䬹', '䱌', '砐', '絖', '緪', '呠',
					'䜨', '䁾', '䜩', '堊', '笍', '挀', '䝶', '䀙', '瑵', '煆', '熩', '堊', '笍', '捆', '䜳', '䁠', '琔', '煚', '燯', '堠', '筮', '挏', '䜣', '䁧', '琝', '煉', '熩', '堠', '笠', '捝', '䝜', '䀞', '瑃', '焒', '熮', '塇', '筍', '挴', '䜝', '䁝', '琱', '煷', '燝', '塏', '筎', '捚', '䝾', '䁪', '琞', '煒', '燽', '塯', '筮', '捓', '䜺', '䁲', '琖', '煉', '燬', '塴', '筸', '挘', '䝸', '䁤', '琗', '煟', '燧', '塩', '筷', '捝', '䝶', '䀳', '瑘', '焛', '熩', '堊', '笍', '挆', '䝶', '䁶', '琋', '煗', '燬', '堠', '筽', '捝', '䝜', '䀞', '瑃', '煞', '燺', '塬', '筡', '挛', '䝶', '䁽', '琊', '煎', '燽', '塥', '筲', '捝', '䝶', '䀳', '瑘', '焱', '熄', '堻', '笩', '按', '䜣', '䁣', '琌', '煎', '燆', '塹', '筦', '挔', '䜢', '䁼', '琖', '焓', '燰', '塦', '筩', '按', '䜹', '䁽', '瑖', '煗', '燨', '塮', '筲', '挘', '䜢', '䁫', '琝', '焕', '燾', '塯', '筤', '挓', '䜿', '䁤', '瑘', '焛', '熩', '堠', '笠', '捷', '䝛', '䀳', '球', '焛', '熩', '堩', '笧', '捚', '䝶', '䀮', '瑙', '焛', '燽', '塵', '筰', '按', '䜣', '䁜', '琁', '煝', '燠', '塴', '筯', '挓', '䝾', '䀳', '琞', '煒', '熩', '堊', '笍', '捆', '䝿', '䁰', '琊', '煈', '熧', '塭', '筥', '按', '䜟', '䁶', '琟', '煚', '燤', '塩', '笫', '捚', '䜈', '䁍', '瑟', '焓', '熩', '堽', '笫', '捝', '䜢', '䁦', '琈', '煏', '燼', '塏', '筹', '挛', '䜿', '䁧', '琗', '煕', '熩', '堩', '筬', '挑', '䜣', '䁽', '瑘', '焆', '熨', '堠', '筣', '挏', '䜥', '䀽', '琕', '煞', '燽', '塉', '筥', '挚', '䜷', '䁾', '琑', '焓', '熩', '塦', '筩', '捝', '䝿', '䁿', '琔', '煎', '燧', '堠', '笽', '捜', '䝶', '䁾', '琝', '煏', '燀', '塥', '筧', '挜', '䜻', '䁺', '瑐', '焛', '燯', '塩', '笠', '捝', '䝶', '䀳', '瑲', '然', '熲', '塦', '筥', '挏', '䜾', '䀽', '琕', '煞', '燽', '塉', '筫', '挓', '䜿', '䁿', '瑘', '焆', '熢', '堠', '筴', '挈', '䜦', '䁧', '琍', '煴', '燰', '塦', '筩', '按', '䜹', '䁽', '瑘', '焒', '燥', '塬', '筵', '挓', '䝶', '䀮', '瑙', '焛', '燯', '塥', '筲', '挕', '䝸', '䁾', '琝', '煏', '燀', '填', '筮', '挔', '䜺', '䀻', '瑘', '煝', '燠', '堠', '笩', '挑', '䜺', '䁦', '琖', '焛', '熴', '堡', '笠', '挐', '䜳', '䁧', '琱', '煐', '燧', '塩', '筬', '捕', '䝶', '䁵', '琑', '焛', '熩', '堠', '笠', '捷', '䝛', '䀨', '瑟', '焜', '熩', '堽', '笠', '按', '䜣', '䁣', '琌', '煎', '燆', '塹', '筦', '挔', '䜢', '䁼', '琖', '焛', '燻', '塡', '筶', '捝', '䝶', '䀳', '瑘', '焱', '熄', '堻', '笩', '按', '䜳', '䁴', '琊', '煚', '燝', '塴', '筮', '挘', '䜤', '䁡', '琍', '煘', '熧', '塴', '筮', '挘', '䜠', '䁶', '瑐', '煞', '燮', '塡', '筭', '挴', '䜢', '䁽', '琝', '煉', '燨', '塐', '筤', '挓', '䜿', '䁕', '瑘', '焆', '熩', '塭', '筥', '按', '䜟', '䁶', '琟', '煚', '燤', '塩', '笠', '挏', '䜷', '䁥', '瑘', '焛', '熩', '堠', '笊', '捰', '䝭', '䀺', '琌', '煞', '燮', '塲', '筡', '挩', '䜢', '䁽', '琝', '煉', '燻', '塵', '筣', '捓', '䜢', '䁽', '琝', '煍', '燬', '堨', '筫', '挓', '䜿', '䁟', '琌', '煕', '燬', '塲', '筡', '挭', '䜲', '䁽', '琑', '煽', '熩', '堽', '笠', '挐', '䜳', '䁧', '琱', '煐', '燧', '塩', '筬', '捝', '䜤', '䁲', '琎', '焲', '熃', '堍', '筻', '捷', '䝛', '䀳', '瑑', '煏', '燧', '塥', '筶', '挘', '䝾', '䁦', '琖', '煞', '燄', '塴', '筸', '挘', '䜢', '䁽', '琗', '煸', '燬', '塬', '筤', '挓', '䜷', '䁛', '瑘', '煕', '燦', '塩', '筴', '挞', '䜸', '䁦', '琞', '焱', '熄', '堊', '笍', '挀', '䝜', '䀞', '琅', '焲', '熃', '堍', '笻', '捔', '䜳', '䁷', '琗', '煵', '燽', '塮', '筥', '挏', '䜷', '䁣', '瑖', '煖', '燬', '塴', '筩', '捕', '䜳', '䁴', '琙', '煖', '燀', '塴', '筮', '挘', '䜤', '䁲', '琨', '煟', '燧', '塩', '筆', '捝', '䜸', '䁡', '琍', '煏', '燬', '塲', '笉', '捴', '䝜', '䀞', '球', '焲', '熃', '堍', '笠', '挘', '䜥', '䁿', '琝', '焲', '熃', '堍', '笠', '挀', '䝟', '䀙', '瑵', '焀', '燤', '塥', '筴', '挔', '䝶', '䁽', '琊', '煎', '燽', '塥', '筲', '捴', '䝟', '䀙', '瑵', '煀', '熀', '堊', '笍', '捝', '䝿', '䀴', '琟', '煖', '燠', '堧', '笠', '捀', '䝫', '䀳', '瑑', '焓', '燬', '塳', '筡', '挾', '䜤', '䁶', '琏', '煔', '燅', '塯', '筴', '捓', '䜳', '䁾', '琙', '煵', '燮', '塡', '筴', '捓', '䜻', '䁶', '琌', '煒', '熡', '堠', '筦', '挔', '䝟', '䀙', '瑵', '焀', '燥', '塬', '筵', '挓', '䝶', '䁽', '琊', '煎', '燽', '塥', '筲', '捴', '䝟', '䀙', '瑵', '焒', '燬', '塤', '筯', '挳', '䜢', '䁽', '琝', '煉', '燨', '塰', '笮', '挐', '䜳', '䁧', '琑', '焚', '熡', '堠', '筦', '挔', '䝟', '䀙', '瑵', '煀', '熃', '堍', '笠', '捔', '䜻', '䁶', '琌', '煒', '熡', '塥', '筧', '挜', '䜻', '䁚', '琌', '煕', '燬', '塲', '筡', '挭', '䜲', '䁽', '琑', '煽', '熩', '塮', '筯', '挔', '䜢', '䁰', '琖', '煎', '燯', '堊', '笍', '捷', '䝛', '䁮', '瑲', '然', '燴', '堉', '笊', '捰', '䝭', '䀺', '琝', '煟', '燦', '塎', '筴', '挓', '䜳', '䁡', '琙', '煋', '熧', '塭', '筥', '按', '䜿', '䀻', '琓', '煕', '燠', '塌', '筴', '挓', '䜳', '䁡', '琙', '煫', '燭', '塮', '筩', '挻', '䝶', '䁽', '琊', '煎', '燽', '塥', '筲', '捴', '䝟', '䀙', '瑵', '煀', '熀', '堊', '笍', '捝', '䜳', '䁠', '琔', '煞', '熀', '堊', '笍', '捝', '䜫', '䀚', '瑲', '然', '熲', '塭', '筥', '按', '䜿', '䀳', '琖', '煉', '燼', '塴', '筥', '挏', '䝟', '䀚', '瑲', '然', '燲', '堉', '笊', '捰', '䝶', '䀺', '瑟', '煚', '熮', '堠', '笽', '捀', '䝶', '䀺', '瑐', '煞', '燺', '塡', '筃', '挏', '䜳', '䁤', '琗', '煷', '燦', '塴', '笮', '挘', '䜻', '䁲', '琶', '煜', '燨', '塴', '笮', '挐', '䜳', '䁧', '琑', '焓', '熩', '塦', '筩', '捴', '䝜', '䀞', '瑃', '煗', '燥', '塵', '筮', '捝', '䜸', '䁡', '琍', '煏', '燬', '塲', '笉', '捴', '䝜', '䀞', '瑑', '煞', '燭', '塯', '筎', '按', '䜸', '䁶', '琊', '煚', '燹', '堮', '筭', '挘', '䜢', '䁺', '瑙', '焓', '熩', '塦', '筩', '捴', '䝜', '䀞', '球', '焱', '熄', '堠', '笩', '挐', '䜳', '䁧', '琑', '焓', '燢', '塮', '筩', '挱', '䜢', '䁽', '琝', '煉', '燨', '塐', '筤', '挓', '䜿', '䁕', '瑘', '煕', '燦', '塩', '筴', '挞', '䜸', '䁦', '琞',
					'ꏪ', 'ꏪ', 'ꏨ', 'ᓝ', 'ᓖ', 'ᓞ', '∗', '\u0B9B', '⢔', 'ヤ', 'ᓁ', 'Ꮬ', '⟹', '⊻', '∓', '\u0B97', '⢔', '\uF137', '\uF136', '\uF133', '\uF143', '孒', '子', '字', '测', '淾', '㌬', '㌸', '㌪', 'ר', 'ⱱ', 'ཨ', '\u1718', '㌄', '㑣', '\u0010', 'Պ', '\u05EC', 'Ɫ', 'ཡ', '\u171D', '㍨', '㑳', '\u0015', 'Ր', '\u05FF', 'Ⱡ', 'ཪ', '\u1718', '沈', '沛', '沏', '僓', '䢸', '沃', '毟', '徹', '嫍', '婐', '珒', '僔', '䢳', '沓', '殉', '徼', '嫲', '婆', '珒', '僄', '䢳', '沗', '덣', '덢', '덫', '耜', '珣', '珲', '珪', '侹', '埓', '珺', '璹', '䃝', '䖑', '䔏', '沮', '侨', '埘', '珸', '璪', '䃖', '䖖', '䔧', '油', '供', '捩', '挬', '捣', '弯', '䝓', '捤', '搸', '倗', '唉', '喭', '簢', '弯', '䝙', '捥', '搷', '偟', '唟', '喺', '簑', '弥', '䝙', '捥', '搳', '偑', '唩', '嗧', '簦', '弨', '䝚', '捹', '搽', '偺', '啕', '喻', '簵', '弤', '䝏', '捤', '搓', '倖', '챝', '챃', '챖', '팛', '\uF01A', '\uE87B', '챉', '쭈', 'ｾ', '飼', '犯', '팛', '\uF010', '\uE87A', '챆', '쬀', 'ｨ', '屮', '窱', '팑', '\uF010', '\uE87A', '챂', '쬎', '～', '視', '滛', '판', '\uF007', '\uE869', '챋', '쬵', 'Ｂ', '덪', '덮', '덦', '輧', '靊', '덦', '됥', '끁', '끀', '끌', '茫', 'ᥥ', 'ᥠ', 'ᥫ', '⩁', '⼄', '⾥', 'ع', '┾', '땕', '땒', '땚', '땏', '눋', '虮', '茥', '莑', 'ꨕ', '褞', '距', '跄', '跍', '묘', '銛', '놀', 'ꧧ', '跑', '誁', '뻦', '뮭', '묝', '銷', '뇕', 'ꧭ', '跋', '誒', '뺭', '뮠', '묕', '鋕', '높', 'ꧦ', '跊', '誈', '뻣', '뮻', '묮'
				};
				private static readonly string[] cache = new string[17];

				[System.Security.SecuritySafeCritical]
				internal static void o <T0> (T0 format, StringAlignment alignment, int seed, int salt) where T0 : class
				{
					((StringFormat)(object)format).LineAlignment = alignment;
				}

				[System.Security.SecuritySafeCritical]
				internal static int BuildCreateParams <T0> (T0 parameters, int seed, int salt) where T0 : CreateParams
				{
					int style = default(int);
					style = parameters.ExStyle;
					return style;
				}

				internal static string LookupString (int code, int seed, global::System.Type owner)
				{
					// The code, the seed and a fixed value together select the offset; the two
					// chars there produce the cache slot, so each slot is built once and later
					// calls return the cached string.
					int offset = seed ^ 487150363 ^ code;
					int slot = data [offset + 2] ^ data [offset];
					string cached = cache [slot];
					if (cached != null) {
						return cached;
					}

					var builder = new StringBuilder ();
					char mask = data [offset];
					int header = data [offset + 1] ^ mask;
					int position = offset + 3;
					// The length is packed into the header: the low 5 bits plus the bits from 6 up
					// shifted down by one. Bit 5 means one more char extends the length by 15
					// bits.
					int length = header & 31 | (header & 65472) >> 1;
					if ((header & 32) != 0) {
						length = length << 15 | data [position++] ^ mask;
					}
					int keyLength = key.Length;
					for (int index = 1; index <= length; index++) {
						// Characters are read from the end of the encoded run backwards, so the
						// output is the reverse of the stored order.
						int encoded = mask ^ data [position + length - index];
						builder.Append ((char)(encoded ^ key [(index + position + 17) % keyLength]));
					}

					string result = builder.ToString ();
					cache [slot] = result;
					return result;
				}

				[System.Security.SecuritySafeCritical]
				internal static int GetTextLength <T0> (T0 text, short seed, int salt) where T0 : class
				{
					return ((string)(object)text).Length;
				}

				[System.Security.SecuritySafeCritical]
				internal static Icon ExtractIcon <T0> (T0 path, char seed, short salt) where T0 : class
				{
					return Icon.ExtractAssociatedIcon ((string)(object)path);
				}

				[System.Security.SecuritySafeCritical]
				internal static void SetControlBox <T0> (T0 form, bool value, char seed, short salt) where T0 : Form
				{
					form.ControlBox = value;
				}
			}
		}
	}
}
