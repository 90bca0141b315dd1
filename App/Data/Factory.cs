namespace App.Data
{
    /// <summary>
    /// A pending action handed to a notice or a transfer callback.
    /// </summary>
    public class Factory
    {
    }
}
