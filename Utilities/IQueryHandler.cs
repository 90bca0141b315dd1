using App.Data;

namespace Utilities
{
    /// <summary>
    /// Gives a number for a text (k).
    /// </summary>
    internal interface IQueryHandler
    {
        int k(TextValue text);
    }
}
