/*
 * Loads, validates and changes the application license, exposing what the license grants through
 * properties. A license manager is built with fixed product data and a license file under the
 * common application data folder, and the constructors then run Validate. When no license exists,
 * or an expired one is met at first load, Validate writes a trial license and asks for validation
 * again. It then reads the feature flags and the '#'-separated custom data, and makes sure a
 * matching Store row exists. The manager, session and store are static, so every instance shares
 * them.
 */
using Support;
using DataLayer;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Security;

namespace Tools
{
    public sealed class Licensing : IDisposable
    {
        /// <summary>
        /// Static and shared by every instance; InitLicense replaces it, and Dispose on any
        /// instance disposes the one all others use.
        /// </summary>
        private static LicenseManager _license;
        /// <summary>
        /// Static: set only by the session constructor, so a session passed once stays in use for
        /// later instances built without one.
        /// </summary>
        private static UnitOfWork _session;
        private bool _isValid;
        private List<Feature> _licensedFeatures;
        private int _storeId;
        private string _errorMessage;
        private int _validDays;
        private string _licencedTo;
        private DateTime _validUntil;
        private string _storeName;

        /// <summary>
        /// Read once, when the type is first used.
        /// </summary>
        private static string PurchaseUrl = SettingsHelper.GetPurchaseUrl();
        private static string licensePath =
           Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\license.xml";
        private int _counterId;
        private static Store _store;
        private Guid _planEasyNowSchoolUid;

        /// <summary>
        /// Manages the application License
        /// </summary>
        /// <param name="isFirstLoad">Loading during application start up or not. true - it is, false - it isn't</param>
        public Licensing(bool isFirstLoad)
        {
            // The defaults are set before Validate runs, so any path that returns early leaves
            // IsValid false and no features.
            IsValid = false;
            LicensedFeatures = new List<Feature>();
            StoreId = 0;
            InitLicense();
            Validate(isFirstLoad);
        }

        /// <summary>
        /// Manages the application License
        /// </summary>
        /// <param name="session">A session to work with</param>
        /// <param name="isFirstLoad">Loading during application start up or not. true - it is, false - it isn't</param>
        public Licensing(UnitOfWork session, bool isFirstLoad)
        {
            // A null session is replaced by a new unit of work on the default data layer, so
            // Validate always has a session to query.
            _session = session ?? new UnitOfWork(XpoDefault.DataLayer);
            IsValid = false;
            LicensedFeatures = new List<Feature>();
            StoreId = 0;
            InitLicense();
            Validate(isFirstLoad);
        }

        #region public properties

        public bool IsValid
        {
            get { return _isValid; }
            private set { _isValid = value; }
        }
        public List<Feature> LicensedFeatures
        {
            get { return _licensedFeatures; }
            private set { _licensedFeatures = value; }
        }
        public int StoreId
        {
            get { return _storeId; }
            private set { _storeId = value; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            private set { _errorMessage = value; }
        }
        public int ValidDays
        {
            get { return _validDays; }
            private set { _validDays = value; }
        }
        public string LicencedTo
        {
            get { return _licencedTo; }
            private set { _licencedTo = value; }
        }
        public DateTime ValidUntil
        {
            get { return _validUntil; }
            private set { _validUntil = value; }
        }
        public string StoreName
        {
            get { return _storeName; }
            set { _storeName = value; }
        }
        public int CounterId
        {
            get { return _counterId; }
            set { _counterId = value; }
        }
        public static Store Store
        {
            get { return _store; }
            set { _store = value; }
        }
        public Guid PlanEasyNowSchoolUid
        {
            get { return _planEasyNowSchoolUid; }
            set { _planEasyNowSchoolUid = value; }
        }

        #endregion

        /// <summary>
        /// The order matters: Validate casts index i to Feature for license feature number i + 1,
        /// so Standard is feature 1 and OnlineBackup is feature 6.
        /// </summary>
        public enum Feature
        {
            Standard,
            Professional,
            Enterprise,
            PlanEasy,
            Counter,
            OnlineBackup
        }

        /// <summary>
        /// Dispose the internal variables used in this object
        /// </summary>
        public void Dispose()
        {
            if (_license != null)
                _license.Dispose();
        }

        private static void InitLicense()
        {
            // Each call makes a new manager and drops the reference to the earlier one without
            // disposing it.
            _license = new LicenseManager()
            {
                ProductId = ProductCatalog.CurrentProduct,
                LicenseKey = "<LICENSE_KEY>"
            };
            _license.ProductId = ProductCatalog.CurrentProduct;
            _license.LicensePath = licensePath;
            _license.SecretKey = "<SECRET_KEY>";
        }

        /// <summary>
        /// Changes the application License
        /// </summary>
        public void ChangeLicense()
        {
            // A fresh manager is made so the license request starts from the current file rather
            // than from the state left by the last validation.
            InitLicense();
            var licenseRequest = new LicenseRequest(_license)
            {
                ApplicationName = "Tools",
                PurchaseUrl = PurchaseUrl
            };
            if (!_license.Validate(licenseRequest))
            {
                IsValid = false;
                return;
            }
            IsValid = true;
            bool result = _license.Save();
            // Passing false keeps an expired license from being replaced by a trial, then reloads
            // features, store data and IsValid from the saved license.
            Validate(false);
        }

        /// <summary>
        /// Validates the application license
        /// </summary>
        /// <param name="isFirstLoad">Loading during the start up or not? true - yes, false - no</param>
        private void Validate(bool isFirstLoad)
        {
            bool result = _license.HasLicense();
            // The expired-license check applies only at first load; later calls keep an expired
            // license and let the ValidationResult check below mark it invalid.
            if (!result || (_license.IsExpired() && isFirstLoad != false))
            {
                if (Connection.UseSQLLite())
                {
                    _license.LicensedTo = "<TRIAL_SERIAL_NO>";
                }
                else
                {
                    _license.LicensedTo = "<TRIAL_LICENSED_TO>";
                }
                _license.Save();
                // After the trial owner is saved, the license is validated again; if that fails,
                // the method returns with IsValid false and no properties are filled in.
                var licenseRequest = new LicenseRequest(_license)
                {
                    ApplicationName = "Tools",
                    PurchaseUrl = PurchaseUrl
                };
                if (!_license.Validate(licenseRequest))
                {
                    IsValid = false;
                    return;
                }
            }
            if (_license.HasLicense())
            {
                // This value is provisional; the ValidationResult check at the end of the method
                // decides the final IsValid.
                IsValid = true;

                ValidUntil = _license.ValidUntil;
                // The loop runs i from 0 to 5, six checks in all. For example, if
                // HasThisFeature(3) is true, Enterprise is added. The list is appended to and not
                // cleared.
                for (var i = 0; i <= 5; i++)
                {
                    if (_license.HasThisFeature(i + 1))
                    {
                        LicensedFeatures.Add((Feature)i);
                    }
                }
                // Custom data has the form "KEY=value#KEY=value", for example
                // "STOREID=12#STORENAME=Main", which gives StoreId 12 and StoreName "Main".
                var infoStrings = _license.CustomData.Split('#');
                // A segment with no '=' or a number that will not parse throws. The error is
                // logged and the remaining segments are skipped, but values read before it are
                // kept.
                try
                {
                    for (var p = 0; p < infoStrings.GetLength(0); p++)
                    {
                        var nextInfo = infoStrings[p];
                        var data = nextInfo.Split('=');
                        // Keys are matched without regard to case, and keys that are not listed
                        // here are ignored.
                        switch (data[0].ToUpper())
                        {
                            case "STOREID":
                                StoreId = int.Parse(data[1]);
                                break;
                            case "LICENSEDTO":
                                LicencedTo = data[1];
                                break;
                            case "STORENAME":
                                StoreName = data[1];
                                break;
                            case "COUNTERID":
                                CounterId = int.Parse(data[1]);
                                break;
                            case "PEUID":
                                Guid peUid;
                                // An unparsable value leaves peUid as Guid.Empty.
                                Guid.TryParse(data[1],out peUid);
                                PlanEasyNowSchoolUid = peUid;
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logging.LogToEventLog(e.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                DateTime endDate = _license.ValidUntil;
                TimeSpan ts = endDate.Subtract(DateTime.Now);

                // Days counts whole days only, so 2.9 days left gives 2, and a past end date gives
                // zero or a negative number.
                ValidDays = ts.Days;
                var query = (from k in new XPQuery<Store>(_session ?? DevExpress.Xpo.Session.DefaultSession)
                             where k.StoreId == StoreId
                             select k).FirstOrDefault();
                if (query == null)
                {
                    // When no Store row has the licensed StoreId, one is created with the name
                    // from the custom data.
                    var store = new Store(_session ?? DevExpress.Xpo.Session.DefaultSession)
                    {
                        StoreId = StoreId,
                        StoreName = StoreName
                    };
                    if (_session != null)
                    {
                        // With a caller's session, changes are committed only if it is in a
                        // transaction, and then changed objects are reloaded.
                        if (_session.InTransaction)
                        {
                            _session.CommitChanges();
                            _session.ReloadChangedObjects();
                        }
                    }
                    else
                    {
                        // Without a session, the new store is saved through the default session it
                        // was created in.
                        store.Save();
                    }
                    query = store;
                }
                Store = query;
            }
            // Any validation result other than Ok overrides the earlier success, and the result
            // name becomes ErrorMessage.
            if (_license.ValidationResult != TrimmedXValidationResult.Ok)
            {
                IsValid = false;
                ErrorMessage = _license.ValidationResult.ToString();
                return;
            }
            IsValid = true;
        }

        /// <summary>
        /// Removes the license from the application
        /// </summary>
        public static void RemoveLicence()
        {
            // Being static, this may run before any instance exists, so the manager is created on
            // demand.
            if (_license == null)
                InitLicense();
            if (_license != null)
            {
                bool success = _license.RemoveLicense();
            }
        }
    }
}
