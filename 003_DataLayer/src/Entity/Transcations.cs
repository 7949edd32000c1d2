/*
 * One payment record: store, order, amount, real price, payment method, and two optional dates.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer.Entity
{
    public class Transcations
    {
        public Store Store { get; set; }

        public decimal Amount { get; set; }
       
        public DateTime? PaidDate { get; set; }

        public DateTime? ShortDate { get; set; }

        public string PaymentMethod { get; set; }

        public decimal RealPrice { get; set; }

        public Order Order { get; set; }
    }
}
