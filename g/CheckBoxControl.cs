using System;
using System.Windows.Forms;
using y;

namespace g
{
    /// <summary>
    /// A check box. ad sets its text, am() tells whether it is checked; ah and SetOnClick take
    /// click listeners, aq a listener of check changes (bt); ag() is its id, SetState sets it.
    /// </summary>
    public class CheckBoxControl : CheckBox
    {
        public class bt
        {
            public readonly EventHandler Callback;

            public bt(EventHandler callback)
            {
                Callback = callback;
            }
        }

        public readonly Context Context;

        public CheckBoxControl(Context context)
        {
            Context = context;
            AutoSize = true;
        }

        public Flag am()
        {
            return Checked;
        }

        public int ag()
        {
            return ControlIds.Get(this);
        }


        public void ah(CommandGroup.Handler handler)
        {
            Click += handler.Callback;
        }

        public void SetOnClick(CommandGroup.Handler handler)
        {
            ah(handler);
        }

        public void aq(bt listener)
        {
            CheckedChanged += listener.Callback;
        }

        /// <summary>
        /// Gives the box its id.
        /// </summary>
        public void SetState(int id)
        {
            ControlIds.Set(this, id);
        }

        /// <summary>
        /// Sets the box's text.
        /// </summary>
        public void ad(TextValue text)
        {
            Text = (string)text;
        }
    }
}
