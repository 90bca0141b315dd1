namespace g
{
    /// <summary>
    /// Something that has a picture to show (ct).
    /// </summary>
    public abstract class IContentProvider
    {
        public abstract Binding ct();
    }
}
