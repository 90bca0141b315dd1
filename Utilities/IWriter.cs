namespace Utilities
{
    /// <summary>
    /// Takes text (ue).
    /// </summary>
    internal interface IWriter
    {
        void ue(string text);
    }
}
