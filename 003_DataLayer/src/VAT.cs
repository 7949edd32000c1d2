/*
 * Stores a VAT rate as a name and a percentage.
 */
using DevExpress.Xpo;

namespace DataLayer {
    public partial class VAT : XPObject {
        public VAT(Session session) 
            : base(session) { 
        }

        private string _VATName;
        public string VATName {
            get {
                return _VATName;
            }
            set {
                SetPropertyValue<string>("VATName", ref _VATName, value);
            }
        }

        /// <summary>
        /// Percentage is a plain decimal with no range check. Whether 21 or 0.21 means twenty-one
        /// percent is up to the code that reads it.
        /// </summary>
        private decimal _Percentage;
        public decimal Percentage {
            get {
                return _Percentage;
            }
            set {
                SetPropertyValue("Percentage", ref _Percentage, value);
            }
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
