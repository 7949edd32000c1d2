/*
 * Tests the BoxHandler types against a fresh SQLite data layer. The first test points
 * SHARPBOX_ACCOUNT_DIR at a new temporary folder and expects uploads to land in
 * Apps/PostsServerBackup under it. It then stores a serialized access token in the only
 * SystemSetting so that Wrapper counts as configured, and runs upload, listing, download and
 * age-based deletion against that folder. The second test checks that BackupSQL reports a
 * connection failure.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using AppLimit.CloudComputing.SharpBox;
using AppLimit.CloudComputing.SharpBox.StorageProvider.DropBox;
using BoxHandler;
using DataLayer;
using DevExpress.Xpo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Both tests replace the static XpoDefault.DataLayer, so the class joins the XpoDefault
    /// collection, whose tests xUnit runs one at a time.
    /// </summary>
    [Collection("XpoDefault")]
    public class BoxHandlerTests
    {
        [Fact]
        public void WrapperUploadsListsDownloadsAndCleansTheBackupFolder()
        {
            string account = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string backups = Path.Combine(account, "Apps", "PostsServerBackup");
            Directory.CreateDirectory(Path.Combine(backups, "Old"));
            Environment.SetEnvironmentVariable("SHARPBOX_ACCOUNT_DIR", account);
            // A new temporary database file each time, so the single SystemSetting that the test
            // later reads with Single() is the one created here.
            XpoDefault.DataLayer = DataLayerTests.NewDataLayer();
            int backupId;
            using (UnitOfWork uow = new UnitOfWork())
            {
                new SystemSetting(uow);
                Backup backup = new Backup(uow) { FileName = "Shop.bak" };
                uow.CommitChanges();
                backupId = backup.Oid;
            }
            Wrapper wrapper = new Wrapper();
            // No token is stored in the setting yet.
            Assert.False(wrapper.IsConfigured());

            DropBoxConfiguration configuration = CloudStorage.GetCloudConfigurationEasy(nSupportedCloudConfigurations.DropBox);
            ICloudStorageAccessToken token = DropBoxStorageProviderTools.ExchangeDropBoxRequestTokenIntoAccessToken(configuration, "key", "secret",
                DropBoxStorageProviderTools.GetDropBoxRequestToken(configuration, "key", "secret"));
            using (UnitOfWork uow = new UnitOfWork())
            using (MemoryStream stream = new MemoryStream())
            {
                new CloudStorage().SerializeSecurityTokenToStream(token, stream);
                // The serialized token bytes go into DropBoxAuth, and that is what turns
                // IsConfigured from false to true.
                new XPCollection<SystemSetting>(uow).Single().DropBoxAuth = stream.ToArray();
                uow.CommitChanges();
            }
            Assert.True(wrapper.IsConfigured());

            byte[] data = { 1, 2, 3 };
            // Passing the backup's key is expected to mark that Backup as InDropBox; the second
            // upload passes none.
            Assert.True(wrapper.UploadFile(data, "Shop.bak", backupId));
            Assert.True(wrapper.UploadFile(new byte[] { 9 }, "Older.bak"));
            // Backdating Older.bak by 11 days puts it past the 10-day limit used below, while
            // Shop.bak, written just now, stays inside it.
            File.SetLastWriteTime(Path.Combine(backups, "Older.bak"), DateTime.Now.AddDays(-11));
            // A new unit of work reads from the data layer, so the flag must already have been
            // committed.
            Assert.True(new UnitOfWork().GetObjectByKey<Backup>(backupId).InDropBox);
            Assert.Equal(new[] { "Older.bak", "Shop.bak" }, wrapper.GetFiles().Select(f => f.Name).OrderBy(n => n));
            Assert.Equal(data, wrapper.DownloadFile(wrapper.GetFiles().Single(f => f.Name == "Shop.bak")).ToArray());

            wrapper.DeleteFilesOlderThen(10);
            Assert.Equal(new[] { "Shop.bak" }, wrapper.GetFiles().Select(f => f.Name));
            // Deleting old files must leave the Old subfolder in place.
            Assert.True(Directory.Exists(Path.Combine(backups, "Old")));
        }

        [Fact]
        public void DoBackupReturnsFalseWithTheErrorWhenTheConnectionCannotOpen()
        {
            XpoDefault.DataLayer = DataLayerTests.NewDataLayer();
            BackupSQL backup = new BackupSQL();
            // Loopback port 1 with a 2-second timeout makes the open fail quickly. DoBackup must
            // then return false, set ErrorMessage and leave FileName null.
            Assert.False(backup.DoBackup(new SqlConnection("Data Source=127.0.0.1,1;Initial Catalog=Shop;User ID=sa;Password=none;Connect Timeout=2"), Path.GetTempPath(), false));
            Assert.False(string.IsNullOrEmpty(backup.ErrorMessage));
            Assert.Null(backup.FileName);
        }
    }
}
