namespace y
{
    /// <summary>
    /// Work that can be told to stop: w() interrupts it. Every worker thread is one.
    /// </summary>
    public abstract class Job
    {
        public abstract void w();
    }
}
