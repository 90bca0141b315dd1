using HostContext = y.Context;
using System;
using System.Drawing;
using System.Windows.Forms;
using y;

namespace App.Controls
{

public partial class AppMenuItem: ToolStripMenuItem
{
public AppMenuItem(string text) {
frame = new StoreException.Frame();

Properties = new ControlHelpers2.FormCloser();
Text = text;
}
public AppMenuItem(HostContext host) {
frame = new StoreException.Frame();
frame.Info = host;
Properties = new ControlHelpers2.FormCloser();
}
public ControlHelpers2.FormCloser GetProperties() 
{
return Properties;
}

public ControlHelpers2.FormCloser Properties;

public void SetItemState(int state) 
{
AppMenuItem item=this;
int value=state;
item.frame.Level = value;

}

public int GetItemState() 
{
return frame.Level;
}

public int Position;

public int Depth;

internal EventArgs ClickArgs;

private StoreException.Frame frame;

/// <summary>
/// Scales the image to 64x64. A non-nested item takes it directly, above its text; a nested item
/// also copies it onto its header, if it has one.
/// </summary>
public void ApplyImageLayout(int index) 
{
object image = du.r(FormHelpers.ResolveContext<HostContext>(frame.Info, 974, 961), index);

// Throws if the resolved object is not a BitmapWrapper, because the as-cast yields null.
image = (BitmapWrapper)new Bitmap((Image)(image as BitmapWrapper).Bitmap, new Size(64, 64));

if (!IsExpanded)
{
ImageAlign = ContentAlignment.TopCenter;

ImageScaling = ToolStripItemImageScaling.None;

TextImageRelation = TextImageRelation.ImageAboveText;

Image = (Bitmap)(image as BitmapWrapper);
return;
}

Image = (Bitmap)(BitmapWrapper)image;

if (Parent != null)
{
Parent.ImageAlign = ContentAlignment.TopCenter;

Parent.ImageScaling = ToolStripItemImageScaling.None;

Parent.TextImageRelation = TextImageRelation.ImageAboveText;

Parent.Image = (Bitmap)(BitmapWrapper)image;
}
}

internal bool IsSubmenu;

private void OnDrawItem(object sender, DrawItemEventArgs args) 
{

}

public static readonly Caption DefaultTag;

public static int FirstState;

public static int SecondState;

/// <summary>
/// Hides the base Parent; it holds the header built by the strip, not the owner in the tool strip.
/// </summary>
internal new AppMenuItem Parent;
public static void SetItemSpacing(AppMenuItem item, int spacing) 
{

}

public static void ApplyStyle(AppMenuItem item, HostedControl control) 
{

}

internal bool IsExpanded;

internal HostContext MenuHost;

/// <summary>
/// State values 0 and 1 are set when the class is first used.
/// </summary>
static AppMenuItem()
{

DefaultTag = LookupAttribute.ConvertFromString<string>(SelectorComboBox.LoadResourceString(null, 316318315, 2), 763, 676);

FirstState = 0;

SecondState = 1;

}
}
}
