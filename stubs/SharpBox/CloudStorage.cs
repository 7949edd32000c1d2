// Stands in for AppLimit.CloudComputing.SharpBox (SharpBox cloud-storage library): CloudStorage,
// its entries and token. The account's files live in the local folder that the environment
// variable SHARPBOX_ACCOUNT_DIR names, which takes the place of the Dropbox server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AppLimit.CloudComputing.SharpBox.StorageProvider.DropBox;

namespace AppLimit.CloudComputing.SharpBox
{
    public enum nSupportedCloudConfigurations
    {
        DropBox
    }

    public interface ICloudStorageAccessToken
    {
    }

    public interface ICloudFileSystemEntry
    {
        string Name { get; }
        DateTime Modified { get; }
        ICloudDirectoryEntry Parent { get; }
    }

    public interface ICloudDirectoryEntry : ICloudFileSystemEntry, IEnumerable<ICloudFileSystemEntry>
    {
    }

    public class CloudStorage
    {
        private string accountFolder;

        public static DropBoxConfiguration GetCloudConfigurationEasy(nSupportedCloudConfigurations configuration)
        {
            return new DropBoxConfiguration();
        }

        /// <summary>Connects to the account folder; fails when it does not exist.</summary>
        public ICloudStorageAccessToken Open(DropBoxConfiguration configuration, ICloudStorageAccessToken token)
        {
            // Neither the configuration nor the token is checked, and the token given comes back
            // as it is, unlike SharpBox, which opens a connection to Dropbox with them.
            string folder = Environment.GetEnvironmentVariable("SHARPBOX_ACCOUNT_DIR");
            if (!Directory.Exists(folder))
                throw new IOException("The storage account can not be opened.");
            accountFolder = folder;
            return token;
        }

        public void Close()
        {
            accountFolder = null;
        }

        /// <summary>The folder at a path like "/Apps/Name/" below the account.</summary>
        public ICloudDirectoryEntry GetFolder(string path)
        {
            return new DirectoryEntry(Path.Combine(accountFolder, path.Trim('/')));
        }

        public ICloudFileSystemEntry UploadFile(Stream source, string name, ICloudDirectoryEntry target)
        {
            string file = Path.Combine(((DirectoryEntry)target).FullPath, name);
            using (FileStream stream = File.Create(file))
                source.CopyTo(stream);
            return new FileEntry(file);
        }

        public void DownloadFile(string name, ICloudDirectoryEntry parent, Stream target)
        {
            using (FileStream stream = File.OpenRead(Path.Combine(((DirectoryEntry)parent).FullPath, name)))
                stream.CopyTo(target);
        }

        public bool DeleteFileSystemEntry(ICloudFileSystemEntry entry)
        {
            File.Delete(((FileEntry)entry).FullPath);
            return true;
        }

        public void SerializeSecurityTokenToStream(ICloudStorageAccessToken token, Stream stream)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(((DropBoxToken)token).Value);
            stream.Write(bytes, 0, bytes.Length);
        }

        public ICloudStorageAccessToken DeserializeSecurityToken(Stream stream)
        {
            return new DropBoxToken(new StreamReader(stream, Encoding.UTF8).ReadToEnd());
        }
    }

    internal class DropBoxToken : ICloudStorageAccessToken
    {
        internal readonly string Value;

        internal DropBoxToken(string value)
        {
            Value = value;
        }
    }

    internal class FileEntry : ICloudFileSystemEntry
    {
        internal readonly string FullPath;

        internal FileEntry(string fullPath)
        {
            FullPath = fullPath;
        }

        public string Name { get { return Path.GetFileName(FullPath); } }
        public DateTime Modified { get { return File.GetLastWriteTime(FullPath); } }
        public ICloudDirectoryEntry Parent { get { return new DirectoryEntry(Path.GetDirectoryName(FullPath)); } }
    }

    internal class DirectoryEntry : FileEntry, ICloudDirectoryEntry
    {
        internal DirectoryEntry(string fullPath) : base(fullPath)
        {
        }

        public IEnumerator<ICloudFileSystemEntry> GetEnumerator()
        {
            return Directory.GetDirectories(FullPath).Select(d => (ICloudFileSystemEntry)new DirectoryEntry(d))
                .Concat(Directory.GetFiles(FullPath).Select(f => new FileEntry(f))).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
