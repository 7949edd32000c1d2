/*
 * Holds the application-wide configuration as one XPO persistent record: layout sizes, credit,
 * gate and subscription switches, reward and points settings, reminder periods, company details
 * and logos, printing options with stored report data, card defaults, table images, measuring
 * units, language, login and log-off settings, fonts and account strings for an outside service.
 * Every setter goes through SetPropertyValue, so assignments mark the record changed for the
 * session to save. Three getters substitute defaults for unset values, three fields start with
 * initial values on new records, and AfterConstruction switches off a process-wide auto-save flag.
 */
using System;
using System.Drawing;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class SystemSetting : XPObject
    {
        /// <summary>
        /// RowCount and ColumnCount are plain integers with no range check; both read 0 until set.
        /// </summary>
        private int _rowCount;
        public int RowCount
        {
            get { return _rowCount; }
            set { SetPropertyValue("RowCount", ref _rowCount, value); }
        }

        private int _columnCount;
        public int ColumnCount
        {
            get { return _columnCount; }
            set { SetPropertyValue("ColumnCount", ref _columnCount, value); }
        }

        private bool _useCreditControl;
        /// <summary>
        /// UseCreditControl and the other plain bool flags read false on a new record unless a
        /// field initializer says otherwise, as it does for the two print flags further down.
        /// </summary>
        public bool UseCreditControl
        {
            get { return _useCreditControl; }
            set { SetPropertyValue("UseCreditControl", ref _useCreditControl, value); }
        }
        //Enable Use Subscription only 20141021
        private bool _useSubscriptionOnly;
        public bool UseSubscriptionOnly
        {
            get { return _useSubscriptionOnly; }
            set { SetPropertyValue("UseSubscriptionOnly", ref _useSubscriptionOnly, value); }
        }

        private string _colorText;
        /// <summary>
        /// ColorText, CheckMessae and the other string properties without a Size attribute get the
        /// library's default 100-character column.
        /// </summary>
        public string ColorText
        {
            get { return _colorText; }
            set { SetPropertyValue("ColorText", ref _colorText, value); }
        }

        private string _checkMessae;
        public string CheckMessae
        {
            get { return _checkMessae; }
            set { SetPropertyValue("CheckMessae", ref _checkMessae, value); }
        }

        private int _maxPeriodNum;
        /// <summary>
        /// MaxPeriodNum is an unchecked int; zero or negative values are stored as given.
        /// </summary>
        public int MaxPeriodNum
        {
            get { return _maxPeriodNum; }
            set { SetPropertyValue("MaxPeriodNum", ref _maxPeriodNum, value); }
        }
        private string _currentCurrency;
        /// <summary>
        /// CurrentCurrency and TextSeparator are free strings of up to 100 characters, and nothing
        /// here checks their content.
        /// </summary>
        public string CurrentCurrency
        {
            get { return _currentCurrency; }
            set { SetPropertyValue("CurrentCurrency", ref _currentCurrency, value); }
        }
        private string _textSeparator;
        public string TextSeparator
        {
            get { return _textSeparator; }
            set { SetPropertyValue("TextSeparator", ref _textSeparator, value); }
        }

        /// <summary>
        /// XPO needs this session-bound constructor to create and load records; each new record is
        /// attached to the given session.
        /// </summary>
        public SystemSetting(Session session) : base(session) { }
        private int _openGateTime;
        /// <summary>
        /// OpenGateTime and UseGateControl are stored independently; the time reads 0 on a new
        /// record even when gate control is switched on.
        /// </summary>
        public int OpenGateTime
        {
            get { return _openGateTime; }
            set { SetPropertyValue("OpenGateTime", ref _openGateTime, value); }
        }
        private bool _useGateControl;
        public bool UseGateControl
        {
            get { return _useGateControl; }
            set { SetPropertyValue("UseGateControl", ref _useGateControl, value); }
        }


        /// <summary>
        /// The five Enable flags are nullable, so each has three states: null on a new record, then
        /// true or false once set, and readers must decide how null counts.
        /// </summary>
        private System.Nullable<bool> _enableDefindRewards;
        public System.Nullable<bool> EnableDefindRewards
        {
            get { return _enableDefindRewards; }
            set { SetPropertyValue<System.Nullable<bool>>("EnableDefindRewards", ref _enableDefindRewards, value); }
        }
        private System.Nullable<bool> _enableReward;
        public System.Nullable<bool> EnableReward
        {
            get { return _enableReward; }
            set { SetPropertyValue<System.Nullable<bool>>("EnableReward", ref _enableReward, value); }
        }
        private System.Nullable<bool> _enableSpending;
        public System.Nullable<bool> EnableSpending
        {
            get { return _enableSpending; }
            set { SetPropertyValue<System.Nullable<bool>>("EnableSpending", ref _enableSpending, value); }
        }
        private System.Nullable<bool> _enableTierLevel;
        public System.Nullable<bool> EnableTierLevel
        {
            get { return _enableTierLevel; }
            set { SetPropertyValue<System.Nullable<bool>>("EnableTierLevel", ref _enableTierLevel, value); }
        }
        private System.Nullable<bool> _enableVisits;
        public System.Nullable<bool> EnableVisits
        {
            get { return _enableVisits; }
            set { SetPropertyValue<System.Nullable<bool>>("EnableVisits", ref _enableVisits, value); }
        }

        private int _points;
        /// <summary>
        /// Points is an int and PointsValue a decimal, so the value per point can carry fractions
        /// while the point count cannot.
        /// </summary>
        public int Points
        {
            get { return _points; }
            set { SetPropertyValue("Points", ref _points, value); }
        }
        private decimal _pointsValue;
        public decimal PointsValue
        {
            get { return _pointsValue; }
            set { SetPropertyValue("PointsValue", ref _pointsValue, value); }
        }

        private decimal _spending;
        /// <summary>
        /// Spending, Vistis, SpendPoints and VisitsPoints are stored values only; this class does
        /// no conversion between spending, visits and points.
        /// </summary>
        public decimal Spending
        {
            get { return _spending; }
            set { SetPropertyValue("Spending", ref _spending, value); }
        }
        /// <summary>
        /// The name string passed to SetPropertyValue matches the property name exactly as written;
        /// keep the two in step when renaming.
        /// </summary>
        private int _vistis;

        public int Vistis
        {
            get { return _vistis; }
            set { SetPropertyValue("Vistis", ref _vistis, value); }
        }
        private int _spendPoints;

        public int SpendPoints
        {
            get { return _spendPoints; }
            set { SetPropertyValue("SpendPoints", ref _spendPoints, value); }
        }
        private int _visitsPoints;

        public int VisitsPoints
        {
            get { return _visitsPoints; }
            set { SetPropertyValue("VisitsPoints", ref _visitsPoints, value); }
        }
        //Days of the notice for the last time user login
        private int _lastDate;
        /// <summary>
        /// Stored as an int count of days.
        /// </summary>
        public int LastDate
        {
            get { return _lastDate; }
            set { SetPropertyValue("LastDate", ref _lastDate, value); }
        }
        private int _submitPeriod;
        public int SubmitPeriod
        {
            get { return _submitPeriod; }
            set { SetPropertyValue("SubmitPeriod", ref _submitPeriod, value); }
        }
        //Months to notice payment date
        private int _paymentPeriod;
        public int PaymentPeriod
        {
            get { return _paymentPeriod; }
            set { SetPropertyValue("PaymentPeriod", ref _paymentPeriod, value); }
        }
        private int _productButtonWidth;
        //product width after set to use sale by scanner
        public int ProductButtonWidth
        {
            get { return _productButtonWidth; }
            set { SetPropertyValue("ProductButtonWidth", ref _productButtonWidth, value); }
        }
        private int _productButtonHeight;
        //product height after set to use sale by scanner
        public int ProductButtonHeight
        {
            get { return _productButtonHeight; }
            set { SetPropertyValue("ProductButtonHeight", ref _productButtonHeight, value); }
        }
        private int _defaultExpiredDays;
        /// <summary>
        /// A plain int default, stored apart from the subscription period and unit pair below.
        /// </summary>
        public int DefaultExpiredDays
        {
            get { return _defaultExpiredDays; }
            set { SetPropertyValue("DefaultExpiredDays", ref _defaultExpiredDays, value); }
        }
        private int _productSubScriptionDefaultExpiredPeriod;
        //Default Period Value For Product Sub Scriptibe Of Prodcut.
        public int ProductSubScriptionDefaultExpiredPeriod
        {
            get { return _productSubScriptionDefaultExpiredPeriod; }
            set { SetPropertyValue("ProductSubScriptionDefaultExpiredPeriod", ref _productSubScriptionDefaultExpiredPeriod, value); }
        }
        private string _productSubScriptionExpiredTimeUnit;
        //Default Time Unit Value For Product Sub Scriptibe Of Prodcut.
        public string ProductSubScriptionExpiredTimeUnit
        {
            get { return _productSubScriptionExpiredTimeUnit; }
            set { SetPropertyValue<string>("ProductSubScriptionExpiredTimeUnit", ref _productSubScriptionExpiredTimeUnit, value); }
        }

        private int _inactiveMembersPeriod;
        /// <summary>
        /// Integer period with no unit fixed in this class; reads 0 until set.
        /// </summary>
        public int InactiveMembersPeriod
        {
            get { return _inactiveMembersPeriod; }
            set { SetPropertyValue("InactiveMembersPeriod", ref _inactiveMembersPeriod, value); }
        }


        private bool _isShowProductImage;
        public bool IsShowProductImage
        {
            get { return _isShowProductImage; }
            set { SetPropertyValue<bool>("IsShowProductImage", ref _isShowProductImage, value); }
        }

        private string _companyName;
        /// <summary>
        /// These company details feed nothing inside this class; each string is capped at the
        /// default 100 characters, so a longer value needs a wider column set through a Size
        /// attribute.
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { SetPropertyValue<string>("CompanyName", ref _companyName, value); }
        }

        private string _address;
        public string Address
        {
            get { return _address; }
            set { SetPropertyValue<string>("Address", ref _address, value); }
        }
        private string _email;
        public string Email
        {
            get { return _email; }
            set { SetPropertyValue<string>("Email", ref _email, value); }
        }
        private string _url;
        public string Url
        {
            get { return _url; }
            set { SetPropertyValue<string>("Url", ref _url, value); }
        }
        private string _phone;
        public string Phone
        {
            get { return _phone; }
            set { SetPropertyValue<string>("Phone", ref _phone, value); }
        }
        private string _fax;
        public string Fax
        {
            get { return _fax; }
            set { SetPropertyValue<string>("Fax", ref _fax, value); }
        }

        private int _vatNo;
        /// <summary>
        /// VatNo and CommerceNo are stored as ints, so they hold only whole numbers and read 0 when
        /// unset.
        /// </summary>
        public int VatNo
        {
            get { return _vatNo; }
            set { SetPropertyValue("VatNo", ref _vatNo, value); }
        }

        private int _commerceNo;
        public int CommerceNo
        {
            get { return _commerceNo; }
            set { SetPropertyValue("CommerceNo", ref _commerceNo, value); }
        }


        private Images _welcomeImage;
        /// <summary>
        /// Image settings are held as references to Images objects; assigning null clears the link
        /// without affecting the referenced object.
        /// </summary>
        public Images WelcomeImage
        {
            get { return _welcomeImage; }
            set { SetPropertyValue<Images>("WelcomeImage", ref _welcomeImage, value); }
        }

        /// <summary>
        /// The field initializer gives a new record this theme name; a record loaded from the
        /// database takes the stored value instead.
        /// </summary>
        private string _remoteGateTheme = "MetropolisLightOrange";
        public string RemoteGateTheme
        {
            get { return _remoteGateTheme; }
            set { SetPropertyValue<string>("RemoteGateTheme", ref _remoteGateTheme, value); }
        }
        private Images _companyLogo;
        public Images CompanyLogo
        {
            get { return _companyLogo; }
            set { SetPropertyValue<Images>("CompanyLogo", ref _companyLogo, value); }
        }
        /// <summary>
        /// Both print flags start true on new records, so printing stays on until turned off.
        /// </summary>
        private bool _printReceiptReport = true;
        public bool PrintReceiptReport
        {
            get { return _printReceiptReport; }
            set { SetPropertyValue<Boolean>("PrintReceiptReport", ref _printReceiptReport, value); }
        }
        private bool _printVoiceReport = true;
        public bool PrintVoiceReport
        {
            get { return _printVoiceReport; }
            set { SetPropertyValue<Boolean>("PrintVoiceReport", ref _printVoiceReport, value); }
        }

        private System.Nullable<int> _printReceiptCopies;
        /// <summary>
        /// Copy counts are nullable: null means not configured, distinct from 0 copies, and unlike
        /// LogOffTime no default is substituted on read.
        /// </summary>
        public System.Nullable<int> PrintReceiptCopies
        {
            get { return _printReceiptCopies; }
            set { SetPropertyValue<System.Nullable<int>>("PrintReceiptCopies", ref _printReceiptCopies, value); }
        }
        private System.Nullable<int> _printInvoiceCopies;
        public System.Nullable<int> PrintInvoiceCopies
        {
            get { return _printInvoiceCopies; }
            set { SetPropertyValue<System.Nullable<int>>("PrintInvoiceCopies", ref _printInvoiceCopies, value); }
        }


        private byte[] _invoiceReportStreams;
        /// <summary>
        /// Byte arrays map to binary columns, so the report data is stored inline in this record;
        /// null means nothing has been saved.
        /// </summary>
        public byte[] InvoiceReportStreams
        {
            get { return _invoiceReportStreams; }
            set { SetPropertyValue<byte[]>("InvoiceReportStreams", ref _invoiceReportStreams, value); }
        }
        private byte[] _receiptReportStreams;
        public byte[] ReceiptReportStreams
        {
            get { return _receiptReportStreams; }
            set { SetPropertyValue<byte[]>("ReceiptReportStreams", ref _receiptReportStreams, value); }
        }

        private bool _UseCardPrinter;
        public bool UseCardPrinter
        {
            get { return _UseCardPrinter; }
            set { SetPropertyValue("UseCardPrinter", ref _UseCardPrinter, value); }
        }

        private string _DefaultMemberCard;
        /// <summary>
        /// Card defaults are strings of up to 100 characters, independent of the UseCardPrinter
        /// flag above.
        /// </summary>
        public string DefaultMemberCard
        {
            get { return _DefaultMemberCard; }
            set { SetPropertyValue<string>("DefaultMemberCard", ref _DefaultMemberCard, value); }
        }
        private string _DefaultGiftCard;
        public string DefaultGiftCard
        {
            get { return _DefaultGiftCard; }
            set { SetPropertyValue<string>("DefaultGiftCard", ref _DefaultGiftCard, value); }
        }


        private Images _diagramBackImage;
        /// <summary>
        /// The background and the three default state images (normal, selected, busy) are
        /// independent references; any of them may be null.
        /// </summary>
        public Images DiagramBackImage
        {
            get { return _diagramBackImage; }
            set { SetPropertyValue<Images>("DiagramBackImage", ref _diagramBackImage, value); }
        }

        private Images _defaultNormalImage;
        public Images DefaultNormalImage
        {
            get { return _defaultNormalImage; }
            set { SetPropertyValue<Images>("DefaultNormalImage", ref _defaultNormalImage, value); }
        }

        private Images _defaultSelectedImage;
        public Images DefaultSelectedImage
        {
            get { return _defaultSelectedImage; }
            set { SetPropertyValue<Images>("DefaultSelectedImage", ref _defaultSelectedImage, value); }
        }

        private Images _defaultBusyImage;
        public Images DefaultBusyImage
        {
            get { return _defaultBusyImage; }
            set { SetPropertyValue<Images>("DefaultBusyImage", ref _defaultBusyImage, value); }
        }
        private bool _useTableManagement;
        public bool UseTableManagement
        {
            get { return _useTableManagement; }
            set { SetPropertyValue<bool>("UseTableManagement", ref _useTableManagement, value); }
        }
        private bool _UseDropBox;
        /// <summary>
        /// The flag and the stored auth bytes are independent; setting UseDropBox does not check
        /// that DropBoxAuth holds anything.
        /// </summary>
        public bool UseDropBox
        {
            get { return _UseDropBox; }
            set { SetPropertyValue("UseDropBox", ref _UseDropBox, value); }
        }
        private byte[] _dropBoxAuth;
        public byte[] DropBoxAuth
        {
            get { return _dropBoxAuth; }
            set { SetPropertyValue<byte[]>("DropBoxAuth", ref _dropBoxAuth, value); }
        }

        /// <summary>
        /// As with Vistis, the name string matches the property exactly as written.
        /// </summary>
        private bool _eabledBioMetrics;
        public bool EabledBioMetrics
        {
            get { return _eabledBioMetrics; }
            set { SetPropertyValue<bool>("EabledBioMetrics", ref _eabledBioMetrics, value); }
        }

        /// <summary>
        /// 0 for mliltar 
        /// 1 for kilogtam
        /// </summary>
        private int _measuringUnits;
        /// <summary>
        /// Values other than 0 and 1 are not rejected here, and UnitWeight below is a separate int
        /// with no tie to this setting in this class.
        /// </summary>
        public int MeasuringUnits
        {
            get { return _measuringUnits; }
            set { SetPropertyValue("MeasuringUnits", ref _measuringUnits, value); }
        }
        private int _unitWeight;
        public int UnitWeight
        {
            get { return _unitWeight; }
            set { SetPropertyValue("UnitWeight", ref _unitWeight, value); }
        }
        private MultiLanguage _systemLanguage;
        /// <summary>
        /// Reference to a MultiLanguage record; null until set.
        /// </summary>
        public MultiLanguage SystemLanguage
        {
            get { return _systemLanguage; }
            set { SetPropertyValue<MultiLanguage>("SystemLanguage", ref _systemLanguage, value); }
        }

        private bool _availabilitySubscription;
        public bool AvailabilitySubscription
        {
            get { return _availabilitySubscription; }
            set { SetPropertyValue<bool>("AvailabilitySubscription", ref _availabilitySubscription, value); }
        }
        private System.Nullable<int> _logOffTime;
        public System.Nullable<int> LogOffTime
        {
            get
            {
                // The getter never returns null: an unset value reads as 600 while the field stays
                // null. Example: a new record reads 600, after assigning 300 it reads 300, and
                // after assigning null again it reads 600.
                return this._logOffTime ?? 600;
            }
            set { SetPropertyValue<System.Nullable<int>>("LogOffTime", ref _logOffTime, value); }
        }
        private bool _fixedInstallMent;
        public bool FixedInstallMent
        {
            get { return _fixedInstallMent; }
            set { SetPropertyValue<bool>("FixedInstallMent", ref _fixedInstallMent, value); }
        }
        private bool _isUpcommingDate;
        /// <summary>
        /// IsUpcommingDate and UpcommingDate are stored separately; nothing here makes one depend
        /// on the other.
        /// </summary>
        public bool IsUpcommingDate
        {
            get { return _isUpcommingDate; }
            set { SetPropertyValue<bool>("IsUpcommingDate", ref _isUpcommingDate, value); }
        }
        private int _upcommingDate;
        public int UpcommingDate
        {
            get { return _upcommingDate; }
            set { SetPropertyValue("UpcommingDate", ref _upcommingDate, value); }
        }
        private int _paymentPlanPeriod;
        /// <summary>
        /// PaymentPlanPeriod and GivenDate are unchecked ints that read 0 until set.
        /// </summary>
        public int PaymentPlanPeriod
        {
            get { return _paymentPlanPeriod; }
            set { SetPropertyValue("PaymentPlanPeriod", ref _paymentPlanPeriod, value); }
        }

        private int _givenDate;
        public int GivenDate
        {
            get { return _givenDate; }
            set { SetPropertyValue("GivenDate", ref _givenDate, value); }
        }
        /// <summary>
        /// Null is a third state outside the two documented below and is what a new record holds.
        /// </summary>
        private System.Nullable<bool> _loginType;
        /// <summary>
        /// true:username,password,passwordtype
        /// false:CR PIN
        /// </summary>
        public System.Nullable<bool> LoginType
        {
            get { return _loginType; }
            set { SetPropertyValue<System.Nullable<bool>>("LoginType", ref _loginType, value); }
        }

        private System.Nullable<bool> _enableAutoLog;
        /// <summary>
        /// Nullable like LoginType, so null, true and false are all possible stored values.
        /// </summary>
        public System.Nullable<bool> EnableAutoLog
        {
            get { return _enableAutoLog; }
            set { SetPropertyValue<System.Nullable<bool>>("EnableAutoLog", ref _enableAutoLog, value); }
        }
        private System.Nullable<DateTime> _serviceExecutionTime;
        public System.Nullable<DateTime> ServiceExecutionTime
        {
            get
            {
                // An unset time reads as midnight of the current local date, computed on every
                // read, while the field stays null until set. Example: with the field null, reads
                // taken either side of midnight return dates one day apart; once a value is set,
                // that value comes back unchanged.
                return this._serviceExecutionTime ?? DateTime.Now.Date;
            }
            set { SetPropertyValue<System.Nullable<DateTime>>("ServiceExecutionTime", ref _serviceExecutionTime, value); }
        }

        private bool _enabledAchievementProgram;
        /// <summary>
        /// A plain bool, separate from the nullable reward flags earlier in the class.
        /// </summary>
        public bool EnabledAchievementProgram
        {
            get { return _enabledAchievementProgram; }
            set { SetPropertyValue<bool>("EnabledAchievementProgram", ref _enabledAchievementProgram, value); }
        }
        private int _fontSize;
        public int FontSize
        {
            get
            {
                // Same fallback as the display settings record: a stored 0 reads as 18, so
                // FontSize never reads back as 0.
                if (_fontSize == 0) return 18;
                return _fontSize;
            }
            set { SetPropertyValue("FontSize", ref _fontSize, value); }
        }
        private string _fontName;
        [DevExpress.Xpo.Size(500)]
        public string FontName
        {
            get { return _fontName; }
            set { SetPropertyValue<string>("FontName", ref _fontName, value); }
        }
        private bool _isRegistered;
        public bool IsRegistered
        {
            get { return _isRegistered; }
            set { SetPropertyValue<bool>("IsRegistered", ref _isRegistered, value); }
        }
        //EU COMPLAINCE
        private bool _useEUTanningSalonCompliance;
        public bool UseEUTanningSalonCompliance
        {
            get { return _useEUTanningSalonCompliance; }
            set { SetPropertyValue<bool>("UseEUTanningSalonCompliance", ref _useEUTanningSalonCompliance, value); }
        }
        /// <summary>
        /// The three account strings below each allow 500 characters and are stored like any other
        /// string property of this record.
        /// </summary>
        private string _planEasyNowUserName;
        [DevExpress.Xpo.Size(500)]
        public string PlanEasyNowUserName
        {
            get { return _planEasyNowUserName; }
            set { SetPropertyValue<string>("PlanEasyNowUserName", ref _planEasyNowUserName, value); }
        }
        private string _planEasyNowPassword;
        [DevExpress.Xpo.Size(500)]
        public string PlanEasyNowPassword
        {
            get { return _planEasyNowPassword; }
            set { SetPropertyValue<string>("PlanEasyNowPassword", ref _planEasyNowPassword, value); }
        }
        private string _planEasyNowCompanyURL;
        [DevExpress.Xpo.Size(500)]
        public string PlanEasyNowCompanyURL
        {
            get { return _planEasyNowCompanyURL; }
            set { SetPropertyValue<string>("PlanEasyNowCompanyURL", ref _planEasyNowCompanyURL, value); }
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // AutoSaveOnEndEdit is a static flag shared by all XPBaseObject instances; this sets
            // it false for the whole process whenever a new SystemSetting is built in code, so
            // edits ended through EndEdit stay unsaved until Save or a commit is called.
            XPBaseObject.AutoSaveOnEndEdit = false;
        }
    }

}
