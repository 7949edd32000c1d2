/*
 * Pairs a payment method name with its subtotal.
 */
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class Transcation
    {
        public string PaymentMethod { get; set; }

        public decimal SubTotal { get; set; }
    }
}
