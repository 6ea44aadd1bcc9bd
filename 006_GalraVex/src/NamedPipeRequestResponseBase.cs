using System.Text;

namespace GalraVex
{
    /// <summary>
    /// A command (or result) and its data, carried as one raw text: "COMMAND|DATA". In each part
    /// '\' and '|' are written "\\" and "\|", and null is "\0"; with no data the raw is the command
    /// alone, so a bare word such as "STOP_SERVER" is read as a command with null data.
    /// </summary>
    public class NamedPipeRequestResponseBase
    {
        public string CommandOrResult { get; set; }

        public string Data { get; protected set; }

        protected NamedPipeRequestResponseBase()
        {
        }

        protected NamedPipeRequestResponseBase(string raw)
        {
            string[] parts = new string[2];
            int part = 0;
            StringBuilder sb = new StringBuilder();
            bool isNull = false;
            for (int i = 0; i < raw.Length; i++)
            {
                char c = raw[i];
                if (c == '\\' && i + 1 < raw.Length && (raw[i + 1] == '\\' || raw[i + 1] == '|' || raw[i + 1] == '0'))
                {
                    i++;
                    if (raw[i] == '0') isNull = true;
                    else sb.Append(raw[i]);
                }
                else if (c == '|' && part == 0)
                {
                    parts[0] = isNull ? null : sb.ToString();
                    sb.Clear();
                    isNull = false;
                    part = 1;
                }
                else
                {
                    sb.Append(c);
                }
            }
            parts[part] = isNull ? null : sb.ToString();
            CommandOrResult = parts[0];
            Data = parts[1];
        }

        protected NamedPipeRequestResponseBase(string commandOrResult, string data)
        {
            CommandOrResult = commandOrResult;
            Data = data;
        }

        public string ToRaw()
        {
            string raw = Escape(CommandOrResult);
            return Data == null ? raw : raw + "|" + Escape(Data);
        }

        private static string Escape(string s)
        {
            return s == null ? "\\0" : s.Replace("\\", "\\\\").Replace("|", "\\|");
        }
    }
}
