/*
 * Persists one tanning purchase: the product, the purchase date and the customer, linked to
 * Customer.TanningHistories through a shared association name.
 */
using System;
using DevExpress;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class TanningHistory : XPObject
    {
        /// <summary>
        /// Without a session argument, XPO uses its default session, so objects built this way
        /// belong to that session.
        /// </summary>
        public TanningHistory() : base() { }

        public TanningHistory(Session session) : base(session) { }
        protected TanningHistory(Session session, XPClassInfo classInfo) : base(session, classInfo) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        Product _Product;
        public Product Product
        {
            get { return _Product; }
            set { base.SetPropertyValue<Product>("Product", ref _Product, value); }
        }

        DateTime _PurchaseDate;
        public DateTime PurchaseDate
        {
            get { return _PurchaseDate; }
            set { base.SetPropertyValue<DateTime>("PurchaseDate", ref _PurchaseDate, value); }
        }

        Customer _Customer;
        /// <summary>
        /// Pairs with Customer.TanningHistories, so setting this reference places the object in
        /// that customer's collection.
        /// </summary>
        [Association(@"Customer-TanningHistories")]
        public Customer Customer
        {
            get
            {
                return _Customer;
            }
            set
            {
                base.SetPropertyValue<Customer>("Customer", ref _Customer, value);
            }
        }
    }
}
