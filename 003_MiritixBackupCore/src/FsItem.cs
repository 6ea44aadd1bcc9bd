/*
 * Evaluates one file filter against a file or folder item. An item inherits any non-None verdict
 * from its ancestors unless the filter matches full path names. Otherwise every enabled criterion
 * (name, modified date, size, file/folder kind) must pass. When all of them pass, the filter's
 * Include or Exclude method becomes the result.
 */
using System;
using GalraVex;

namespace Miritix.Backup.Core
{
    abstract public class FsItem : Item
    {
        public override FilterResult DoFilter(Filter filter)
        {
            if (!(filter is FileFilter))
            {
                throw new Exception("Must be FileFilter");
            }

            // Root items are never filtered, and this check also ends the upward recursion through
            // ParentItem below.
            if (this is RootItem)
            {
                return FilterResult.None;
            }

            FilterResult ret;

            // In name-only mode a folder's verdict carries down to its contents. For example, an
            // exclude filter on "temp" that matches folder "temp/" also returns Exclude for
            // "temp/a.txt". With full path matching, the full name already contains the ancestors,
            // so no recursion is needed.
            if (!filter.FullPathnameMatch)
            {
                if (this.ParentItem != null)
                {
                    ret = this.ParentItem.DoFilter(filter);
                    if (ret != FilterResult.None)
                    {
                        return ret;
                    }
                }
            }

            FileFilter fileFilter = (FileFilter)filter;

            bool criteriaExist = false;

            if (fileFilter.EnableNameCriteria)
            {
                criteriaExist = true;
                bool nameCriteriaPass = false;

                // An enabled name criterion with an empty pattern never passes, so the item gets
                // None.
                if (!String.IsNullOrEmpty(fileFilter.NameMatchPattern))
                {
                    string candidate = null;
                    if (fileFilter.FullPathnameMatch)
                    {
                        candidate = this.Fullname;
                    }
                    else
                    {
                        candidate = this.Name;
                    }

                    string pattern = fileFilter.NameMatchPattern;
                    // Names are stored with forward slashes, so the pattern is converted the same
                    // way to compare like with like.
                    if (pattern.IndexOf('\\') >= 0)
                    {
                        pattern = pattern.Replace("\\", "/");
                    }

                    if (fileFilter.NameMatchAlgorithm == FilterMatchAlgorithm.Wildcard)
                    {
                        pattern = StringUtil.WildcardToRegexPattern(pattern);
                    }

                    System.Text.RegularExpressions.RegexOptions ro = System.Text.RegularExpressions.RegexOptions.None;
                    if (!fileFilter.NameCaseSensitive)
                    {
                        ro |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
                    }

                    // Regex.Match succeeds on a match anywhere in the candidate. Unless the
                    // pattern is anchored, "log" as a plain regex also matches "catalog.txt".
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern, ro);
                    System.Text.RegularExpressions.Match m = r.Match(candidate);

                    if (m != null && m.Success)
                    {
                        nameCriteriaPass = true;
                    }
                }

                if (!nameCriteriaPass)
                {
                    return FilterResult.None;
                }
            }


            if (fileFilter.EnableDateCriteria)
            {
                criteriaExist = true;
                bool dateCriteriaPass = false;

                // Items without a modified date fail an enabled date criterion.
                if (this.LastModifiedDate != null)
                {
                    if (fileFilter.DateCompareMethod == FilterCompareMethod.GreaterThanEqual)
                    {
                        if (this.LastModifiedDate >= fileFilter.DateCompareValue)
                        {
                            dateCriteriaPass = true;
                        }
                    }
                    else if (fileFilter.DateCompareMethod == FilterCompareMethod.LessThan)
                    {
                        if (this.LastModifiedDate < fileFilter.DateCompareValue)
                        {
                            dateCriteriaPass = true;
                        }
                    }
                    else
                    {
                        throw new Exception("Invalid Date Compare Method: " + fileFilter.DateCompareMethod.ToString());
                    }
                }

                if (!dateCriteriaPass)
                {
                    return FilterResult.None;
                }
            }


            if (fileFilter.EnableSizeCriteria)
            {
                criteriaExist = true;
                bool sizeCriteriaPass = false;

                if (this.Size != null)
                {
                    // size criteria is entered in mega-bytes. convert to bytes. 1024 * 1024
                    long criteriaSize = (long)(fileFilter.SizeCompareValue * 1024 * 1024);

                    if (fileFilter.SizeCompareMethod == FilterCompareMethod.GreaterThanEqual)
                    {
                        if (this.Size >= criteriaSize)
                        {
                            sizeCriteriaPass = true;
                        }
                    }
                    else if (fileFilter.SizeCompareMethod == FilterCompareMethod.LessThan)
                    {
                        if (this.Size < criteriaSize)
                        {
                            sizeCriteriaPass = true;
                        }
                    }
                    else
                    {
                        throw new Exception("Invalid Date Compare Method: " + fileFilter.SizeCompareMethod.ToString());
                    }
                }


                if (!sizeCriteriaPass)
                {
                    return FilterResult.None;
                }
            }


            if (fileFilter.EnableAttributeCriteria)
            {
                criteriaExist = true;
                bool attributeCritPass = false;

                // The File bit passes non-folders and the Folder bit passes folders. With both
                // bits set any item passes, and with neither set every item fails.
                if ((fileFilter.AttributeBits & (int)FilterFileAttributes.File) == (int)FilterFileAttributes.File
                    && !this.IsFolderItem)
                {
                    attributeCritPass = true;
                }
                if ((fileFilter.AttributeBits & (int)FilterFileAttributes.Folder) == (int)FilterFileAttributes.Folder
                    && this.IsFolderItem)
                {
                    attributeCritPass = true;
                }


                if (!attributeCritPass)
                {
                    return FilterResult.None;
                }
            }


            // Reaching here means every enabled criterion passed. A filter with no criteria
            // enabled yields None rather than its method.
            FilterResult result = FilterResult.None;
            if (criteriaExist)
            {
                if (fileFilter.FilterMethod == FilterMethod.Exclude)
                {
                    result = FilterResult.Exclude;
                }
                else if (fileFilter.FilterMethod == FilterMethod.Include)
                {
                    result = FilterResult.Include;
                }
                else
                {
                    throw new Exception("FilterMethod must be either Include or Exlcude filter");
                }
            }
            return result;
        }
    }
}
