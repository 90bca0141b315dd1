using System;
using System.Net;

namespace g
{
    /// <summary>
    /// The program's shared cookie store: GetInstance gives the one store, GetCookie the cookie
    /// header it holds for an address (null when it holds none), Store the cookies themselves.
    /// </summary>
    public class ItemHandler
    {
        private static readonly ItemHandler instance = new ItemHandler();

        public readonly CookieContainer Store = new CookieContainer();

        public static ItemHandler GetInstance()
        {
            return instance;
        }

        public StringValue GetCookie(StringValue url)
        {
            Uri address;
            if ((object)url == null || !Uri.TryCreate((string)url, UriKind.Absolute, out address))
            {
                return null;
            }
            string header = Store.GetCookieHeader(address);
            return header.Length == 0 ? null : (StringValue)header;
        }
    }
}
