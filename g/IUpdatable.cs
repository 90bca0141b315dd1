using App.Controls;
using y;

namespace g
{
    /// <summary>
    /// The list of a screen, App.Controls' CustomListView under the names the download manager uses:
    /// ux adds a column, ub a row (its key, then its cells), l sets a cell (column 1 the
    /// picture, columns from 2 the texts), t reads a cell, Update finds a row by its key,
    /// ua allows choosing several rows.
    /// </summary>
    public class IUpdatable : CustomListView
    {
        public readonly Context Context;

        public IUpdatable(Context context) : base(context)
        {
            Context = context;
            FullRowSelect = true;
        }

        public void ux(string name, System.Type type, string key, object value, int width)
        {
            AddColumn(name, type, key, value, width);
        }

        public void ub(object key, params object[] values)
        {
            for (int index = 0; index < values.Length; index++)
            {
                if (values[index] is BitmapWrapper)
                {
                    values[index] = new BitmapWrapper(((BitmapWrapper)values[index]).Bitmap);
                }
                else if (values[index] is TextValue)
                {
                    values[index] = (string)(TextValue)values[index];
                }
            }
            LoadItemFromData(key, values);
            // The first value (which the list does not show) is the row's text key.
            Items[Items.Count - 1].Name = values.Length > 0 && values[0] != null ? values[0].ToString() : string.Empty;
        }

        public void l(int row, int column, object value)
        {
            if (value is BitmapWrapper)
            {
                value = ((BitmapWrapper)value).Bitmap;
            }
            else if (value is TextValue)
            {
                value = (string)(TextValue)value;
            }
            else if (value is bool && column != 1)
            {
                if (row < Items.Count)
                {
                    Items[row].Checked = (bool)value;
                }
                return;
            }
            UpdateItemImage(row, column, value);
        }

        public object t(int row, int column)
        {
            return GetItemData(row, column);
        }

        /// <summary>
        /// The text of a cell (columns as l counts them), or null.
        /// </summary>
        public override object GetItemData(int row, int column)
        {
            int index = column - 1;
            if (row < 0 || row >= Items.Count || index < 0 || index >= Items[row].SubItems.Count)
            {
                return null;
            }
            return (TextValue)Items[row].SubItems[index].Text;
        }

        public int Update(string key)
        {
            return FindIndexByText(key);
        }

        /// <summary>
        /// The row whose key (given to ub) or text key (its first value) has this text, or -1.
        /// </summary>
        public override int FindIndexByText(string text)
        {
            for (int row = 0; row < Items.Count; row++)
            {
                object key = Items[row].Tag;
                if ((key != null && key.ToString() == text) || Items[row].Name == text)
                {
                    return row;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gives every column this width.
        /// </summary>
        public void SetColumnWidth(int width)
        {
            foreach (System.Windows.Forms.ColumnHeader column in Columns)
            {
                column.Width = width;
            }
        }

        public void ua(bool several)
        {
            MultiSelect = several;
        }

        /// <summary>
        /// The first chosen row, or -1.
        /// </summary>
        public int SelectedIndex
        {
            get { return GetSelectedIndex(); }
        }

        /// <summary>
        /// Android's quick-scroll thumb: a list here has its scroll bar only, which stays as it is.
        /// </summary>
        public void SetFastScroll(bool enabled)
        {
        }
    }
}
