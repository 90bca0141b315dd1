namespace y
{
    /// <summary>
    /// A context that hosts controls, as a screen does.
    /// </summary>
    public class ControlContext : ResultValue
    {
    }
}
