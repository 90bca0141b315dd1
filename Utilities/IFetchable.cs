namespace Utilities;

/// <summary>
/// A list source whose rows are read by position.
/// </summary>
internal interface IFetchable {
    object GetItem(int position);
}
