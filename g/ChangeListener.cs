using System;

namespace g
{
    /// <summary>
    /// A listener of a control's value changes (a progress that moved).
    /// </summary>
    public class ChangeListener
    {
        public readonly EventHandler Callback;

        public ChangeListener(EventHandler callback)
        {
            Callback = callback;
        }
    }
}
