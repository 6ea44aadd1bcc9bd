using System.Collections.Generic;

namespace GalraVex
{
    /// <summary>
    /// Splits "A=1;b = 2" into pairs; names are kept in upper case and looked up as given, so
    /// x["B"] is "2". A missing name gives null.
    /// </summary>
    public class ParamValuePairUtil
    {
        private Dictionary<string, string> dictValues = new Dictionary<string, string>();

        public ParamValuePairUtil(string text, char pairSeparator, char valueSeparator)
        {
            foreach (string pair in text.Split(new char[] { pairSeparator }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                int n = pair.IndexOf(valueSeparator);
                if (n < 0) continue;
                dictValues[pair.Substring(0, n).Trim().ToUpper()] = pair.Substring(n + 1).Trim();
            }
        }

        public string this[string name]
        {
            get
            {
                string v;
                return dictValues.TryGetValue(name, out v) ? v : null;
            }
        }
    }
}
