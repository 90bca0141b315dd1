namespace App.Data
{
    /// <summary>
    /// A resource address held by a ProductInfo.
    /// </summary>
    public class UriWrapper
    {
    }
}
