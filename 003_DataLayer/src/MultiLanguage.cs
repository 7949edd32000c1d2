/*
 * Persists a pair of strings, Language and LanguageName. Neither has a Size attribute, so XPO maps
 * each to its default string column length. AfterConstruction adds nothing beyond the base.
 */
namespace DataLayer
{
    public class MultiLanguage : DevExpress.Xpo.XPObject
    {
        public MultiLanguage(DevExpress.Xpo.Session session) : base(session) { }

        private string _language;

        public string Language
        {
            get { return _language; }
            set { SetPropertyValue<string>("Language", ref _language, value); }
        }

        private string _languageName;

        public string LanguageName
        {
            get { return _languageName; }
            set { SetPropertyValue<string>("LanguageName", ref _languageName, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
