namespace App.Data
{
    public class PathFormatter
    {
        /// <summary>
        /// Two operations: keys XOR 119 expand the environment variables in a path, any other
        /// keys trim the text.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string ExpandPath<T0>(T0 text, int key1, int key2) where T0 : class
        {
            switch (key1 ^ key2)
            {
                case 119:
                    return System.Environment.ExpandEnvironmentVariables((string)(object)text);
                default:
                    return ((string)(object)text).Trim();
            }
        }
    }
}
