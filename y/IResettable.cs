namespace y
{
    /// <summary>
    /// Something that holds a resource until f() lets it go.
    /// </summary>
    public abstract class IResettable
    {
        public abstract void f();
    }
}
