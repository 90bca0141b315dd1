using HostContext = y.Context;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using y;

namespace App.Controls
{

public class MenuEntry
{
public EntryLoader.ParseState Origin;

public string Caption;

public string Description;

public string Name;

public string Location;

public string Template;

public string Expression;

/// <summary>
/// Values are loaded at the end of construction because they read Template and Expression, which
/// must already be set.
/// </summary>
public MenuEntry(EntryLoader.ParseState origin, string caption, string description, string name, string location, string template, string expression, string key, string prefix) {
Origin = origin;
Caption = caption;
Description = description;
Name = name;
this.Location = location;
Template = template;
Expression = expression;
LoadValues(key, prefix);

}

public MenuEntry(HostContext host) {
Host = host;
}

public List<string> Values;

public List<string> ParsedItems;

public HostContext Host;

public bool IsDirty;

public object BoundControl;

public ExtendedTableLayout Options;

MenuBinding menuBinding;

public class MenuBinding
{
public MenuBinding(EventHandler handler) {
Handler = handler;
}
public EventHandler Handler;

[System.Security.SecuritySafeCritical]
internal static void BindMenuStrip<TForm, TStrip>(TForm form, TStrip strip, int q, short u) where TForm : Form where TStrip : MenuStrip
{
form.MainMenuStrip = (MenuStrip)strip;
}
}

/// <summary>
/// Does nothing when Template or Expression is null, leaving Values and ParsedItems null.
/// </summary>
void LoadValues(string key, string prefix) 
{
if (Template == null || Expression == null)
{
return;
}

Values = ISessionInfo.m.y(Utilities.ReplaceText<string, string, string>(Template, SelectorComboBox.LoadResourceString(null, 316318310, 5), ModelProvider.JoinStrings<string, string>(prefix, CustomListView.SubItemTag.ResourceLookup.LookupString(1, 487151225, typeof(ListItemSource)), 918, '\u03F3'), 510, 480));

// Each value that matches is replaced in place, so the list keeps its length and order.
for (int q = 0; q < Values.Count; q++)
{
if (TextMatchRule.MatchStrings<string, string>(Values[q], ThemedRadioButton.DecodeString(null, 1532482693, 6), 705, 648))
{
Values[q] = ListViewHost.ExtractString<Caption>(du.bw.a<string, ISessionInfo, Caption>(du.b<HostContext>(new MainForm2(), 783, 832), Values[q], LookupAttribute.ConvertFromString<string>(key, 447, 480), 203, 242), 23, '\u001D');
}
}

ParsedItems = ISessionInfo.m.y(Expression.Replace(SelectorComboBox.LoadResourceString(null, 316318311, 4), prefix + CustomListView.SubItemTag.ResourceLookup.LookupString(7, 487151231, typeof(BrowserHost.ActionHolder))));
}

/// <summary>
/// Runs only for entries whose origin is the default parse state. BoundControl must be a
/// SelectorComboBox, and ParsedItems must already be loaded.
/// </summary>
public void SyncSelection() 
{
if (Origin != default(EntryLoader.ParseState))
{
return;
}

SelectorComboBox box = (SelectorComboBox)BoundControl;

object text = ListViewHost.ExtractString<Caption>(EntryLoader.GetInstance(Host).ReadString(Caption, LookupAttribute.ConvertFromString<string>(this.Location, 580, 539)), 67, 'I');

// Comparison is by string content, so a value that is null or not a string never matches.
int index = ParsedItems.IndexOf(text as string);

// When nothing matches, the current selection is left unchanged.
if (index >= 0)
{
box.SelectedIndex = index;
}
}

public void SetHandler(MenuBinding binding) 
{
menuBinding = binding;

}

/// <summary>
/// Throws if SetHandler has not been called first.
/// </summary>
internal void ForwardEvent(object sender, EventArgs args) 
{
menuBinding.Handler(sender, args);

}

public void SetName(string name) 
{
Name = name;

// The label is optional; when it is absent, only the name is stored.
if (StatusLabel != null)
{
StatusLabel.Text = name;
}
}

[System.Security.SecuritySafeCritical]
internal static byte[] ToByteArray<TStream>(TStream stream, int o, char q) where TStream : MemoryStream
{
return stream.ToArray();
}

[System.Security.SecuritySafeCritical]
internal static int GetHeight(ref Size size, int o, short q)
{
return size.Height;
}

[System.Security.SecuritySafeCritical]
internal static void SelectRange<TBox>(TBox box, int start, int length, char r, int u) where TBox : TextBoxBase
{
((TextBoxBase)box).Select(start, length);
}

[System.Security.SecuritySafeCritical]
internal static void d<TSettings>(TSettings settings, bool value, int o, int q) where TSettings : class
{
((System.Xml.XmlWriterSettings)(object)settings).Indent = value;
}

[System.Security.SecuritySafeCritical]
internal static FontFamily t<TFont>(TFont font, int o, int q) where TFont : class
{
return ((Font)(object)font).FontFamily;
}

public Label StatusLabel;

public ActionButton Metadata;
}
}
