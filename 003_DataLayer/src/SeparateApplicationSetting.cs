/*
 * Holds one record of display settings as XPO persistent properties: image references for several
 * screens, three feature flags with matching address strings, a fault message, a font, a school
 * identifier and a colour. Every property follows the same pattern, a private field read by the
 * getter and written through SetPropertyValue, which updates the field and raises the change
 * notification the session uses to know what to save. Only FontSize adds logic of its own, a
 * fallback when the stored value is zero. No property depends on another, so they can be set in
 * any order.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class SeparateApplicationSetting : XPObject
    {
        public SeparateApplicationSetting(Session session) : base(session) { }
     

        /// <summary>
        /// Each Images property holds a related object by reference, and assigning null clears only
        /// the link.
        /// </summary>
        private Images _separateImages;
        public Images SeparateImages
        {
            get { return _separateImages; }
            set { SetPropertyValue<Images>("SeparateImages", ref _separateImages, value); }
        }

        /// <summary>
        /// The three Enabled flags read false on a new record; their images and addresses are
        /// stored independently of them, so a disabled flag can still carry an image and an
        /// address.
        /// </summary>
        private bool _achieveEnabled;
        public bool AchieveEnabled
        {
            get { return _achieveEnabled; }
            set { SetPropertyValue<bool>("AchieveEnabled", ref _achieveEnabled, value); }
        }
        private bool _biometricEnabled;
        /// <summary>
        /// The name string passed to SetPropertyValue matches the property name exactly as written
        /// here, and change notifications and bindings key on that string, so a rename has to
        /// change both together.
        /// </summary>
        public bool BiomerticEnabled
        {
            get { return _biometricEnabled; }
            set { SetPropertyValue<bool>("BiomerticEnabled", ref _biometricEnabled, value); }
        }
        private bool _registerEnabled;
        public bool RegisterEnabled
        {
            get { return _registerEnabled; }
            set { SetPropertyValue<bool>("RegisterEnabled", ref _registerEnabled, value); }
        }
        private Images _achieveImages;
        public Images AchieveImages
        {
            get { return _achieveImages; }
            set { SetPropertyValue<Images>("AchieveImages", ref _achieveImages, value); }
        }
        private Images _biometricImages;
        public Images BiomerticImages
        {
            get { return _biometricImages; }
            set { SetPropertyValue<Images>("BiomerticImages", ref _biometricImages, value); }
        }
        private Images _registerImages;
        public Images RegisterImages
        {
            get { return _registerImages; }
            set { SetPropertyValue<Images>("RegisterImages", ref _registerImages, value); }
        }

        /// <summary>
        /// Size(1000) widens this column to 1000 characters; string properties without a Size
        /// attribute get the library's default length of 100.
        /// </summary>
        private string _separateFaultMesasge;
        [DevExpress.Xpo.Size(1000)]
        public string SeparateFaultMesasge
        {
            get { return _separateFaultMesasge; }
            set { SetPropertyValue<string>("SeparateFaultMesasge", ref _separateFaultMesasge, value); }
        }
        private Images _welcomeImages;
        public Images WelcomeImages
        {
            get { return _welcomeImages; }
            set { SetPropertyValue<Images>("WelcomeImages", ref _welcomeImages, value); }
        }
        private Images _homeLogoutImages;
        public Images HomeLogoutImages
        {
            get { return _homeLogoutImages; }
            set { SetPropertyValue<Images>("HomeLogoutImages", ref _homeLogoutImages, value); }
        }
        private Images _homeImages;
        public Images HomeImages
        {
            get { return _homeImages; }
            set { SetPropertyValue<Images>("HomeImages", ref _homeImages, value); }
        }

        /// <summary>
        /// The Third-prefixed images form a separate group of four references, kept apart from the
        /// Achieve, Biometric and Logout images above; changing one group leaves the other
        /// untouched.
        /// </summary>
        private Images _thirdAchieveImages;
        public Images ThirdAchieveImages
        {
            get { return _thirdAchieveImages; }
            set { SetPropertyValue<Images>("ThirdAchieveImages", ref _thirdAchieveImages, value); }
        }
        private Images _thirdBiometricImages;
        public Images ThirdBiometricImages
        {
            get { return _thirdBiometricImages; }
            set { SetPropertyValue<Images>("ThirdBiometricImages", ref _thirdBiometricImages, value); }
        }
        private Images _thirdReservationImages;
        public Images ThirdReservationImages
        {
            get { return _thirdReservationImages; }
            set { SetPropertyValue<Images>("ThirdReservationImages", ref _thirdReservationImages, value); }
        }
        private Images _thirdLogoutImages;
        public Images ThirdLogoutImages
        {
            get { return _thirdLogoutImages; }
            set { SetPropertyValue<Images>("ThirdLogoutImages", ref _thirdLogoutImages, value); }
        }
        private Images _loadingImages;
        public Images LoadingImages
        {
            get { return _loadingImages; }
            set { SetPropertyValue<Images>("LoadingImages", ref _loadingImages, value); }
        }
        private int _fontSize;
        public int FontSize
        {
            get
            {
                // Zero is the unset value for an int, so a new or never-configured record reads
                // 18; the field itself still holds 0, and assigning 0 later also reads back as 18.
                if (_fontSize == 0) return 18;
                return _fontSize;
            }
            set { SetPropertyValue("FontSize", ref _fontSize, value); }
        }
        /// <summary>
        /// The font name and the three address strings below each allow up to 500 characters.
        /// </summary>
        private string _fontName;
        [DevExpress.Xpo.Size(500)]
        public string FontName
        {
            get { return _fontName; }
            set { SetPropertyValue<string>("FontName", ref _fontName, value); }
        }
        private string _achieveUrl;
        [DevExpress.Xpo.Size(500)]
        public string AchieveUrl
        {
            get { return _achieveUrl; }
            set { SetPropertyValue<string>("AchieveUrl", ref _achieveUrl, value); }
        }
        private string _biometricUrl;
        [DevExpress.Xpo.Size(500)]
        public string BiometricUrl
        {
            get { return _biometricUrl; }
            set { SetPropertyValue<string>("BiometricUrl", ref _biometricUrl, value); }
        }
        private string _registerServiceUrl;
        [DevExpress.Xpo.Size(500)]
        public string RegisterServiceUrl
        {
            get { return _registerServiceUrl; }
            set { SetPropertyValue<string>("RegisterServiceUrl", ref _registerServiceUrl, value); }
        }
        /// <summary>
        /// SchoolUid and ColorSeparate are capped at 100 characters, the same as the default string
        /// length.
        /// </summary>
        private string _schoolUid;
        [DevExpress.Xpo.Size(100)]
        public string SchoolUid
        {
            get { return _schoolUid; }
            set { SetPropertyValue<string>("SchoolUid", ref _schoolUid, value); }
        }
        private string _colorSeparate;
        [DevExpress.Xpo.Size(100)]
        public string ColorSeparate
        {
            get { return _colorSeparate; }
            set { SetPropertyValue<string>("ColorSeparate", ref _colorSeparate, value); }
        }
    }
}
