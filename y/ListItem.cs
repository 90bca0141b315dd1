using App.Data;

namespace y
{
    /// <summary>
    /// A row of a list: its values by name.
    /// </summary>
    public class ListItem : DictionaryStore<StringValue, object>
    {
    }
}
