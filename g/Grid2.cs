using y;

namespace g
{
    /// <summary>
    /// A list source whose steps a subclass gives: InitializeTypes sets the column types (n),
    /// InitializeMembers adds the columns to the list (h), Run adds the rows it lacks, and
    /// Process brings the cells of one row up to date. Attaching it to a list (its Attach)
    /// runs the first three; td runs Run, then Process for every row.
    /// </summary>
    public class Grid2 : HostBase
    {
        public Grid2(Context context, TrackedList<Record> rows, int layout, TextValue[] names, int[] views) : base(context, rows, layout, names, views)
        {
        }

        protected override void OnPrepare()
        {
            InitializeTypes();
            InitializeMembers();
        }

        protected override void Populate()
        {
            Run();
            if (h == null || x == null)
            {
                return;
            }
            for (int index = 0; index < x.Count && index < h.Items.Count; index++)
            {
                Process(index, null, null);
            }
        }

        /// <summary>
        /// Brings the cells of a row up to date; gives back the view it was handed.
        /// </summary>
        public virtual CommandGroup Process(int index, CommandGroup header, IContext code)
        {
            return header;
        }

        protected virtual void InitializeTypes()
        {
        }

        protected virtual void InitializeMembers()
        {
        }

        public virtual void Run()
        {
        }
    }
}
