/*
 * Passes text messages through a watched folder, with each message stored as one file whose name
 * is the message name and whose content is the text. Push methods fail if the name is taken, and
 * Peek methods read without removing and fail if the name is missing. Pop methods read and then
 * delete, and the base class's watcher reports the deletion through OnMessageDeleted while events
 * are enabled. The multi-line variants store one array element per line.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace GalraVex
{
    public class FolderMessageQueueUtil : BaseFolderMessageQueueUtil
    {
        private FolderMessageQueueUtil()
        {
        }

        public FolderMessageQueueUtil(string folderPathname, Control eventReceiverControl)
            : base(folderPathname, eventReceiverControl)
        {
        }

        public void PushString(String name, String value)
        {
            String filename = $@"{FolderPathname}\{name}";

            if (File.Exists(filename) == true)
            {
                throw new Exception("the name :" + name + " already exists in FolderQueue:" + FolderPathname);
            }
            else
            {
                // Writing to a temp file first means the queue name appears only once its content
                // is complete, so a receiver that reads on the arrival notice finds the full text.
                String tempFile = Path.GetTempFileName();

                using (StreamWriter f = new StreamWriter(tempFile))
                {
                    f.Write(value);
                    f.Flush();

                    f.Close();
                }

                // rename temp filename to equal "name"
                //	this can make sure FileSystemWatcher can
                //	indentify file in different environment
                File.Move(tempFile, filename);
            }
        }

        public String PopString(String name)
        {
            String value = PeekString(name);

            DeleteMessageFile(name);

            return value;
        }

        public string PeekString(String name)
        {
            String filename = makeFilename(name);

            if (File.Exists(filename) == false)
            {
                throw new Exception("the name :" + name + " not exists in FolderQueue:" + FolderPathname);
            }

            String value = null;

            using (StreamReader f = new StreamReader(File.OpenRead(filename)))
            {
                value = f.ReadToEnd();

                f.Close();
            }

            return value;
        }

        public void PushStrings(String name, String[] value)
        {
            int totalLength = 0;

            for (int i = 0; i < value.Length; ++i)
            {
                // The +2 reserves room for the line break AppendLine adds; e.g. {"ab","c"} gives 4
                // + 3 = 7 characters, "ab\r\nc\r\n" on Windows.
                totalLength += (value[i].Length + 2);
            }

            // calculate the buffer size for StringBuilder
            StringBuilder sb = new StringBuilder(totalLength);

            for (int i = 0; i < value.Length; ++i)
            {
                sb.AppendLine(value[i]);
            }

            PushString(name, sb.ToString());
        }

        public String[] PopStrings(String name)
        {
            String[] value = PeekStrings(name);

            DeleteMessageFile(name);

            return value;
        }

        public String[] PeekStrings(String name)
        {
            String value = PeekString(name);

            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();

            StringReader r = new StringReader(value);

            string line = null;

            // ReadLine splits on \r, \n or \r\n and yields no extra entry for the final break, so
            // "ab\r\nc\r\n" comes back as {"ab","c"}; an empty file gives an empty array.
            while ((line = r.ReadLine()) != null)
            {
                l.Add(line);
            }

            return l.ToArray();
        }
    }
}
