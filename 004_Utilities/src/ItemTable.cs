namespace Utilities
{
    /// <summary>
    /// Named only as a type that selects a hidden string (typeof); it has no members.
    /// </summary>
    internal sealed class ItemTable
    {
    }
}
