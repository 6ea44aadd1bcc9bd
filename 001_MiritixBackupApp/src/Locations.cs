using System;

namespace Miritix.Backup.App
{
    /// <summary>
    /// Wizard page keys for the location wizard. Each value equals its name and must stay unique,
    /// as in Jobs.
    /// </summary>
    class Locations
    {
        //Select Database Type
        public static readonly string SELECT_DATABASE_TYPE_PAGE = "SELECT_DATABASE_TYPE_PAGE";

        //Email 
        public static readonly string CONFIG_EMAIL_ADDRESS_PAGE = "CONFIG_EMAIL_ADDRESS_PAGE";

        //Config to SQL Server
        public static readonly string CONFIG_SQLSERVER_CONNECTION_PAGE = "CONFIG_SQLSERVER_CONNECTION_PAGE";
        
        //Config to Access
        public static readonly string CONFIG_ACCESS_CONNECTION_PAGE = "CONFIG_ACCESS_CONNECTION_PAGE";
        
        //Config to Excel
        public static readonly string CONFIG_EXCEL_CONNECTION_PAGE = "CONFIG_EXCEL_CONNECTION_PAGE";
       
        //Configure to MySQL
        public static readonly string CONFIG_MYSQL_CONNECTION_PAGE = "CONFIG_MYSQL_CONNECTION_PAGE";

        //Select Location Type (FIRST PAGE - the only page for selecting certain type of location)
        public static readonly string SELECT_LOCATION_TYPE_PAGE = "SELECT_LOCATION_TYPE_PAGE";

        //Configure to Oracle
        public static readonly string CONFIG_ORACLE_CONNECTION_PAGE = "CONFIG_ORACLE_CONNECTION_PAGE";

        //Config to FTP
        public static readonly string CONFIG_FTP_CONNECTION_PAGE = "CONFIG_FTP_CONNECTION_PAGE";

        //S3
        public static readonly string CONFIG_S3_PAGE = "CONFIG_S3_PAGE";

        //Config to WebDAV
        public static readonly string CONFIG_WEBDAV_PAGE = "CONFIG_WEBDAV_PAGE";
        
        //Config to Windows Folder
        public static readonly string CONFIG_WINDOWS_FOLDER_PAGE = "CONFIG_WINDOWS_FOLDER_PAGE";

        //Config to JLF Folder
        public static readonly string CONFIG_JLF_FOLDER_PAGE = "CONFIG_JLF_FOLDER_PAGE";

        //Config to ZIP
        public static readonly string CONFIG_ZIP_PAGE = "CONFIG_ZIP_PAGE";

        //Config to Access File
        public static readonly string CONFIG_ACCESS_FILE_PAGE = "CONFIG_ACCESS_FILE_PAGE";

        //Config to Excel File
        public static readonly string CONFIG_EXCEL_FILE_PAGE = "CONFIG_EXCEL_FILE_PAGE";

        //Config to ODBC
        public static readonly string SELECT_ODBC_PAGE = "SELECT_ODBC_PAGE";

        //Config to HTML File
        public static readonly string CONFIG_HTML_FILE_PAGE = "CONFIG_HTML_FILE_PAGE";

        //Config to Word File
        public static readonly string CONFIG_WORD_FILE_PAGE = "CONFIG_WORD_FILE_PAGE";

        //Config to Windows File
        public static readonly string CONFIG_FILE_PAGE = "CONFIG_FILE_PAGE";

        //Config to SMTP
        public static readonly string CONFIG_SMTP_PAGE = "CONFIG_SMTP_PAGE";
    }
}
