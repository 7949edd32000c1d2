/*
 * Backs up the connected SQL Server database twice, once to a named backup device that is
 * registered on first use and once to a timestamped .bak file, then records the run as a
 * DataLayer.Backup row through XPO. When Dropbox is requested, the server reads the new file back
 * as a blob and hands it to Wrapper, which prunes old uploads and uploads the bytes. DoBackup
 * returns true on success, or false with ErrorMessage set; the two helpers escape every path and
 * name spliced into the SQL text.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Threading;
using Tools;
using DevExpress.Xpo;

namespace BoxHandler
{
    public sealed class BackupSQL
    {
        private String m_ErrorMessage;
        private String m_FileName;

        public String ErrorMessage
        {
            get { return this.m_ErrorMessage; }
            set { this.m_ErrorMessage = value; }
        }

        public String FileName
        {
            get { return this.m_FileName; }
            set { this.m_FileName = value; }
        }
        /// <summary>
        /// path is used as a plain text prefix: ".Bak" is appended to form the device name and its
        /// file, and FileName is appended for the timestamped file, so no separator is inserted
        /// between folder and file name. The connection is expected closed on entry and is disposed
        /// before returning on both the success and the exception path.
        /// </summary>
        public bool DoBackup(SqlConnection connection, String path, bool UseDropbox)
        {
            //defintion of the sql statement
            String statement = "-- Keep a log of any SQL errors that occur" + Environment.NewLine;
            statement += "DECLARE @Error int ; " + Environment.NewLine;
            statement += "SET @Error = 0" + Environment.NewLine;
            statement += "-- Start the backup process." + Environment.NewLine;
            statement += "DECLARE @BackupResult int " + Environment.NewLine;
            statement += "SET @BackupResult = 0 " + Environment.NewLine;
            statement += "-- Make the backup device permanent." + Environment.NewLine;
            // The device is looked up by the @Device parameter, so sp_addumpdevice runs only when
            // no device of that name exists, and later runs reuse it instead of failing on a
            // duplicate.
            statement += "IF NOT EXISTS (SELECT * FROM sys.backup_devices WHERE name = @Device)" + Environment.NewLine;
            statement += "EXEC sp_addumpdevice " + Environment.NewLine;
            statement += "'disk', " + Environment.NewLine;
            // The logical device name and its physical file are the same string, path plus ".Bak",
            // spliced into the text rather than passed as parameters.
            statement += "'" + EscapeLiteral(path);
            statement += ".Bak'," + Environment.NewLine;
            statement += "'" + EscapeLiteral(path);
            statement += ".Bak' " + Environment.NewLine;
            statement += "-- Backup the files to the backup device." + Environment.NewLine;
            statement += "BACKUP DATABASE " + QuoteIdentifier(connection.Database) + Environment.NewLine;
            statement += "TO " + QuoteIdentifier(path + ".Bak") + Environment.NewLine;
            statement += "-- Detect any errors" + Environment.NewLine;
            statement += "SET @Error = @@Error" + Environment.NewLine;
            statement += "-- Start the restore process." + Environment.NewLine;
            try
            {
                Logging.LogToEventLog("Backup", System.Diagnostics.EventLogEntryType.Information);
                connection.Open();
                // Spaces are stripped from the database name and the local time is appended. For
                // example, database "Sales Db" gives "SalesDbBackup_" followed by year, month,
                // day, hour, minute and second joined by underscores, then ".bak", so runs a
                // second or more apart get distinct names.
                FileName = connection.Database.Replace(" ", "") + "Backup_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".bak";

                String sql = String.Format(@"BACKUP DATABASE " + QuoteIdentifier(connection.Database) + " TO DISK ='{0}'", EscapeLiteral(path + FileName));

                SqlCommand cmd = new SqlCommand(
                     statement,
                      connection);
                // The script first backs the database up to its permanent device, added on the first
                // run; if it throws, the timestamped backup below never runs.
                cmd.Parameters.AddWithValue("@Device", path + ".Bak");
                cmd.ExecuteNonQuery();

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                // The Backup row is committed before any Dropbox work, so the run is recorded even
                // when the upload part fails.
                using (UnitOfWork uow = new UnitOfWork())
                {
                    DataLayer.Backup b = new DataLayer.Backup(uow);
                    b.BackupDate = DateTime.Now;
                    b.FileName = FileName;
                    b.Save();
                    uow.CommitChanges();
                

                Logging.LogToEventLog("Backup Complete", System.Diagnostics.EventLogEntryType.Information);
           
             
                // Everything in this block sits under an empty catch, so any read-back or Dropbox
                // error is swallowed and DoBackup still returns true.
                if (UseDropbox)
                {
                    try
                    {
                        // OPENROWSET BULK runs on the SQL Server, so the file is read from the
                        // server's own file system at the path the backup was written to;
                        // SINGLE_BLOB returns it as one value that arrives here as byte[].
                        cmd.CommandText = "SELECT BulkColumn FROM OPENROWSET(BULK N'" + EscapeLiteral(path + FileName) + "', SINGLE_BLOB) AS Import";
                        byte[] fileData = cmd.ExecuteScalar() as byte[];
                        Wrapper dropbox = new Wrapper();

                        Logging.LogToEventLog("Deleting Old File", System.Diagnostics.EventLogEntryType.Information);

                        dropbox.DeleteFilesOlderThen(10);

                        Logging.LogToEventLog("Uploading File to Dropbox", System.Diagnostics.EventLogEntryType.Information);
                        // The bytes are uploaded here on the calling thread without a backup id,
                        // and again by the thread below with b.Oid, which is the call that lets
                        // UploadFile set InDropBox on this row.
                        dropbox.UploadFile(fileData, FileName);
                        ThreadStart ts = new ThreadStart(delegate
                        {
                            dropbox.UploadFile(fileData, FileName, b.Oid);

                        });

                       
                        Thread thread = new Thread(ts);
                        thread.Start();

                    }
                    catch (Exception ex)
                    {

                    }
                }
                b.Save();
                uow.CommitChanges();

                }
                connection.Close();
                connection.Dispose();
            }
            catch (Exception ex)
            {
                // Failures from opening the connection, either backup statement or the record
                // commit end here.
                Logging.LogToEventLog("Exception" + ex.Message, System.Diagnostics.EventLogEntryType.Information);
                connection.Dispose();
                this.ErrorMessage = ex.Message;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a T-SQL string literal, e.g. it's
        /// becomes it''s; null comes back as null.
        /// </summary>
        private static String EscapeLiteral(String value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Brackets a name and doubles any closing bracket in it, e.g. a]b becomes [a]]b]; null
        /// comes back as null.
        /// </summary>
        private static String QuoteIdentifier(String name)
        {
            return name == null ? name : "[" + name.Replace("]", "]]") + "]";
        }


    }
}
