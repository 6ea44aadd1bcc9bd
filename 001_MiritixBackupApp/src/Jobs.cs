/*
 * Defines string identifiers for the pages of a job-creation wizard, grouped by job type. There is
 * one type-selection page, four file backup pages and three file sync pages. Each of the three
 * report kinds has two pages. Every value matches its field name.
 */
using System;
using GalraVex;

namespace Miritix.Backup.App
{
	/// <summary>
	/// The fields are static readonly rather than const. Other assemblies therefore read the values
	/// at run time instead of compiling copies of them in.
	/// </summary>
	class Jobs
    {
        //Select Job Type (FIRST PAGE - the only page for selecting job type)
        public static readonly string SELECT_JOB_TYPE_PAGE = "SELECT_JOB_TYPE_PAGE";

        //FILE BACKUP
        public static readonly string FILE_BACKUP_JOB_PAGE1 = "FILE_BACKUP_JOB_PAGE1";
        public static readonly string FILE_BACKUP_JOB_PAGE2 = "FILE_BACKUP_JOB_PAGE2";
        public static readonly string FILE_BACKUP_JOB_PAGE3 = "FILE_BACKUP_JOB_PAGE3";
        public static readonly string FILE_BACKUP_JOB_PAGE4 = "FILE_BACKUP_JOB_PAGE4";

        //FILE SYNCHRONIZE
        public static readonly string FILE_SYNC_JOB_PAGE1 = "FILE_SYNC_JOB_PAGE1";
        public static readonly string FILE_SYNC_JOB_PAGE2 = "FILE_SYNC_JOB_PAGE2";
        public static readonly string FILE_SYNC_JOB_PAGE3 = "FILE_SYNC_JOB_PAGE3";

        //STATISTIC SQL SERVER BACKUP REPORT
        public static readonly string STATISTIC_REPORT_JOB_PAGE1 = "STATISTIC_REPORT_JOB_PAGE1";
        /// <summary>
        /// The SQL Server report uses exactly two pages, like the other two report kinds.
        /// </summary>
        public static readonly string STATISTIC_REPORT_JOB_PAGE2 = "STATISTIC_REPORT_JOB_PAGE2";

        //STATISTIC HISTORY DATA REPORT
        public static readonly string STATISTIC_HIS_REPORT_JOB_PAGE1 = "STATISTIC_HIS_REPORT_JOB_PAGE1";
        public static readonly string STATISTIC_HIS_REPORT_JOB_PAGE2 = "STATISTIC_HIS_REPORT_JOB_PAGE2";

        //TABLE SCHEMA REPORT
        public static readonly string TABLE_SCHEMA_REPORT_JOB_PAGE1 = "TABLE_SCHEMA_REPORT_JOB_PAGE1";
        public static readonly string TABLE_SCHEMA_REPORT_JOB_PAGE2 = "TABLE_SCHEMA_REPORT_JOB_PAGE2";
    }
}
