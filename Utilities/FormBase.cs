namespace Utilities
{
    /// <summary>
    /// State the screens share: aso is set once a settings page has been shown.
    /// </summary>
    public static partial class FormBase
    {
        public static Flag aso = false;
    }
}
