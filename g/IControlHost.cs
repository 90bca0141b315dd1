using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A container that places each control by rules relative to itself and to other
    /// controls (by their ids): below another (Below, i), on another's line (AlignBaseline, u),
    /// at its left or right edge (AlignParentLeft, m; AlignParentRight, a) or centred
    /// (CenterHorizontal). A control's size is MatchParent (the container's width) or
    /// WrapContent (its own). an adds a control with its rules (ps or LayoutSpec), au sets the
    /// padding.
    /// </summary>
    public class IControlHost : Panel
    {
        public static int Below = 3;
        public static int AlignBaseline = 4;
        public static int AlignParentLeft = 9;
        public static int AlignParentRight = 11;
        public static int CenterHorizontal = 14;
        public static int i = Below;
        public static int u = AlignBaseline;
        public static int m = AlignParentLeft;
        public static int a = AlignParentRight;

        /// <summary>
        /// The size and rules of a control in the container.
        /// </summary>
        public class LayoutSpec
        {
            public static int MatchParent = -1;
            public static int WrapContent = -2;

            public readonly int Width;
            public readonly int Height;
            internal readonly Dictionary<int, int> Rules = new Dictionary<int, int>();

            public LayoutSpec(int width, int height)
            {
                Width = width;
                Height = height;
            }

            /// <summary>
            /// A rule about the container (AlignParentLeft, CenterHorizontal, ...).
            /// </summary>
            public void AddRule(int rule)
            {
                Rules[rule] = -1;
            }

            /// <summary>
            /// A rule about another control, by its id (Below, AlignBaseline).
            /// </summary>
            public void AddRelativeRule(int rule, int anchor)
            {
                Rules[rule] = anchor;
            }
        }

        /// <summary>
        /// The same rules under other names: ij adds a rule about the container, e one about
        /// another control; s (wrap) and p, b (match) are the sizes.
        /// </summary>
        public class ps : LayoutSpec
        {
            public static int s = WrapContent;
            public static int p = MatchParent;
            public static int b = MatchParent;

            public ps(int width, int height) : base(width, height)
            {
            }

            public void ij(int rule)
            {
                AddRule(rule);
            }

            public void e(int rule, int anchor)
            {
                AddRelativeRule(rule, anchor);
            }
        }

        public readonly Context Context;
        private readonly Dictionary<Control, LayoutSpec> specs = new Dictionary<Control, LayoutSpec>();
        private int gravity;

        public IControlHost(Context context)
        {
            Context = context;
            AutoSize = true;
        }

        public void an(Control control, LayoutSpec spec)
        {
            specs[control] = spec;
            Controls.Add(control);
            PerformLayout();
        }

        public void Attach(Control control, LayoutSpec spec)
        {
            an(control, spec);
        }

        /// <summary>
        /// Adds a control at its own size, at the top left.
        /// </summary>
        public void Attach(Control control)
        {
            an(control, new LayoutSpec(LayoutSpec.WrapContent, LayoutSpec.WrapContent));
        }

        /// <summary>
        /// Where controls without a rule of their own go across: lt.j centres them.
        /// </summary>
        public void SetGravity(int value)
        {
            gravity = value;
            PerformLayout();
        }

        public void au(int left, int top, int right, int bottom)
        {
            Padding = new Padding(left, top, right, bottom);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Place(Math.Max(Width, 200));
            int width = Padding.Horizontal;
            int height = Padding.Vertical;
            foreach (Control control in Controls)
            {
                width = Math.Max(width, control.Right + Padding.Right);
                height = Math.Max(height, control.Bottom + Padding.Bottom);
            }
            return new Size(width, height);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            Place(ClientSize.Width);
        }

        /// <summary>
        /// Places the controls in the order they were added, so a rule's anchor is placed
        /// before the control that refers to it.
        /// </summary>
        private void Place(int width)
        {
            int inner = Math.Max(0, width - Padding.Horizontal);
            foreach (Control control in Controls)
            {
                LayoutSpec spec;
                if (!specs.TryGetValue(control, out spec))
                {
                    spec = new LayoutSpec(LayoutSpec.WrapContent, LayoutSpec.WrapContent);
                }
                Size preferred = control.GetPreferredSize(new Size(inner, 0));
                int w = spec.Width == LayoutSpec.MatchParent ? inner : Math.Min(inner, preferred.Width);
                int h = spec.Height == LayoutSpec.MatchParent ? Math.Max(preferred.Height, ClientSize.Height - Padding.Vertical) : preferred.Height;
                int x = Padding.Left;
                int y = Padding.Top;
                int anchor;
                Control other;
                if (spec.Rules.TryGetValue(Below, out anchor) && (other = Find(anchor)) != null)
                {
                    y = other.Bottom;
                }
                if (spec.Rules.TryGetValue(AlignBaseline, out anchor) && (other = Find(anchor)) != null)
                {
                    y = other.Top + (other.Height - h) / 2;
                }
                if (spec.Rules.ContainsKey(AlignParentRight))
                {
                    x = Padding.Left + inner - w;
                }
                if (spec.Rules.ContainsKey(CenterHorizontal) || (gravity == lt.j && !spec.Rules.ContainsKey(AlignParentLeft) && !spec.Rules.ContainsKey(AlignParentRight)))
                {
                    x = Padding.Left + (inner - w) / 2;
                }
                control.Bounds = new Rectangle(x, y, w, h);
            }
        }

        private Control Find(int id)
        {
            foreach (Control control in Controls)
            {
                if (ControlIds.Peek(control) == id)
                {
                    return control;
                }
            }
            return null;
        }
    }
}
