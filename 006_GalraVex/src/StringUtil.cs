using System;
using System.Text.RegularExpressions;

namespace GalraVex
{
    public class StringUtil
    {
        /// <summary>
        /// The part before the last '/' or '\': "/a/b" gives "/a", "/a" gives "/", "a" gives "".
        /// </summary>
        public static string ExtractParentPath(string pathname)
        {
            int n = pathname.LastIndexOfAny(new char[] { '/', '\\' });
            if (n < 0) return "";
            return n == 0 ? pathname.Substring(0, 1) : pathname.Substring(0, n);
        }

        /// <summary>
        /// The part after the last '/' or '\'.
        /// </summary>
        public static string ExtractName(string pathname)
        {
            return pathname.Substring(pathname.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
        }

        /// <summary>
        /// "drwxr-xr-x" (or "rwxr-xr-x") gives "755": each of the last nine places counts when it
        /// is not '-'.
        /// </summary>
        public static string ToChmodString(string unixPermissions)
        {
            string p = unixPermissions.Substring(unixPermissions.Length - 9);
            string s = "";
            for (int i = 0; i < 9; i += 3)
            {
                int n = (p[i] != '-' ? 4 : 0) + (p[i + 1] != '-' ? 2 : 0) + (p[i + 2] != '-' ? 1 : 0);
                s += n;
            }
            return s;
        }

        /// <summary>
        /// "*.txt" gives "^.*\.txt$": '*' matches any run of characters and '?' one character.
        /// </summary>
        public static string WildcardToRegexPattern(string wildcard)
        {
            return "^" + Regex.Escape(wildcard).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        }

        /// <summary>
        /// "hh:mm:ss", hours counting past 24, e.g. "26:03:09".
        /// </summary>
        public static string ToString(TimeSpan ts)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
        }
    }
}
