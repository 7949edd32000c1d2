/*
 * Connects the application to Dropbox through SharpBox. GetRequestToken runs the one-time
 * authorization and stores the access token as bytes in the first SystemSetting row, and every
 * later operation reads that token back to open a fresh CloudStorage session. Listing, pruning and
 * uploading work on the "/Apps/PostsServerBackup/" folder, and each operation closes its session
 * before returning. UploadFile can also flag the matching Backup row as stored in Dropbox.
 */
using System;
using AppLimit.CloudComputing.SharpBox;
using AppLimit.CloudComputing.SharpBox.StorageProvider.DropBox;
using AppLimit.CloudComputing.SharpBox.StorageProvider;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DataLayer;
using System.Linq;
using System.Collections.Generic;
using Tools;

namespace BoxHandler
{
    public sealed class Wrapper
    {
        /// <summary>
        /// AppKey and AppSecret identify the application to Dropbox in the token request and
        /// exchange in GetRequestToken.
        /// </summary>
        private const string AppKey = "YOUR_DROPBOX_APP_KEY";

        private const string AppSecret = "YOUR_DROPBOX_APP_SECRET";

        /// <summary>
        /// Opens the authorization page in the default browser, then blocks on a Yes/No dialog, so
        /// the user must approve in the browser before answering. Only Yes exchanges the request
        /// token for an access token and stores it. A null configuration does nothing, and any
        /// exception is replaced by one carrying the DropBoxUnConfiged resource text.
        /// </summary>
        public void GetRequestToken()
        {
            try
            {
                DropBoxConfiguration configuration = CloudStorage.GetCloudConfigurationEasy(nSupportedCloudConfigurations.DropBox) as DropBoxConfiguration;
                if (configuration != null)
                {
                    configuration.AuthorizationCallBack = new Uri(Res.Resources1.AdServerSettings);
                    DropBoxRequestToken token = DropBoxStorageProviderTools.GetDropBoxRequestToken(configuration, AppKey, AppSecret);
                    string url = DropBoxStorageProviderTools.GetDropBoxAuthorizationUrl(configuration, token);
                    Process.Start(url);

                    DialogResult result = XtraMessageBox.Show(Res.Resources1.DropboxAuth, Res.Resources1.DropboxAuthTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        ICloudStorageAccessToken accessToken = DropBoxStorageProviderTools.ExchangeDropBoxRequestTokenIntoAccessToken(configuration, AppKey, AppSecret, token);
                        this.StoreAuthorizationToken(accessToken);

                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception(Res.Resources1.DropBoxUnConfiged);
            }
        }

        /// <summary>
        /// Serializes the token through an opened session and writes the bytes to the first
        /// SystemSetting row, so at least one such row must exist; GetAuthorizationToken reads the
        /// same row back.
        /// </summary>
        private void StoreAuthorizationToken(ICloudStorageAccessToken accessToken)
        {
            DropBoxConfiguration configuration = CloudStorage.GetCloudConfigurationEasy(nSupportedCloudConfigurations.DropBox) as DropBoxConfiguration;
            using (MemoryStream stream = new MemoryStream())
            {
                CloudStorage storage = new CloudStorage();
                storage.Open(configuration, accessToken);
                storage.SerializeSecurityTokenToStream(accessToken, stream);
                storage.Close();
                byte[] storedAccessToken = stream.ToArray();

                using (UnitOfWork uow = new UnitOfWork())
                {
                    XPCollection<DataLayer.SystemSetting> coll = new XPCollection<DataLayer.SystemSetting>(uow);
                    DataLayer.SystemSetting setting = coll.FirstOrDefault();
                    setting.DropBoxAuth = storedAccessToken;
                    setting.Save();
                    uow.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Returns null when no token has been stored, which GetDropBox turns into the
        /// DropBoxUnConfiged exception.
        /// </summary>
        private ICloudStorageAccessToken GetAuthorizationToken()
        {

            using (UnitOfWork uow = new UnitOfWork())
            {
                XPCollection<DataLayer.SystemSetting> coll = new XPCollection<DataLayer.SystemSetting>(uow);
                DataLayer.SystemSetting setting = coll.FirstOrDefault();
                byte[] rawToken = setting.DropBoxAuth;

                if(rawToken == null)
                       return null;
                using (MemoryStream stream = new MemoryStream(rawToken))
                {
                    CloudStorage storage = new CloudStorage();
                    return storage.DeserializeSecurityToken(stream);

                }
            }
        }

        /// <summary>
        /// ToList materializes the entries before Close, so callers can enumerate them after the
        /// session ends; subfolders are filtered out, leaving only files.
        /// </summary>
        public IEnumerable<ICloudFileSystemEntry> GetFiles() {

            CloudStorage storage = GetDropBox();
            var root = storage.GetFolder("/Apps/PostsServerBackup/");
            var files = root.Select(fse => new
            {
                fse,
                isDirectory = fse is ICloudDirectoryEntry
            })
                        .Where(t => !t.isDirectory)
                            .Select(t => t.fse).ToList();
            storage.Close();
            return files;
        }

        /// <summary>
        /// An entry is deleted when Modified plus days is before now. For example, with 10 days a
        /// file modified 11 days ago is removed and one modified 9 days ago is kept. The listing
        /// comes from GetFiles' own session, while deletion uses this one.
        /// </summary>
        public void DeleteFilesOlderThen(int days)
        {
            CloudStorage storage = GetDropBox();
            IEnumerable<ICloudFileSystemEntry> files = this.GetFiles();
            IEnumerable<ICloudFileSystemEntry> toDelete = files.Where(f => f.Modified.AddDays(days) < System.DateTime.Now);
            foreach (ICloudFileSystemEntry item in toDelete)
            {
                storage.DeleteFileSystemEntry(item);
            }
            storage.Close();
        }


        /// <summary>
        /// The content is written into a new MemoryStream that the caller receives and must
        /// dispose.
        /// </summary>
        public MemoryStream DownloadFile(ICloudFileSystemEntry fse)
        {
            CloudStorage storage = this.GetDropBox();
            MemoryStream ms = new MemoryStream();

            storage.DownloadFile(fse.Name, fse.Parent, ms);
            storage.Close();

            return ms;

        }

        /// <summary>
        /// True only when a token is stored and a session opens; any exception, including the one
        /// for a missing token, yields false.
        /// </summary>
        public bool IsConfigured()
        {
            try
            {
                this.GetDropBox().Close();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false on any exception instead of throwing, closing the session if one was
        /// opened. When backupId matches no Backup row, the upload still returns true and nothing
        /// is flagged.
        /// </summary>
        public bool UploadFile(byte[] sourceBytes, string targetFileName, int backupId = 0)
        {
            CloudStorage storage = null;
            try
            {
                MemoryStream stream = new MemoryStream(sourceBytes);
                storage = this.GetDropBox();
                storage.UploadFile(stream, targetFileName, storage.GetFolder("/Apps/PostsServerBackup/"));
                storage.Close();

                using (UnitOfWork uow = new UnitOfWork())
                {
                    DataLayer.Backup b = uow.GetObjectByKey<DataLayer.Backup>(backupId);
                    if (b != null)
                    {
                        b.InDropBox = true;
                        b.Save();
                        uow.CommitChanges();
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                if (storage != null)
                    storage.Close();
                return false;
            }
        }
        
        /// <summary>
        /// Each call opens a new session that the caller must Close; it throws when no token is
        /// stored.
        /// </summary>
        private CloudStorage GetDropBox()
        {
            DropBoxConfiguration config = CloudStorage.GetCloudConfigurationEasy(nSupportedCloudConfigurations.DropBox) as DropBoxConfiguration;

            ICloudStorageAccessToken accessToken = this.GetAuthorizationToken();
            if (accessToken == null)
            {
                throw new Exception(Res.Resources1.DropBoxUnConfiged);
            }

            CloudStorage cloudStorage = new CloudStorage();
            cloudStorage.Open(config, accessToken);

            return cloudStorage;
        }

        
        

    }

}
