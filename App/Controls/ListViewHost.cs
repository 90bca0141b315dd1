/*
 * Sets up and fills a CustomListView. ScheduleImageSetup passes SetupImages to
 * LayoutHelpers.RunAction. SetupImages empties the view, installs small and large image lists
 * sized from IconSize, then calls the OnPrepare, Populate and Finish hooks in that order; the base
 * versions are empty, for subclasses to fill in. Check changes go to ApplyCheckState, and
 * FilterColumns hides columns by name.
 */
using App.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using y;

namespace App.Controls
{
	public class ListViewHost
	{
		public Type[] ColumnTypes;
		
		/// <summary>ImageList dimension</summary>
		public int IconSize;
		
		public CustomListView TargetListView;
		
		public TrackedList<ListItem> Items;

		protected virtual void OnPrepare()
		{
			
		}
		
		public virtual void ResetLayout()
		{
			
		}
		
		public virtual void Finish()
		{
		}

		/// <summary>
		/// Fills the list again from the items.
		/// </summary>
		public void a()
		{
			this.Populate();
		}

		protected virtual void Populate()
		{
			
		}
		
		public virtual void ApplyCheckState(int index, BoolResult val) {}
		
		public void OnItemCheck (
			object sender, ItemCheckEventArgs e
		)
		{
			// NewValue is the state after the change: Checked gives true, while Unchecked and
			// Indeterminate both give false.
			ApplyCheckState(e.Index, (BoolResult)(e.NewValue == CheckState.Checked));
		}
		
		public void ScheduleImageSetup() {

			LayoutHelpers.RunAction(new Action(SetupImages), '˅', 'ʁ');
			
		}
		
		public void FilterColumns (DictionaryStore<string, string> filter) {

			// A column is hidden by setting its width to 0, not by removing it; an empty filter
			// leaves every column as it is.
			foreach (ColumnHeader column in this.TargetListView.Columns)
				if (filter.ContainsKey(column.Text))
					column.Width = 0;
		}
		
		private void SetupImages()
		{
			CustomListView view = this.TargetListView;
			
			// Both rows and columns are cleared so that the hooks rebuild the view from empty.
			view.Items.Clear();
			view.Columns.Clear();
			
			ImageList lst = new ImageList();
			lst.ImageSize = new Size(this.IconSize, this.IconSize);
			this.TargetListView.SmallImageList = lst;
			
			ImageList large = new ImageList();
			// The large icons are twice the small size: an IconSize of 16 gives 16x16 small and
			// 32x32 large images.
			large.ImageSize = new Size(this.IconSize * 2, this.IconSize * 2);
			this.TargetListView.LargeImageList = large;
			
			// The image lists are assigned before the hooks run, so Populate can already use them.
			this.OnPrepare();
			
			this.Populate();
			
			this.Finish();
		}
		
		[System.Security.SecuritySafeCritical]
		internal static string ExtractString<T>(T caption, int unused, char unusedChar) where T : Caption
		{
			return (string)(Caption)caption;
		}
		
		[System.Security.SecuritySafeCritical]
		internal static Image LoadImage<T>(T path, bool useEmbeddedColorManagement, int unused, char unusedChar) where T : class
		{
			// The path must be a string at runtime; Image.FromFile throws if the file is missing
			// or is not a valid image.
			return Image.FromFile((string)(object)path, useEmbeddedColorManagement);
		}
		
		[StructLayout(LayoutKind.Auto)]
		internal struct ItemBuffer
		{
			internal List<HostedControl> Entries;
			internal int Capacity;
		}
	}
}
