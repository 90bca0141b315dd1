/*
 * Shows grouped settings entries in a window: a column of buttons, one per group key, beside a
 * panel that lists the chosen group's entries with a description, a name and an editing control
 * picked by each entry's origin. Groups is the shared state; SetGroups and Refresh change it while
 * holding a monitor on lockHolder.Value, and the methods that read it take no lock. OnIndexChanged
 * builds the frame and the first group's panel, and the group buttons rebuild the panel through
 * AddGroupPanel. Edits in combo boxes or toggles go through OnSelectionChanged into a settings
 * snapshot, which is saved before the HandleSelection hook runs.
 */
using App.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using y;

namespace App.Controls
{
	public class ItemBrowserForm : MainForm2
	{
		/// <summary>
		/// Maps each group key to its entries. SetGroups swaps in a new store, while Refresh
		/// empties and refills the store already held here.
		/// </summary>
		public DictionaryStore<string,List<MenuEntry>> Groups;

		/// <summary>
		/// Maps each caption to its entry, for the group on screen only. AddGroupPanel rebuilds it
		/// on every group switch, so OnSelectionChanged can only resolve captions from that group.
		/// </summary>
		private DictionaryStore<string,MenuEntry> entriesByCaption;

		private TextBoxHost textHost;

		/// <summary>
		/// Hosts the current group's panel. AddGroupPanel clears it and refills it on each switch.
		/// </summary>
		public ExtendedTableLayout Layout;

		/// <summary>
		/// Holds the group button column (Bridge) in one cell and Layout in the other.
		/// </summary>
		private ExtendedTableLayout outerLayout;

		/// <summary>
		/// Holds the object that SetGroups and Refresh lock on.
		/// </summary>
		private MenuItemUtilities.ValueHolder lockHolder;

		public ItemBrowserForm (CommandInfo x) : base (x)
		{
			// The lock object has to be in place before SetGroups or Refresh runs, because both
			// read lockHolder.Value as their monitor.
			lockHolder = new MenuItemUtilities.ValueHolder ();
			this.Groups = new DictionaryStore<string, List<MenuEntry>> ();
			object syncRoot = new object ();
			lockHolder.Value = syncRoot;
			RefreshIndex (0);
		}

		public override void SetShowOnStart (bool x)
		{
			// The argument is ignored, so ShowOnStart always ends up false.
			this.ShowOnStart = false;
		}

		public virtual void SetGroups (DictionaryStore<string,List<MenuEntry>> x)
		{
			object syncRoot = lockHolder.Value;
			bool lockTaken = false;
			try {
				MenuItemUtilities.EnterLocked<object>(syncRoot, ref lockTaken, 522, 524);
				this.Groups = x;
			} finally {
				// The monitor is released only if lockTaken was set, because Monitor.Exit throws
				// on a monitor the thread does not hold.
				if (lockTaken)
				{
					Monitor.Exit(syncRoot);
				}
			}
		}

		public virtual void Refresh (int x, Caption aa, Caption ab)
		{
			object syncRoot = lockHolder.Value;
			bool lockTaken = false;
			try {
				MenuItemUtilities.EnterLocked<object>(syncRoot, ref lockTaken, 949, 947);
				// The existing store is emptied and refilled rather than replaced, so a store
				// handed in earlier through SetGroups is cleared here too.
				this.Groups.ClearAll();
				this.Groups.CopyFrom(EntryLoader.ParseEntries(x, aa, ab));
			} finally {
				if (lockTaken)
				{
					Monitor.Exit(syncRoot);
				}
			}
		}

		/// <summary>
		/// Searches every group in enumeration order and returns the first entry whose caption
		/// matches; it returns null when nothing matches or Groups is empty.
		/// </summary>
		public virtual MenuEntry FindItem (string x)
		{
			foreach (KeyValuePair<string, List<MenuEntry>> group in Groups.AsEnumerable())
			{
				foreach (MenuEntry entry in group.Value)
				{
					if (TextMatchRule.MatchStrings<string, string>(entry.Caption, x, 830, 886))
					{
						return entry;
					}
				}
			}
			return null;
		}

		public void ResetItems ()
		{
			foreach (KeyValuePair<string, List<MenuEntry>> group in Groups.AsEnumerable())
			{
				foreach (MenuEntry entry in group.Value)
				{
					entry.SyncSelection();
				}
			}
		}

		public virtual void OnSelectionChanged (object x, EventArgs aa)
		{
			string key = null;
			SettingsStore settings = EntryLoader.GetInstance(this) as SettingsStore;
			SettingsStore.SettingsSnapshot snapshot = settings.CreateSnapshot() as SettingsStore.SettingsSnapshot;
			// A combo box's tag holds the entry caption. The displayed text is mapped to the
			// stored value by position, so Values and ParsedItems must be in the same order. For
			// example, with Values ["Low","High"] and ParsedItems ["0","1"], picking "Low" gives
			// index 0 and saves "0".
			if (x is SelectorComboBox)
			{
				SelectorComboBox comboBox = (SelectorComboBox)x;
				string selected = (string)WidgetHelpers.GetSelectedItem<ComboBox>(comboBox, 237, 251);
				key = (string)comboBox.GetTag();
				int index = entriesByCaption.Get(key).Values.IndexOf(selected);
				object value = entriesByCaption.Get(key).ParsedItems[index];
				snapshot.SetString(LookupAttribute.ConvertFromString<string>(key, 736, 703), LookupAttribute.ConvertFromString<string>((string)value, 424, 503));
				snapshot.Save();
			}
			else if (x is ToggleBox)
			{
				ToggleBox toggleBox = (ToggleBox)x;
				bool isChecked = toggleBox.IsChecked();
				key = (string)toggleBox.GetValue();
				snapshot.SetBool(LookupAttribute.ConvertFromString<string>(key, 966, 921), (BoolResult)isChecked);
				snapshot.Save();
			}
			// The hook is called even when the sender is neither control type; in that case key is
			// still null.
			HandleSelection(settings, (Caption)key);
		}

		/// <summary>
		/// Does nothing here. A subclass can override it to react after a change has been saved.
		/// </summary>
		public virtual void HandleSelection (SettingsStore x, Caption aa)
		{
		}

		public override void OnIndexChanged (int x)
		{
			ModelProvider.g<Form, EventHandler>(Window, new EventHandler(OnWindowEvent), 'U', 16);
			ThemedRadioButton.ShowDeferred<Control>(Window, 'ǭ', 'Ǥ');
			entriesByCaption = new DictionaryStore<string,MenuEntry>();
			EntryLoader.GetInstance(this);
			textHost = new TextBoxHost (this);
			this.outerLayout = new ExtendedTableLayout (1, 2, false);
			// The button column is sized from the group count at this moment, so groups set after
			// this call get no button until the frame is rebuilt.
			base.Bridge = new ExtendedTableLayout (this.Groups.Keys.Count, 1, false);
			this.Layout = new ExtendedTableLayout (1, 1, false);
			this.outerLayout.AddControl (base.Bridge, 0, 0);
			this.outerLayout.AddControl (this.Layout, 1, 0);
			textHost.ApplyStyle (this.outerLayout);
			ThemedRadioButton.ShowDeferred<Control>(base.Bridge, 'Ū', 'ţ');
			int index = 0;
			foreach (KeyValuePair<string, List<MenuEntry>> group in Groups.AsEnumerable())
			{
				ActionButton button = new ActionButton (this);
				button.SetCaption(group.Key);
				button.SetFontSize(10);
				ControlHostBase.TagControl<Control, object>(button, group.Key, 981, 1011);
				StoreException.AttachClick<EventHandler, Control>(button, new EventHandler(OnGroupButtonClick), 348, 284);
				base.Bridge.AddControl (button, 0, index);
				// Only the first group's panel is built at startup; the others are built when
				// their buttons are clicked. With no groups, Layout stays empty.
				if (index == 0)
				{
					AddGroupPanel(group.Key);
				}
				index++;
			}
			ThemedRadioButton.ShowDeferred<Control>(base.Bridge, '͠', 'ͪ');
			Window.ResumeLayout();
			// Fixes the client area at 1024 by 600 pixels.
			Window.ClientSize = new Size(1024, 600);
			Panel.AddControlDefault (textHost);
		}

		/// <summary>
		/// Rebuilds Layout for group x. Each entry gets a row split 70/30, with the labels on the
		/// left and a control on the right. Entries whose origin is not Keyword, Unit or Extra get
		/// labels only.
		/// </summary>
		public virtual void AddGroupPanel (string x)
		{
			entriesByCaption = new DictionaryStore<string,MenuEntry>();
			ThemedRadioButton.ShowDeferred<Control>(Layout, 'Ŝ', 'ŕ');
			SettingsStore settings = EntryLoader.GetInstance(this) as SettingsStore;
			List<MenuEntry> list = Groups.Get(x);
			// Removes the previous group's controls before the new rows are added.
			ControlHelper2.GetControls<TableLayoutPanel>(Layout, '÷', 218).Clear();
			BrowserHost.Session.SetGridSize<TableLayoutPanel>(Layout, 0, 331, 'Ė');
			ExtendedTableLayout groupLayout = new ExtendedTableLayout (1, 1, false);
			Layout.AddControl (groupLayout, 0, 0);
			ExtendedTableLayout rowsLayout = new ExtendedTableLayout (list.Count, 1, false);
			groupLayout.AddControl (rowsLayout, 0, 1);
			int row = 0;
			foreach (MenuEntry entry in list)
			{
				entriesByCaption.AddItem(entry.Caption, entry);
				ExtendedTableLayout rowLayout = new ExtendedTableLayout (1, 2, false);
				ScrollTextBox.ControlExtensions.SetAnchor<Control>(rowLayout, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, 'ń', 321);
				rowLayout.AddColumnWidth (0, 70);
				rowLayout.AddColumnWidth (1, 30);
				rowsLayout.AddControl (rowLayout, 0, row);

				Label descriptionLabel = new Label ();
				ScrollTextBox.ControlExtensions.SetAnchor<Control>(descriptionLabel, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, 'Ϯ', 1003);
				ControlBinder.WriteText<string, Control>(descriptionLabel, entry.Description, 646, 704);
				ControlHelpers2.FormCloser.t<Font, Control>(descriptionLabel, new Font(FontAwareControl.GetDefaultFontFamily(833, 797), 10f), 130, 153);

				Label nameLabel = new Label ();
				ScrollTextBox.ControlExtensions.SetAnchor<Control>(nameLabel, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, 'Ȭ', 553);
				ControlBinder.WriteText<string, Control>(nameLabel, entry.Name, 978, 916);
				ThemedRadioButton.ConfigureControl<Control>(nameLabel, true, 'ϳ', 'ϯ');
				ControlHelpers2.FormCloser.t<Font, Control>(nameLabel, new Font(FontAwareControl.GetDefaultFontFamily(349, 257), 8f), 995, 1016);

				ExtendedTableLayout labelLayout = new ExtendedTableLayout (2, 1, false);
				ScrollTextBox.ControlExtensions.SetAnchor<Control>(labelLayout, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, '\u0378', 893);
				ThemedRadioButton.ConfigureControl<Control>(labelLayout, true, '\u0015', '\t');
				labelLayout.AddControl (descriptionLabel, 0, 0);
				labelLayout.AddControl (nameLabel, 0, 1);
				rowLayout.AddControl (labelLayout, 0, 0);

				if (entry.Origin == EntryLoader.ParseState.Keyword)
				{
					SelectorComboBox comboBox = new SelectorComboBox (this, entry.Values.ToArray());
					ThemedRadioButton.ConfigureControl<Control>(comboBox, true, '\t', '\u0014');
					comboBox.SetTag(entry.Caption);
					entry.BoundControl = comboBox;
					entry.StatusLabel = nameLabel;
					// The stored string is read under the entry caption, with entry.Location
					// passed as the fallback. Its position in ParsedItems selects the combo item;
					// a value missing from ParsedItems gives -1.
					string current = ListViewHost.ExtractString<Caption>(settings.ReadString(entry.Caption, LookupAttribute.ConvertFromString<string>(entry.Location, 463, 400)), 385, 'Ƌ');
					int selectedIndex = entry.ParsedItems.IndexOf(current);
					ControlLayout.SetSelectedIndex<ListControl>(comboBox, selectedIndex, 366, 342);
					entry.Options = rowLayout;
					ControlAccessors.r<EventHandler, ListControl>(comboBox, new EventHandler(OnSelectionChanged), 350, 261);
					MenuItemUtilities.a<Control, MouseEventHandler>(comboBox, new MouseEventHandler(OnMouseWheel), 'Ǥ', 434);
					ScrollTextBox.ControlExtensions.SetAnchor<Control>(comboBox, AnchorStyles.Top | AnchorStyles.Right, 'ǎ', 459);
					rowLayout.AddControl (comboBox, 1, 0);
				}
				else if (entry.Origin == EntryLoader.ParseState.Unit)
				{
					// The toggle's default comes from comparing Location with a resource string.
					// The stored bool under the caption is read with that default.
					bool defaultChecked = TextMatchRule.MatchStrings<string, string>(entry.Location, CustomListView.SubItemTag.ResourceLookup.LookupString(3, 487151172, typeof(HostedControl)), 59, 115);
					bool isChecked = ThemedRadioButton.ConvertFlag(settings.ReadBool(entry.Caption, CustomProgressBar.ResolveToken(defaultChecked, 323, 'œ')), 661, 737);
					ToggleBox toggleBox = new ToggleBox (this);
					MenuItemUtilities.a<Control, MouseEventHandler>(toggleBox, new MouseEventHandler(OnMouseWheel), 'ͳ', 805);
					toggleBox.SetChecked(isChecked);
					toggleBox.ApplyIndex(ScrollTextBox.GetHash<object>(toggleBox, 'Ɇ', 540));
					toggleBox.SetValue(entry.Caption);
					entry.BoundControl = toggleBox;
					entry.Options = rowLayout;
					ModelProvider.SetRightToLeft<Control>(toggleBox, RightToLeft.Yes, 279, 'Ĉ');
					entry.StatusLabel = nameLabel;
					toggleBox.Click += new EventHandler(OnSelectionChanged);
					toggleBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
					rowLayout.AddControl (toggleBox, 1, 0);
				}
				else if (entry.Origin == EntryLoader.ParseState.Extra)
				{
					ActionButton actionButton = new ActionButton (this);
					actionButton.SetCaption(CustomProgressBar.DecodeString(1728345227, 3, null));
					actionButton.ApplyMode(actionButton.GetHashCode());
					actionButton.SetState(entry.Caption);
					entry.BoundControl = actionButton;
					// Clicks go straight to the entry's ForwardEvent and not through
					// OnSelectionChanged, so nothing is saved here.
					actionButton.Click += new EventHandler(entry.ForwardEvent);
					actionButton.MouseWheel += new MouseEventHandler(OnMouseWheel);
					entry.Options = rowLayout;
					actionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
					entry.Metadata = actionButton;
					entry.StatusLabel = nameLabel;
					rowLayout.AddControl (actionButton, 1, 0);
				}
				row++;
			}
			Layout.ResumeLayout();
		}

		private void OnGroupButtonClick (object x, EventArgs aa)
		{
			ActionButton button = (ActionButton)x;
			// The group key is read back from the button's tag, which OnIndexChanged set to the
			// key.
			AddGroupPanel((string)ControlAccessors.ReadTag<Control>(button, 713, 'ʠ'));
		}

		public void ClearSelection ()
		{
		}

		private void OnWindowEvent (object x, EventArgs aa)
		{
		}

		/// <summary>
		/// Walks the children depth first, suspending and resuming redraw on each child whose type
		/// matches ExtendedTableLayout. Inner layouts are therefore resumed before their parent,
		/// and other child types are skipped.
		/// </summary>
		private void RedrawNestedLayouts (ExtendedTableLayout x)
		{
			IEnumerator enumerator = ToggleBox.ChangeHandler.GetItemEnumerator<ArrangedElementCollection>(ControlHelper2.GetControls<TableLayoutPanel>(x, 'ƽ', 400), 8, 23) as IEnumerator;
			try {
				while (enumerator.MoveNext())
				{
					object element = enumerator.Current;
					if (!ControlHelpers3.CallbackWrapper.AreTypesEqual<Type, Type>(ScrollTextBox.ControlExtensions.GetRuntimeType<object>(element, 835, 805), typeof(ExtendedTableLayout), 912, 974))
					{
						continue;
					}
					ExtendedTableLayout layout = (ExtendedTableLayout)element;
					layout.SuspendRedraw();
					RedrawNestedLayouts(layout);
					layout.ResumeRedraw();
				}
			} finally {
				// The enumerator is disposed even when the walk throws.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		private void OnMouseWheel (object x, MouseEventArgs aa)
		{
			// Expects the event args to be HandledMouseEventArgs, as the cast requires, and passes
			// true for them. It is the MouseWheel handler of the Extra action buttons and is also
			// handed to the combo box and toggle registration helpers.
			ImageHolder.SetHandled<HandledMouseEventArgs>((HandledMouseEventArgs)aa, true, 817, '͇');
		}

		[SecuritySafeCritical]
		internal static int CountRows<T0> (T0 x, char aa, char ab)
		where T0 : DataGridViewRowCollection
		{
			// Only the row count is used; the char arguments are not read.
			return x.Count;
		}

		[SecuritySafeCritical]
		internal static void ApplyProgressStyle<T0> (T0 x, ProgressBarStyle aa, int ab, char ad)
		where T0 : ProgressBar
		{
			// Only the style is applied; the last two arguments are not read.
			x.Style = aa;
		}

		[SecuritySafeCritical]
		internal static void LinkLayouts<T0, T1> (T0 x, T1 aa, int ab, int ad)
		where T0 : Caption
		where T1 : Caption
		{
			// The two int arguments are not read.
			LayoutUtil.s(x, aa);
		}

		[SecuritySafeCritical]
		internal static string ResolveName (int x, int aa, char ab)
		{
			// Only x is passed on; the other arguments are not read.
			return (string)ISessionInfo.v(x);
		}
	}
}
