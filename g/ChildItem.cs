namespace g
{
    /// <summary>
    /// A child that can be switched on and off (rr).
    /// </summary>
    public abstract class ChildItem
    {
        public abstract void rr(bool value);
    }
}
