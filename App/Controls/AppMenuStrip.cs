using App.Data;
using HostContext = y.Context;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using y;

namespace App.Controls
{

public class AppMenuStrip: MenuStrip 
{
public HostContext Host;

public AppMenuItem GetItem(int index) 
{
return items[index];
}


public int GetItemCount() 
{
return items.Count;
}

public DictionaryStore<int, AppMenuItem> ItemsByKey = new DictionaryStore<int, AppMenuItem>();

public List<AppMenuItem> items = new List<AppMenuItem>();

public DictionaryStore<object, int> IndexByItem = new DictionaryStore<object, int>();

public DictionaryStore<int, AppMenuItem> ItemsByNumber = new DictionaryStore<int, AppMenuItem>();

public AppMenuStrip(HostContext host) {
Host = host;
}


/// <summary>
/// Creates an item for a bound entry. When number is positive and a header for it already exists,
/// the item is nested under that header; otherwise a depth-0 entry with a positive number gets a
/// new header that takes its text.
/// </summary>
public AppMenuItem CreateMenuItem(int number, int key, int depth, y.Binding binding) {
AppMenuItem h = new AppMenuItem(Host);

h.Text = ImageHolder.ResolveText<y.Binding>(binding, '\u031B', '\u035A');

h.SetItemState(key);

h.Position = number;

h.Depth = depth;

h.Click += new EventHandler(HandleItemClick);

ItemsByKey.Set(key, h);

// The header lookup comes first, so later entries with the same number join the existing header
// instead of creating a duplicate one.
if (number > 0 && ItemsByNumber.ContainsKey(number))
{
ItemsByNumber.Get(number).DropDownItems.Add(h);

h.IsExpanded = true;

return h;
}

// Only depth-0 entries start a header; other entries with no header yet are added straight to the
// top-level bar.
if (number > 0 && depth == 0)
{
AppMenuItem i = new AppMenuItem(Host);

i.Text = h.Text;

i.IsSubmenu = true;

i.DropDownItems.Add(h);

// Records the header so image layout can copy the item's image onto it.
h.Parent = i;

h.IsExpanded = true;

Items.Add(i);

// Registered by number only after the header is on the bar, so later entries with the same number
// find it.
ItemsByNumber.Set(number, i);

return h;
}

Items.Add(h);

return h;
}


/// <summary>
/// The main window is made visible on every click; the toggle is skipped only for items whose state
/// equals the initial marker.
/// </summary>
public virtual void HandleItemClick(object sender, EventArgs args) {
((MainForm2)(object)Host).GetWindow().Visible = true;

AppMenuItem c = (AppMenuItem)sender;

if (c.GetItemState() != StartupState.InitialMarker)
{
((MainForm2)(object)Host).GetContextToggle(c);
}
}

/// <summary>
/// The two lookups are cleared along with the bar, so entries loaded afterwards start new headers
/// rather than attaching to removed ones.
/// </summary>
public void ClearItems() 
{
Items.Clear();

ItemsByKey.ClearAll();

ItemsByNumber.ClearAll();
}

[System.Security.SecuritySafeCritical]
internal static byte[] EncodeBytes<TEncoding, TText>(TEncoding encoding, TText text, int c, char d) where TEncoding : Encoding where TText : class
{
return encoding.GetBytes((string)(object)text);
}

[System.Security.SecuritySafeCritical]
internal static int GetRectangleLeft(ref Rectangle rectangle, char b, int c)
{
return rectangle.Left;
}
}
}
