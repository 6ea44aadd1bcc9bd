/*
 * Turns rows of the Db.Filter table into Filter objects and writes them back. Loading reads a
 * row's type and method columns, has CreateFilter build the matching FileFilter or DbFilter, then
 * lets that filter fill itself from the row through ReadDataRow. Adding and modifying go the other
 * way through WriteDataRow. Each method that changes the table calls Db.UpdateFilter afterwards.
 */
using Miritix.CrossDb;
using GalraVex;
using System;
using System.Collections.Generic;
using System.Data;

namespace Miritix.Backup.Core
{
    public class FilterFactory
    {
		static private Filter FormFilter(DataRow dr)
		{
			// Both columns, with the method taken from ITEM4, are read first because they decide
			// which subclass is built.
			FilterType filterType = (FilterType)DataRowUtil.ReadEnum(dr, "FILTER_TYPE", typeof(FilterType));
			FilterMethod filterMethod = (FilterMethod)DataRowUtil.ReadEnum(dr, "ITEM4", typeof(FilterMethod));

			Filter filter = CreateFilter(filterType, filterMethod);
			filter.ReadDataRow(dr);
			return filter;
		}

		static public Filter CreateFilter(FilterType type, FilterMethod method)
		{
			Filter filter = null;
			switch (type)
			{
				case FilterType.FileFilter:
					filter = new FileFilter();
					break;

				case FilterType.DbFilter:
					filter = new DbFilter();
					break;

				default:
					// Any other type throws, so a row of an unknown type cannot be loaded.
					throw (new Exception("unsupported"));
			}

			// Every call takes a new id from Db.GenerateFilterId, including when a stored row is
			// being rebuilt.
			filter.FilterId = Db.GenerateFilterId();
			filter.FilterType = type;
			filter.FilterMethod = method;

			return filter;
		}

		static public Filter LoadFilter(string filterId)
		{
			// Find looks the id up by the table's primary key and returns null when no row
			// matches.
			DataRow dr = Db.Filter.Rows.Find(filterId);
			if (dr != null)
			{
				return FormFilter(dr);
			}
			else
			{
				return null;
			}
		}

		static public Filter[] LoadFilters(string[] filterIds)
		{
			Filter filter;
			List<Filter> lstFilter = new List<Filter>();

			foreach (string strFilterId in filterIds)
			{
				filter = LoadFilter(strFilterId);
				// Unknown ids are dropped: three ids with one unknown give two filters.
				if (filter != null)
				{
					lstFilter.Add(filter);
				}
			}

			return lstFilter.ToArray();
		}

		static public Filter[] LoadAllFilters()
		{
			Filter filter;
			List<Filter> lstFilter = new List<Filter>();

			// Select() with no condition returns the table's current rows.
			foreach (DataRow dr in Db.Filter.Select())
			{
				filter = FormFilter(dr);
				lstFilter.Add(filter);
			}

			return lstFilter.ToArray();
		}


		static public void AddFilter(Filter filter)
		{
			DataRow dr = Db.Filter.NewRow();
			filter.WriteDataRow(dr);
			Db.Filter.Rows.Add(dr);

			Db.UpdateFilter();
		}

		static public void ModifyFilter(Filter filter)
		{
			DataRow dr = Db.Filter.Rows.Find(filter.FilterId);
			filter.WriteDataRow(dr);

			Db.UpdateFilter();
		}

		static public void DeleteFilter(string filterId)
		{
			Log.Enter();

			DataRow dr = Db.Filter.Rows.Find(filterId);
			dr.Delete();

			Db.UpdateFilter();
		}

		static public bool Exists(string filterId)
		{
			DataRow dr = Db.Filter.Rows.Find(filterId);
			return dr != null;
		}
	}
}
