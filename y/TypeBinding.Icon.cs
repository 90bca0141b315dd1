namespace y
{
    public partial class TypeBinding
    {
        /// <summary>
        /// The program that holds the class (its register name, IRequest.s reads it).
        /// </summary>
        internal Utilities.ValueSource GetSource()
        {
            return new Utilities.ValueSource(Type);
        }

        /// <summary>
        /// The icon of the screen that opens a file (ResourceLoader2.QueryIcon shows it): the
        /// screens are the program's own, so it is the program's icon.
        /// </summary>
        internal Utilities.RowIcon n(IRequest register)
        {
            using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(CommandTarget.BaseDirectory + AppFlags.IconName))
            {
                return new Utilities.RowIcon(icon.ToBitmap());
            }
        }
    }
}
