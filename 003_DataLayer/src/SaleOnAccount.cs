/*
 * Persists one on-account sale record through XPO: a link to an Order, the date the sale went on
 * account, the payment date and an optional amount. XPObject supplies the integer key, and each
 * setter goes through SetPropertyValue so the session records the change.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class SaleOnAccount : XPObject
    {
        private DateTime _paymentDate;
        private Order _order;
        private DateTime _onAccountDate;
        /// <summary>
        /// Nullable, so a missing amount stays distinct from an amount of zero; the two DateTime
        /// fields read DateTime.MinValue until set.
        /// </summary>
        private decimal? _accountAmount;

        public SaleOnAccount(Session session) : base(session) { }
        public Order Order
        {
            get { return _order; }
            set { SetPropertyValue<Order>("Order", ref _order, value); }
        }
        public DateTime PaymentDate
        {
            get { return _paymentDate; }
            set { SetPropertyValue("PaymentDate", ref _paymentDate, value); }
        }
        public DateTime OnAccountDate
        {
            get { return _onAccountDate; }
            set { SetPropertyValue("OnAccountDate", ref _onAccountDate, value); }
        }
        public decimal? AccountAmount
        {
            get { return _accountAmount; }
            set { SetPropertyValue<decimal?>("AccountAmount", ref _accountAmount, value); }
        }
    }
}
