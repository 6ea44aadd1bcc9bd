using System.IO;

namespace GalraVex
{
    public class StreamUtil
    {
        /// <summary>
        /// Copies the rest of source to target.
        /// </summary>
        public static void CopyStream(Stream source, Stream target)
        {
            byte[] buffer = new byte[65536];
            int n;
            while ((n = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, n);
            }
        }
    }
}
