/*
 * Runs the storage backup flow against a new SQLite database in the temp folder. It gets an access
 * token and stores its serialized bytes in a SystemSetting row beside a Backup row. It commits
 * both rows before the Wrapper is created. Then it prints whether the Wrapper is configured,
 * uploads the database file under the backup's name and Oid, and lists the backup folder.
 */
using System;
using System.IO;
using AppLimit.CloudComputing.SharpBox;
using AppLimit.CloudComputing.SharpBox.StorageProvider.DropBox;
using BoxHandler;
using DataLayer;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace BoxHandlerExample
{
    /// <summary>
    /// Signs in to the storage account, keeps the token in the SystemSetting row, uploads the
    /// example's own database file as a backup and lists the backup folder.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            string database = Path.Combine(Path.GetTempPath(), "BoxHandlerExample.db");
            // Deleting first gives each run an empty database; File.Delete does not throw when the
            // file is absent.
            File.Delete(database);
            // The parameterless UnitOfWork below uses this default layer, and DatabaseAndSchema
            // creates the file and its tables.
            XpoDefault.DataLayer = XpoDefault.GetDataLayer(SQLiteConnectionProvider.GetConnectionString(database, ""), AutoCreateOption.DatabaseAndSchema);

            DropBoxConfiguration configuration = CloudStorage.GetCloudConfigurationEasy(nSupportedCloudConfigurations.DropBox);
            DropBoxRequestToken requestToken = DropBoxStorageProviderTools.GetDropBoxRequestToken(configuration, "key", "secret");
            // The request token is exchanged, with the same key and secret, for the token that is
            // kept.
            ICloudStorageAccessToken token = DropBoxStorageProviderTools.ExchangeDropBoxRequestTokenIntoAccessToken(configuration, "key", "secret", requestToken);
            Backup backup;
            using (UnitOfWork uow = new UnitOfWork())
            using (MemoryStream stream = new MemoryStream())
            {
                new CloudStorage().SerializeSecurityTokenToStream(token, stream);
                new SystemSetting(uow) { DropBoxAuth = stream.ToArray() };
                // The name is the current time formatted as year_month_day_hour_minute_second,
                // with a .bak extension.
                backup = new Backup(uow) { BackupDate = DateTime.Now, FileName = "ShopBackup_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".bak" };
                uow.CommitChanges();
            }

            Wrapper wrapper = new Wrapper();
            Console.WriteLine("Configured: " + wrapper.IsConfigured());
            // The upload reads the file only after the commit, so the uploaded copy can hold the
            // rows written above.
            Console.WriteLine("Uploaded " + backup.FileName + ": " + wrapper.UploadFile(File.ReadAllBytes(database), backup.FileName, backup.Oid));
            Console.WriteLine("Backup folder:");
            foreach (ICloudFileSystemEntry file in wrapper.GetFiles())
            {
                Console.WriteLine("  " + file.Name + "  " + file.Modified);
            }
        }
    }
}
