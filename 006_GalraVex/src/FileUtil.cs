using System.IO;

namespace GalraVex
{
    public class FileUtil
    {
        /// <summary>
        /// Counts the lines by their '\n' bytes; a last line without one counts too.
        /// </summary>
        public static int CountLineFast(string fileName)
        {
            int count = 0;
            int last = -1;
            byte[] buffer = new byte[65536];
            using (FileStream fs = File.OpenRead(fileName))
            {
                int n;
                while ((n = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        if (buffer[i] == '\n') count++;
                    }
                    last = buffer[n - 1];
                }
            }
            return (last != -1 && last != '\n') ? count + 1 : count;
        }
    }
}
