using HostContext = y.Context;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using y;

namespace App.Controls
{
public class MenuItemUtilities: AppMenuItem
{

public static void RecordEvent(object value, int code) {

}

/// <summary>
/// Keeps the host for this item's own use as well as passing it to the base constructor.
/// </summary>
public MenuItemUtilities(HostContext host): base(host) {
MenuHost = host;
}

[System.Security.SecuritySafeCritical]
internal static void a<TControl, THandler>(TControl control, THandler handler, int l, int p) where TControl : Control where THandler : class
{
control.MouseWheel += (MouseEventHandler)(object)handler;
}

/// <summary>
/// lockTaken reports whether the lock was acquired, so the caller can decide whether to release it
/// in a finally block.
/// </summary>
[System.Security.SecuritySafeCritical]
internal static void EnterLocked<TLock>(TLock target, ref bool lockTaken, short p, short q)
{
Monitor.Enter((object)target, ref lockTaken);
}

[System.Security.SecuritySafeCritical]
internal static Caption ResolveValue<TCaption>(TCaption value, int l, char p) where TCaption : Caption
{
return (Caption)(object)value.Duplicate();
}

[System.Security.SecuritySafeCritical]
internal static void ApplyBorderStyle<TBox>(TBox box, BorderStyle style, char p, char q) where TBox : TextBoxBase
{
box.BorderStyle = style;
}

/// <summary>
/// The reader is created over the text reader that is passed in; that reader is not disposed here.
/// </summary>
[System.Security.SecuritySafeCritical]
internal static XmlReader CreateXmlReader<TReader>(TReader reader, int l, short p) where TReader : TextReader
{
return XmlReader.Create((TextReader)reader);
}

[System.Security.SecuritySafeCritical]
internal static bool IsControlFocused<TControl>(TControl control, char l, short p) where TControl : Control
{
return control.Focused;
}

internal sealed class ValueHolder
{
internal object Value;

internal ValueHolder()
{
}
}
}
}
