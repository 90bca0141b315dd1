using System;
using App.Controls;
using y;

namespace g
{
    /// <summary>
    /// The source of a screen's list (App.Controls' ListItemSource under the download manager's
    /// names): x is its rows, h the list it fills, n the types of its columns, b the icon
    /// size; yx hides columns by name, td fills the list again.
    /// </summary>
    public class HostBase : ListItemSource
    {
        public HostBase(Context context, TrackedList<Record> rows, int layout, TextValue[] names, int[] views) : base(context, rows, layout, names, views)
        {
        }

        public TrackedList<Record> x
        {
            get { return Items; }
            set { Items = value; }
        }

        public IUpdatable h
        {
            get { return TargetListView as IUpdatable; }
        }

        public Type[] n
        {
            get { return ColumnTypes; }
            set { ColumnTypes = value; }
        }

        public int b
        {
            get { return IconSize; }
            set { IconSize = value; }
        }

        public void yx(DictionaryStore<string, string> hidden)
        {
            FilterColumns(hidden);
        }

        /// <summary>
        /// The rows changed: on its thread the list drops the rows whose record left and is
        /// filled again (ResetLayout).
        /// </summary>
        public void td()
        {
            if (TargetListView == null)
            {
                return;
            }
            if (TargetListView.InvokeRequired)
            {
                TargetListView.BeginInvoke(new Action(ResetLayout));
                return;
            }
            ResetLayout();
        }
    }
}
