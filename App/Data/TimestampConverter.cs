using System.Text;

namespace App.Data
{
    public class TimestampConverter
    {
        [System.Security.SecuritySafeCritical]
        internal static Encoding GetEncoding(int key1, int key2)
        {
            return Encoding.UTF8;
        }
    }
}
