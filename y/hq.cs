/*
 * Declares an empty static class in namespace y.
 */
namespace y
{
    /// <summary>
    /// Being static, it cannot be instantiated or inherited.
    /// </summary>
    public static class hq
    {
    }
}
