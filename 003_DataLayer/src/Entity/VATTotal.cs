/*
 * One store's amount for one VAT label, keyed by string FOID.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class VATTotal
    {
        public string FOID{ get; set; }

        public Store Store { get; set; }

        public string VAT { get; set; }

        public decimal VATAmount { get; set; }
    }
}
