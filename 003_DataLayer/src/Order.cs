/*
 * A persisted sale that holds the purchase date and total. It is the "one" side of several
 * associations: ordered products, gift cards, subscriptions and cash register entries link back to
 * it through the named associations. Each collection comes from GetCollection with the property's
 * name and is loaded and tracked by XPO, not by fields in this class. TotalPrice is stored exactly
 * as set; nothing here adds up the lines.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer
{
	public class Order : XPObject
	{
        
        private DateTime _purchaseDate;
		public DateTime PurchaseDate
        {
            get { return _purchaseDate; }
            set { SetPropertyValue("PurchaseDate", ref _purchaseDate, value); }
        }

        private decimal _totalPrice;
		public decimal TotalPrice
        {
            get { return _totalPrice; }
            set { SetPropertyValue("TotalPrice", ref _totalPrice, value); }
        }
		
        private User _Employee;
		[Association("User-Orders")]
        public User Employee
        {
            get { return _Employee; }
            set { SetPropertyValue<User>("Employee", ref _Employee, value);}
        }

        /// <summary>
        /// A plain reference with no association declared, so no collection on the store side is
        /// kept in step with it.
        /// </summary>
        private Store _Store;
		public Store Store
        {
            get { return _Store; }
            set { SetPropertyValue<Store>("Store", ref _Store, value); }
        }

        [Association("Order-OrderedProducts")]
		public XPCollection<OrderedProduct> OrderedProducts
        {
            get { return GetCollection<OrderedProduct>("OrderedProducts") ; }
        }

        private int _originalOrderID;

		/// <summary>
		/// An integer id rather than an Order reference, so XPO neither loads nor checks the order
		/// it names.
		/// </summary>
		public int OriginalOrderID
        {
			get { return _originalOrderID; }
            set { SetPropertyValue("OriginalOrderID", ref _originalOrderID, value); }
        }

        // Keeping track of customers that bought this order
        private Customer _Customer;
        [Association("Customer-Orders")]
        public Customer Customer
        {
            get { return _Customer; }
            set { SetPropertyValue<Customer>("Customer", ref _Customer, value); }
        }

        [Association("Order-GiftCards")]
        public XPCollection<GiftCard> GiftCards
        {
            get { return GetCollection<GiftCard>("GiftCards"); }
        }

        [Association("Order-OrderSubscriptions")]
        public XPCollection<OrderSubscription> OrderSubscriptions
        {
            get { return GetCollection<OrderSubscription>("OrderSubscriptions"); }
        }

        [Association("Order-CashRegisters")]
        public XPCollection<CashRegister> CashRegisters
        {
            get { return GetCollection<CashRegister>("CashRegisters"); }
        }
        

        public Order(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
	}
}
