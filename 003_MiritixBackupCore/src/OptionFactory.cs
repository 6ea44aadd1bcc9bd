/*
 * Loads and saves groups of options, each held in one row of Db.Option keyed by an option-id
 * constant. Every Load method first calls EnsureRowExist, then finds that row, creates the
 * matching options object and fills it with ReadDataRow. UpdateOption goes the other way: it finds
 * the row for options.OptionId, writes the object into it with WriteDataRow and calls
 * Db.UpdateOption. Because only the Load methods create rows, the matching Load must run before
 * UpdateOption for the same option id.
 */
using System;
using GalraVex;
using System.Data;

namespace Miritix.Backup.Core
{
    public class OptionFactory
    {
        #region option_id constants
        /// <summary>
        /// Each constant is the OPTION_ID value of one row. The Load methods pass it both to
        /// EnsureRowExist and to Rows.Find, which search by the table's primary key.
        /// </summary>
        public const string GENERAL_OPTIONS = "GENERAL_OPTIONS";
        public const string CULTURE_OPTIONS = "CULTURE_OPTIONS";
        public const string ITEMWALKER_OPTIONS = "ITEMWALKER_OPTIONS";
        public const string LOG_OPTIONS = "LOG_OPTIONS";
        public const string STARTUP_OPTIONS = "STARTUP_OPTIONS";
        public const string DEBUG_OPTIONS = "DEBUG_OPTIONS";
        public const string APPEARANCE_OPTIONS = "APPEARANCE_OPTIONS";
        public const string DEFAULT_FILTER_OPTIONS = "DEFAULT_FILTER_OPTIONS";
        #endregion



        #region static Load methods
        /// <summary>
        /// A missing database guid is generated on first load and written back, so later loads
        /// return the same value. The row is read again after the write, so the first call returns
        /// it too and a later UpdateOption keeps it.
        /// </summary>
        public static GeneralOptions LoadGeneralOptions()
        {
            // Running EnsureRowExist first means the Find below always has a row to return.
            EnsureRowExist(GENERAL_OPTIONS);
            DataRow row = Db.Option.Rows.Find(GENERAL_OPTIONS);
            GeneralOptions options = new GeneralOptions();
            options.ReadDataRow(row);
            if (options.DbGuid == null)
            {
                // N format gives 32 hex digits without dashes, uppercased here. The value is
                // written into the row itself so the re-read and later saves carry it.
                row["ITEM4"] = Guid.NewGuid().ToString("N").ToUpper();
                Db.UpdateOption();
                options.ReadDataRow(row);
            }
            return options;
        }

        public static CultureOptions LoadCultureOptions()
        {
            EnsureRowExist(CULTURE_OPTIONS);
            DataRow row = Db.Option.Rows.Find(CULTURE_OPTIONS);
            CultureOptions options = new CultureOptions();
            options.ReadDataRow(row);
            return options;
        }

        public static AppearanceOptions LoadAppearanceOptions()
        {
            EnsureRowExist(APPEARANCE_OPTIONS);
            DataRow row = Db.Option.Rows.Find(APPEARANCE_OPTIONS);
            AppearanceOptions options = new AppearanceOptions();
            options.ReadDataRow(row);
            return options;
        }

        public static ItemWalkerOptions LoadItemWalkerOptions()
        {
            EnsureRowExist(ITEMWALKER_OPTIONS);
            DataRow row = Db.Option.Rows.Find(ITEMWALKER_OPTIONS);
            ItemWalkerOptions options = new ItemWalkerOptions();
            options.ReadDataRow(row);
            return options;
        }

        public static LogOptions LoadLogOptions()
        {
            EnsureRowExist(LOG_OPTIONS);
            DataRow row = Db.Option.Rows.Find(LOG_OPTIONS);
            LogOptions options = new LogOptions();
            options.ReadDataRow(row);
            return options;
        }

        public static StartupOptions LoadStartupOptions()
        {
            EnsureRowExist(STARTUP_OPTIONS);
            DataRow row = Db.Option.Rows.Find(STARTUP_OPTIONS);
            StartupOptions options = new StartupOptions();
            options.ReadDataRow(row);
            return options;
        }

        public static DebugOptions LoadDebugOptions()
        {
            EnsureRowExist(DEBUG_OPTIONS);
            DataRow row = Db.Option.Rows.Find(DEBUG_OPTIONS);
            DebugOptions options = new DebugOptions();
            options.ReadDataRow(row);
            return options;
        }

        public static DefaultFilterOptions LoadDefaultFilterOptions()
        {
            EnsureRowExist(DEFAULT_FILTER_OPTIONS);
            DataRow row = Db.Option.Rows.Find(DEFAULT_FILTER_OPTIONS);
            DefaultFilterOptions options = new DefaultFilterOptions();
            options.ReadDataRow(row);
            return options;
        }

        #endregion

        /// <summary>
        /// Rows.Find returns null when no row has this key, and no row is created here. A Load call
        /// for the same option must have run earlier.
        /// </summary>
        public static void UpdateOption(BaseOptions options)
        {
            DataRow row = Db.Option.Rows.Find(options.OptionId);
            options.WriteDataRow(row);
            Db.UpdateOption();
        }

        #region private functions
        /// <summary>
        /// A new row gets only OPTION_ID set, and its other columns start empty. Db.Update runs
        /// once for each row that has to be added, and nothing runs when the row already exists.
        /// </summary>
        private static void EnsureRowExist(string option_id)
        {
            if (!Db.Option.Rows.Contains(option_id))
            {
                DataRow row = Db.Option.NewRow();
                row["OPTION_ID"] = option_id;
                Db.Option.Rows.Add(row) ;
                Db.Update();
            }
        }
        #endregion

    }
}
