using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Support
{
    /// <summary>
    /// Keeps the licence in the file at LicensePath, with the trial state and the settings bytes
    /// in files beside it. A licence only counts as valid once a validation returned Ok.
    /// </summary>
    internal sealed class LicenseManager : IDisposable
    {
        #region Fields...
        private int[] features = new int[0];
        #endregion Fields...

        #region Properties...
        internal string ProductId { get; set; }

        internal string LicenseKey { get; set; }

        internal string LicensePath { get; set; }

        internal string SecretKey { get; set; }

        internal string LicensedTo { get; set; }

        internal bool UsesRuntimeKey { get; set; }

        internal bool CheckClock { get; set; } = true;

        internal DateTime ValidUntil { get; private set; }

        internal string CustomData { get; private set; } = string.Empty;

        internal TrimmedXValidationResult ValidationResult { get; private set; }
        #endregion Properties...

        #region Member functions...
        /// <summary>
        /// Validation asks the licence server; its stand-in here always refuses.
        /// </summary>
        internal bool Validate(LicenseRequest request)
        {
            ValidationResult = TrimmedXValidationResult.ServerRefused;
            return false;
        }

        internal void RequestLicenseKey()
        {
            Validate(new LicenseRequest(this));
        }

        /// <summary>
        /// The key saved into a design-time licence context in place of the licence key: its
        /// SHA-256 hash.
        /// </summary>
        internal string CreateRuntimeKey()
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(LicenseKey)));
            }
        }

        internal bool HasLicense()
        {
            if (!File.Exists(LicensePath))
            {
                return false;
            }
            // Read through File like File.Exists above; XElement.Load would take the path as a URI.
            XElement license = XElement.Parse(File.ReadAllText(LicensePath));
            LicensedTo = (string)license.Element("LicensedTo");
            ValidUntil = (DateTime)license.Element("ValidUntil");
            features = ((string)license.Element("Features")).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(int.Parse).ToArray();
            CustomData = (string)license.Element("CustomData");
            return true;
        }

        internal bool Save()
        {
            new XElement("License",
                new XElement("ProductId", ProductId),
                new XElement("LicensedTo", LicensedTo),
                new XElement("ValidUntil", ValidUntil),
                new XElement("Features", string.Join(",", features)),
                new XElement("CustomData", CustomData)).Save(LicensePath);
            return true;
        }

        internal bool RemoveLicense()
        {
            if (!File.Exists(LicensePath))
            {
                return false;
            }
            File.Delete(LicensePath);
            return true;
        }

        internal bool IsExpired()
        {
            return ValidUntil < DateTime.Now;
        }

        internal bool HasThisFeature(int feature)
        {
            return features.Contains(feature);
        }

        internal void SaveTrialState(byte[] data)
        {
            File.WriteAllBytes(Path.ChangeExtension(LicensePath, ".trial"), data);
        }

        internal byte[] LoadTrialState()
        {
            string path = Path.ChangeExtension(LicensePath, ".trial");
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        internal void SaveSettings(byte[] data)
        {
            File.WriteAllBytes(Path.ChangeExtension(LicensePath, ".settings"), data);
        }

        internal byte[] LoadSettings()
        {
            string path = Path.ChangeExtension(LicensePath, ".settings");
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// Drops the last validation result and the licence details read from the file.
        /// </summary>
        internal void Release()
        {
            ValidationResult = TrimmedXValidationResult.NotValidated;
            LicensedTo = null;
            ValidUntil = DateTime.MinValue;
            CustomData = string.Empty;
            features = new int[0];
        }

        public void Dispose()
        {
            Release();
        }
        #endregion Member functions...
    }
}
