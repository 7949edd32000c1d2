/*
 * Keeps application settings in an XML file under the machine-wide common application data folder.
 * The static constructor builds the file path and loads the file once, on first use of the helper.
 * After that, getters read the in-memory AppSettings instance, and each setter changes one
 * property and rewrites the whole file. AppSettings serializes itself with XmlSerializer.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
namespace Tools
{
    public static class SettingsHelper
    {
        private static string settingsPath;
        private static readonly AppSettings appSettings;

        static SettingsHelper()
        {
            // The path is joined with a literal backslash, so it relies on Windows path syntax.
            settingsPath = Environment.GetFolderPath(
                Environment.SpecialFolder.CommonApplicationData) +
                    @"\EasyXpo\Settings.xml";
            
            appSettings = new AppSettings(settingsPath);
            // The file is read only here, once per process, so later edits by another process are
            // not seen.
            appSettings.LoadFromFile();
        }
        #region getter setter methods
        public static string GetConnectionString()
        {
            return appSettings.ConnectionString;
        }

        public static void SetConnectionString(string connectionString)
        {
            appSettings.ConnectionString = connectionString;
            // SaveToFile writes every property, so PurchaseUrl as loaded is written back
            // unchanged.
            appSettings.SaveToFile();
        }

        public static bool GetUseSqlLite()
        {
            return appSettings.UseSqlLite;
        }

        public static void SetUseSqlLite(bool useSqlLite)
        {
            appSettings.UseSqlLite = useSqlLite;
            appSettings.SaveToFile();
        }

        public static string GetPurchaseUrl()
        {
            return appSettings.PurchaseUrl;
        }
        #endregion
    }

    [Serializable]
    public sealed class AppSettings
    {
        private string _path;
        
        /// <summary>
        /// XmlSerializer uses this parameterless constructor, and instances built this way have no
        /// path set.
        /// </summary>
        public AppSettings()
        {
        }
        public AppSettings(string path)
        {
            _path = path;
        }
        #region properties
        public string PurchaseUrl { get; set; }

        public string ConnectionString { get; set; }

        public bool UseSqlLite { get; set; }
        #endregion
        #region serializing methods
        public void SaveToFile()
        {
            // FileMode.Create truncates any existing file before the new XML is written.
            using (FileStream fs = new FileStream(_path, FileMode.Create, FileAccess.ReadWrite))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                serializer.Serialize(fs, this);
            }
        }

        public void LoadFromFile()
        {
            try
            {
                // If the file is missing, OpenOrCreate creates an empty one. Deserializing that
                // empty stream throws, and the catch leaves the defaults: null strings and false.
                using (FileStream reader = new FileStream(_path, FileMode.OpenOrCreate))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(AppSettings));
                    AppSettings settings = (AppSettings)deserializer.Deserialize(reader);
                    // The loaded values are copied into this instance because the helper keeps
                    // this object in a readonly field.
                    PurchaseUrl = settings.PurchaseUrl;
                    ConnectionString = settings.ConnectionString;
                    UseSqlLite = settings.UseSqlLite;
                }
            }
            catch (Exception)
            {
                AppSettings settings = new AppSettings();
            }
        }
        #endregion
    }
}
