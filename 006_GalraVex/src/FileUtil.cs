using System.IO;

namespace GalraVex
{
    public class FileUtil
    {
        /// <summary>
        /// Counts the pieces that the '\n' bytes split the file into: one more than the '\n' bytes,
        /// so a file whose last line ends with one counts an empty piece after it.
        /// </summary>
        public static int CountLineFast(string fileName)
        {
            int count = 0;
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
                }
            }
            return count + 1;
        }
    }
}
