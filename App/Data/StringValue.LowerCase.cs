namespace App.Data
{
    public partial class StringValue
    {
        /// <summary>
        /// A lower-case copy, the counterpart of UpperCase.
        /// </summary>
        public StringValue LowerCase()
        {
            return new StringValue(OrEmpty(this).Value.ToLowerInvariant());
        }
    }
}
