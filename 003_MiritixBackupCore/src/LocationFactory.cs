/*
 * Keeps every Location in a static cache keyed by LocationId, loaded once from Db.Location when
 * the class is first used. Lookups hand out the cached instances themselves. Add, update and
 * delete write the DataRow, save it through Db.UpdateLocation, adjust the cache, and then raise
 * Added, Modified or Deleted synchronously. All cache access holds a lock on dictCached, and event
 * subscription is synchronized separately. The remaining helpers work on arrays the caller
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using GalraVex;

namespace Miritix.Backup.Core
{
    public class LocationFactory
    {

        /// <summary>
        /// Multicast delegates behind the three events; each is null while it has no subscribers.
        /// </summary>
        private static LocationFactoryHandler addedHandler;
        private static LocationFactoryHandler modifiedHandler;
        private static LocationFactoryHandler deletedHandler;

        public static event LocationFactoryHandler Added {
            // Synchronized static accessors lock on the type, so concurrent subscribing and
            // unsubscribing cannot lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                addedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                addedHandler -= value;
            }
        }

        public static event LocationFactoryHandler Modified {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                modifiedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                modifiedHandler -= value;
            }
        }

        public static event LocationFactoryHandler Deleted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                deletedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                deletedHandler -= value;
            }
        }

        /// <summary>
        /// Runs before the first use of the class and builds the cache from every row. If two rows
        /// share a LOCATION_ID, Add throws, and the class then fails to initialize.
        /// </summary>
        static LocationFactory()
        {
            dictCached = new Dictionary<string, Location>();
            lock (dictCached)
            {
                foreach (System.Data.DataRow dr in Db.Location.Rows)
                {
                    Location l = FormLocationFromDataRow(dr);
                    dictCached.Add(l.LocationId, l);
                }
            }
        }

        /// <summary>
        /// Each supported LocationType maps to one subclass and category; only LocationGroup turns
        /// on EnableCustomizedName. A type not listed throws. The returned location gets a new id
        /// from Db but is not cached until AddLocation.
        /// </summary>
        public static Location CreateNewLocation(LocationType lt)
        {
            Location location = null;
            switch (lt)
            {
                case LocationType.FtpConnectionLocation:
                    location = new FtpLocation();
                    location.LocationCategories = LocationCategory.FtpEndpoint;
                    break;
                case LocationType.WindowsFolderLocation:
                    location = new WindowsFolderLocation();
                    location.LocationCategories = LocationCategory.FileSytemEndpoint;
                    break;
                case LocationType.MySqlLocation:
                    location = new MySqlLocation();
                    location.LocationCategories = LocationCategory.DbSqlEndpoint;
                    break;
                case LocationType.OracleLocation:
                    location = new OracleLocation();
                    location.LocationCategories = LocationCategory.DbSqlEndpoint;
                    break;
                case LocationType.JlfLocation:
                    location = new JlfLocation();
                    location.LocationCategories = LocationCategory.DbSqlEndpoint;
                    break;
                case LocationType.S3Location:
                    location = new S3Location();
                    location.LocationCategories = LocationCategory.FileSytemEndpoint;
                    break;
                case LocationType.WebDavLocation:
                    location = new WebDavLocation();
                    location.LocationCategories = LocationCategory.FileSytemEndpoint;
                    break;
                case LocationType.ZipLocation:
                    location = new ZipLocation();
                    location.LocationCategories = LocationCategory.FileSytemEndpoint;
                    break;
                case LocationType.LocationGroup:
                    location = new LocationGroup();
                    location.EnableCustomizedName = true;
                    location.LocationCategories = LocationCategory.FolderEndpoint;
                    break;
                default:
                    throw new Exception("CreateLocation: Not implemented yet");
            }
            location.LocationType = lt;
            location.LocationId = Db.GenerateLocationId();
            return location;
        }

        static Location FormLocationFromDataRow(DataRow dr)
        {
            // The LOCATION_TYPE column chooses the subclass before the rest of the row is read
            // into it.
            LocationType lt = (LocationType)DataRowUtil.ReadEnum(dr, "LOCATION_TYPE", typeof(LocationType));
            Location location = CreateNewLocation(lt);
            location.ReadDataRow(dr);
            return location;
        }

        /// <summary>
        /// The types are gathered into a dictionary as a set, so listing the same type twice makes
        /// Add throw. An empty array gives an empty result.
        /// </summary>
        public static Location[] LoadLocations(LocationType[] locationTypes)
        {
            Dictionary<LocationType, LocationType> dict = new Dictionary<LocationType, LocationType>();
            foreach (LocationType lt in locationTypes)
            {
                dict.Add(lt, lt);
            }
            List<Location> lst = new List<Location>();
            lock(dictCached)
            {
                foreach(Location l in dictCached.Values)
                {
                    if(dict.ContainsKey(l.LocationType))
                    {
                        lst.Add(l);
                    }
                }
                return lst.ToArray();
            }
        }

        public static Location[] LoadLocations(LocationType lt)
        {
            return LoadLocations(new LocationType[] { lt });
        }

        /// <summary>
        /// Returns a copy, so the caller can enumerate it while the cache changes.
        /// </summary>
        public static Location[] LoadLocations()
        {
            List<Location> lst;
            Location[] locations;
            lock (dictCached)
            {
                lst = new List<Location>(dictCached.Values);
                locations = lst.ToArray();
            }
            return locations;
        }

        /// <summary>
        /// Null or unknown ids give null. A hit returns the shared cached instance, not a copy.
        /// </summary>
        public static Location LoadLocation(string locationId)
        {
            if (locationId == null)
            {
                return null;
            }
            lock (dictCached)
            {
                if (dictCached.ContainsKey(locationId))
                {
                    return dictCached[locationId];
                }
            }
            return null;
        }

        /// <summary>
        /// The row is written and saved before the cache entry is added. Added fires after the lock
        /// is released.
        /// </summary>
        public static void AddLocation(Location location)
        {
            lock (dictCached)
            {
                DataRow dr = Db.Location.NewRow();
                location.WriteDataRow(dr);
                Db.Location.Rows.Add(dr);
                Db.UpdateLocation();
                dictCached.Add(location.LocationId, location);
            }
            EventUtil.FireEventSync(addedHandler, new object[] { location });
        }

        /// <summary>
        /// Finds the row by primary key and rewrites it. The cache entry is not replaced, and
        /// Modified fires outside the lock.
        /// </summary>
        public static void UpdateLocation(Location location)
        {
            lock (dictCached)
            {
                DataRow dr = Db.Location.Rows.Find(location.LocationId);
                location.WriteDataRow(dr);
                Db.UpdateLocation();
            }
            EventUtil.FireEventSync(modifiedHandler, new object[] { location });
        }

        /// <summary>
        /// An id with no row makes dr null, so the call throws before the cache changes. Unlike
        /// Added and Modified, Deleted fires while the lock is held.
        /// </summary>
        public static void DeleteLocation(string locationId)
        {
            lock (dictCached)
            {
                DataRow dr = Db.Location.Rows.Find(locationId);
                dr.Delete();
                Db.UpdateLocation();
                Location l = dictCached[locationId];
                dictCached.Remove(locationId);
                EventUtil.FireEventSync(deletedHandler, new object[] { l });
            }
        }

        /// <summary>
        /// Links Parent references only among the given locations. A parent id missing from the
        /// array is ignored, and duplicate ids make Add throw. For example, A with id "1" and B
        /// with parent id "1" give B.Parent = A.
        /// </summary>
        public static void BuildLocationRelationship(Location[] locations)
        {
            Dictionary<string, Location> dict = new Dictionary<string, Location>();
            foreach (Location l in locations)
            {
                dict.Add(l.LocationId, l);
            }
            foreach (Location l in dict.Values)
            {
                if (l.ParentLocationId != null && dict.ContainsKey(l.ParentLocationId))
                {
                    l.Parent = dict[l.ParentLocationId];
                }
            }
        }

        /// <summary>
        /// A root is a location with a null or empty ParentLocationId. A location whose parent id
        /// names a location that does not exist is not counted as a root.
        /// </summary>
        public static Location[] ExtractLocationsWithoutParent(Location[] locations)
        {
            List<Location> lst = new List<Location>();
            foreach (Location l in locations)
            {
                if (string.IsNullOrEmpty(l.ParentLocationId))
                {
                    lst.Add(l);
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// The shared cache, which is also the lock object for every member that reads or changes
        /// it.
        /// </summary>
        private static Dictionary<string, Location> dictCached;


    }
}
