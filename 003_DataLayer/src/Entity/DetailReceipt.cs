/*
 * Receipt sub-line with name/value text and two amounts; PeriodNum is nullable, so it may be
 * absent.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class DetailReceipt
    {
        public string DetailName { get; set; }

        public string DetailValue { get; set; }

        public decimal Amount { get; set; }

        public decimal Banlance { get; set; }

        public int? PeriodNum { get; set; }
    }
}
