namespace y
{
    /// <summary>
    /// A number format with a pattern of '#', '0', ',' and '.' (the .NET custom format keeps
    /// their meaning); any other character is written as it stands.
    /// </summary>
    public class nk : oq
    {
        public nk(string pattern)
        {
            System.Text.StringBuilder format = new System.Text.StringBuilder();
            foreach (char c in pattern ?? string.Empty)
            {
                format.Append("#0,.".IndexOf(c) >= 0 ? c.ToString() : "\\" + c);
            }
            Pattern = format.Length == 0 ? "0.##" : format.ToString();
        }
    }
}
