namespace App.Data
{
    /// <summary>
    /// Base of the owners that a ProductInfo slot holds.
    /// </summary>
    public class oo
    {
    }
}
