using System.Collections.Generic;
using System.Text;

namespace Miritix.Backup.Core
{
    /// <summary>
    /// The recorded values of one item, kept by fast backup as one line: the key, then a tab and
    /// name=value for each value.
    /// </summary>
    public class ItemStat
    {
        private string key;
        private Dictionary<string, string> values = new Dictionary<string, string>();

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public void AddValue(string name, string value)
        {
            values[name] = value;
        }

        public string ToTabString()
        {
            StringBuilder sb = new StringBuilder(key);
            foreach (KeyValuePair<string, string> kv in values)
            {
                sb.Append('\t').Append(kv.Key).Append('=').Append(kv.Value);
            }
            return sb.ToString();
        }

        public void ReadTabString(string line)
        {
            string[] parts = line.Split('\t');
            key = parts[0];
            values.Clear();
            for (int i = 1; i < parts.Length; i++)
            {
                int pos = parts[i].IndexOf('=');
                AddValue(parts[i].Substring(0, pos), parts[i].Substring(pos + 1));
            }
        }
    }
}
