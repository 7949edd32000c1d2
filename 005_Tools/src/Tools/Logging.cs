/*
 * Writes log entries as records in the database through XPO, with a helper that sends messages
 * there under fixed store, user and application values.
 */
using DataLayer;
using DevExpress.Xpo;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Tools
{
    public sealed class Logging
    {


        /// <summary>
        /// Adds a log entry to the windows event log
        /// </summary>
        /// <param name="message">The log entry to add</param>
        public static void LogToEventLog(string message, EventLogEntryType type)
        {
            try
            {
                // Entries go to the database with store 1, user 1 and application "Tools".
                LogToDataBase(message, 1,1,"Tools");
            }
            catch (Exception e)
            {
                // Any failure while logging is shown to the user in a message box instead of being
                // thrown.
                DevExpress.XtraEditors.XtraMessageBox.Show(
                                    "Can not add entries to the EventLog");
            }
        }

        public static void LogToDataBase(string message, int storeId, int userId, string applicationName)
        {
            // Nothing is written and no error is raised when no default data layer has been set
            // up.
            if (XpoDefault.DataLayer == null)
                return;
            using (var session = new UnitOfWork(XpoDefault.DataLayer))
            {
                DataLayer.Logging log = new DataLayer.Logging(session)
                {
                    ApplicationName = applicationName,
                    DateTime = DateTime.Now,
                    EventDescription = message,
                    StoreId = storeId,
                    UserId = userId
                };
                // The record is committed only when the unit of work is in a transaction, and the
                // session is disposed when the using block ends.
                if (session.InTransaction)
                {
                    session.CommitChanges();
                }
            }
        }
    }
}
