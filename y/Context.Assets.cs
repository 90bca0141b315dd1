namespace y
{
    public partial class Context
    {
        /// <summary>
        /// The files that ship with the program (its Assets folder).
        /// </summary>
        internal Utilities.FetchedItem GetAssets()
        {
            return new Utilities.FetchedItem();
        }
    }
}
