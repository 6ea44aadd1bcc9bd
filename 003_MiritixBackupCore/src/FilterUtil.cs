using System.Collections.Generic;

namespace Miritix.Backup.Core
{
    public class FilterUtil
    {
        /// <summary>
        /// The ids in the filters' order; no filters give an empty list.
        /// </summary>
        public static string[] ToFilterIds(Filter[] filters)
        {
            List<string> ids = new List<string>();
            if (filters != null)
            {
                foreach (Filter filter in filters)
                {
                    ids.Add(filter.FilterId);
                }
            }
            return ids.ToArray();
        }
    }
}
