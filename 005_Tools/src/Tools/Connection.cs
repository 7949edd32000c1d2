/*
 * Supplies the application's database connection string: either a configured server connection or
 * a SQLite file in a folder under the common application data directory. A stored settings flag
 * picks between them, and SetLocalConnection writes that flag together with the connection string.
 * GetLocalConnection can be told to ignore the flag. On the SQLite path it creates the folder
 * first, and creates the file only when it is absent, granting the built-in Users group full
 * control of it.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.Xpo.DB;
using Support;

namespace Tools
{
	public sealed class Connection
	{
		public Connection() { }
        public static string GetPlanEasyConnection()
        {
            return StringPool.DecodeString(1);
        }
        public static bool UseSQLLite()
        {
            return SettingsHelper.GetUseSqlLite();
        }

        /// <summary>
        /// With the override set to true, the stored flag is ignored and the configured connection
        /// string is returned even when SQLite is selected.
        /// </summary>
        public static string GetLocalConnection(bool overrideUseSSqlLite = false)
        {
            bool useSQLLite = UseSQLLite();
            if (overrideUseSSqlLite)
            {
                useSQLLite = false; //  Allows us to force Real connections from SQLite Db
            }
            if(!useSQLLite)
            {
                try
                {
                    return SettingsHelper.GetConnectionString();
                }
                catch(Exception ce)
                {
                    // A failure reading the settings yields an empty string instead of an
                    // exception, so callers must handle an empty connection string.
                    return "";
                }

            }
            else
            {
                string programDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Plan Easy";
                if (!Directory.Exists(programDataFolder))
                {
                    Directory.CreateDirectory(programDataFolder);
                }

                // The connection string is built before the file is checked, so it is returned
                // whether or not the file is created.
                string connectionString = SQLiteConnectionProvider.GetConnectionString(System.IO.Path.Combine(programDataFolder, "PlanEasy.db"), "");
                if (!File.Exists(System.IO.Path.Combine(programDataFolder, "PlanEasy.db")))
                {
                    try
                    {
                        CreatSqlLiteFile();
                    }
                    catch (Exception ex)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("This version doesn't create the sql lite DB, you need to copy one from another location on your HDD.");
                    }
                }
                return connectionString;

            }
        }
        private static void CreatSqlLiteFile()
        {
            try
            {
                string programDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Plan Easy";

                DirectorySecurity dirSecurity = Directory.GetAccessControl(programDataFolder);
                SecurityIdentifier identity = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

                AccessRule adAccessRule = new FileSystemAccessRule(identity, FileSystemRights.FullControl, AccessControlType.Allow);
                bool isModified;
                dirSecurity.ModifyAccessRule(AccessControlModification.Add, adAccessRule, out isModified);
                SQLiteConnection.CreateFile(System.IO.Path.Combine(programDataFolder, "PlanEasy.db"));

                string path = System.IO.Path.Combine(programDataFolder, "PlanEasy.db");
                FileSecurity fsec = File.GetAccessControl(path);
                // Full control lets members of the built-in Users group open the database file for
                // writing, not just the account that created it.
                FileSystemAccessRule rule = new FileSystemAccessRule(identity, FileSystemRights.FullControl, AccessControlType.Allow);
                fsec.SetAccessRule(rule);
                File.SetAccessControl(path, fsec);
            }
            catch (Exception ee)
            {
                // Failures in creating the file or setting its permissions are logged rather than
                // rethrown, so the caller still returns the connection string.
                Logging.LogToEventLog(ee.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Points at the same file as GetLocalConnection but is built as a plain "Data Source"
        /// string, and does not create the folder or file.
        /// </summary>
        public static string GetSQLLiteConnectionString()
        {
            return "Data Source = " + System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Plan Easy\PlanEasy.db";
        }

        /// <summary>
        /// isSqlLite defaults to true, so a caller storing a server connection must pass false, or
        /// later reads will pick the SQLite file.
        /// </summary>
        public static void SetLocalConnection(string connectionString, bool isSqlLite = true)
        {
            SettingsHelper.SetConnectionString(connectionString);
            SettingsHelper.SetUseSqlLite(isSqlLite);
        }
	}
}
