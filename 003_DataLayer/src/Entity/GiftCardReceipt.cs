/*
 * Holds one description string for a gift card receipt.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class GiftCardReceipt
    {
        public string Description { get; set; }
    }
}
