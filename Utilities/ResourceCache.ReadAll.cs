namespace Utilities
{
    internal static partial class ResourceCache
    {
        /// <summary>Reads a body to its end and gives all its bytes.</summary>
        internal static byte[] ReadAll(ContentHolder content)
        {
            System.IO.MemoryStream all = new System.IO.MemoryStream();
            byte[] buffer = new byte[8192];
            int read;
            while ((read = content.Read(buffer, 0, buffer.Length)) > 0)
            {
                all.Write(buffer, 0, read);
            }
            return all.ToArray();
        }

        /// <summary>The whole body of a reply, as bytes that the caller decodes.</summary>
        internal static byte[] hn(ContentHolder content)
        {
            return ReadAll(content);
        }
    }
}
