/*
 * Hosts WinForms controls: the constructor creates a scope state and fills Title from a
 * string-table entry, and the static constructor runs resolver setup once before the type is first
 * used. Bind links the scope back to this host. The static helpers each set one control property
 * or pass their arguments on to one call on another object. EvaluateCondition picks a flag test
 * from the XOR of its two keys.
 */
namespace Utilities
{
    using System.Drawing;
    using System.Security;
    using System.Windows.Forms;
    using g;
    using y;

    internal sealed partial class ControlHost : HostContext
    {
        /// <summary>
        /// Keys XOR 73 ask whether the flag is false (the test before an &amp; chain), keys XOR 74
        /// whether it is true (the test before a | chain), as operators false and true of Flag do.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool EvaluateCondition(App.Data.Flag flag, int key1, int key2)
        {
            // Example: key1 70 and key2 15 give 70 ^ 15 = 73, so the result is the negated flag.
            switch (key1 ^ key2)
            {
                case 73:
                    return !(bool)flag;
                case 74:
                    return (bool)flag;
                // Any other XOR value gives false whatever the flag holds; equal keys, for
                // instance, XOR to 0.
                default:
                    return false;
            }
        }

        internal TextValue Title;
        internal static TextValue BaseStyle;
        internal static TextValue HoverStyle;
        internal static Record Theme;
        internal static TextValue FocusStyle;
        internal static Flag DefaultFlags;

        /// <summary>
        /// Created in the constructor, but its Parent is set only when Bind runs.
        /// </summary>
        private StringDecryptor.ScopeState scope;

        public override void Bind(Builder builder)
        {
            base.Bind(builder);
            // Runs after base.Bind, so code running before Bind sees no parent on the scope.
            scope.Parent = this;
        }

        public ControlHost()
        {
            scope = new StringDecryptor.ScopeState();
            Title = ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(0, typeof(GuardedResource), 968264030), 'Γ', 'Ϣ');
        }

        [SecuritySafeCritical]
        static ControlHost()
        {
            // The runtime runs this once, before any instance is created or static member is used.
            ResourceLoader4.InitializeResolver();
        }

        [SecuritySafeCritical]
        internal static string ToStringValue<TContext>(TContext context, int key1, short key2) where TContext : Context2
        {
            // Casting through object throws InvalidCastException if s() returns a non-string, and
            // passes null through.
            return (string)(object)context.s();
        }

        [SecuritySafeCritical]
        internal static void AttachControl<TControl, TComponent>(TComponent component, TControl control, char key1, int key2)
            where TControl : Control
            where TComponent : Component2
        {
            ((Component2)component).qw((Control)control);
        }

        [SecuritySafeCritical]
        internal static void SetSelectedTab<TPage, TTabs>(TTabs tabs, TPage page, char key1, char key2)
            where TPage : TabPage
            where TTabs : TabControl
        {
            tabs.SelectedTab = (TabPage)page;
        }

        [SecuritySafeCritical]
        internal static void SetAnchor<TControl>(TControl control, AnchorStyles anchor, char key1, char key2) where TControl : Control
        {
            // Anchor sets which parent edges the control keeps its distance to when the parent
            // resizes.
            control.Anchor = anchor;
        }

        [SecuritySafeCritical]
        internal static void SetLocation<TControl>(TControl control, Point location, char key1, char key2) where TControl : Control
        {
            // Location is measured in the parent's client coordinates.
            control.Location = location;
        }

        /// <summary>
        /// On a TabControl, Padding is a Point giving the horizontal and vertical space around each
        /// tab's text.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetPadding<TTabs>(TTabs tabs, Point padding, short key1, int key2) where TTabs : TabControl
        {
            ((TabControl)tabs).Padding = padding;
        }

        [SecuritySafeCritical]
        internal static IWritable CreateDefaultNode(int key1, short key2)
        {
            return (IWritable)IWritable.h();
        }

        [SecuritySafeCritical]
        internal static object ResolveObject(int id, char key1, short key2)
        {
            return Result.u(id);
        }

        [SecuritySafeCritical]
        internal static void PushItem<TItem, TCanvas>(TCanvas canvas, TItem item, int key1, char key2) where TCanvas : Canvas
        {
            canvas.p((object)item);
        }

        /// <summary>
        /// The four ints reach s unchanged and in the same order.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ExecuteWithArgs<TTarget>(TTarget target, int first, int second, int third, int fourth, int key1, char key2) where TTarget : IRouteTarget
        {
            target.s(first, second, third, fourth);
        }
    }
}
