/*
 * Stores one text Value for a TranslationKey in a given Language. The key and the language
 * together identify what the Value is for, but no uniqueness rule on that pair is declared here.
 */
using DevExpress.Xpo;

namespace DataLayer {
    public partial class TransLation : XPObject {
        public TransLation(Session session)
            : base(session) {
        }

        private string _TranslationKey;

        public string TranslationKey {
            get {
                return _TranslationKey;
            }
            set {
                SetPropertyValue<string>("TranslationKey", ref _TranslationKey, value);
            }
        }

        private Language _Language;

        public Language Language {
            get {
                return _Language;
            }
            set {
                SetPropertyValue<Language>("Language", ref _Language, value);
            }
        }

        /// <summary>
        /// No Size attribute is given, so XPO's default string length of 100 characters applies to
        /// this column.
        /// </summary>
        private string _Value;

        public string Value {
            get {
                return _Value;
            }
            set {
                SetPropertyValue<string>("Value", ref _Value, value);
            }
        }
    }
}
