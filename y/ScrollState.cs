namespace y
{
    /// <summary>
    /// The model behind a control, such as the image an ImageHolder holds.
    /// </summary>
    public class ScrollState
    {
    }
}
