/*
 * Persists one cash-register booking through XPO: amount, date, booking type, payment method,
 * store, counter and employee, plus optional links to an order, a gift card, an installment flag,
 * points and a description. Every settable property writes through SetPropertyValue, which stores
 * the value and raises XPO's change notification, so the owning session knows the object is
 * modified. ShortDate is the only derived member. CardRegister reuses the whole type as a
 * subclass.
 */
namespace DataLayer
{
    using System;
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;

    public class CashRegister : XPObject
    {
        private decimal _Amount;
        private int _BookingType;
        private int _CounterId;
        private DateTime _Date;
        private User _Employee;
        private Store _Store;

        private string _giftCardID;
        private enumIsInstallment _isInstallment;
		private Order _order;

        private PaymentMethod _payMethod;
        /// <summary>
        /// Nullable, so null ("no points") stays distinct from zero points.
        /// </summary>
        private Nullable<int> _points;
        private string _description;

        /// <summary>
        /// The session owns the object, and loading, saving and change tracking all go through it.
        /// </summary>
        public CashRegister(Session session)
            : base(session)
        {
        }

        public DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                // The name string must match the property name, because XPO uses it to identify
                // the changed member in notifications.
                base.SetPropertyValue<DateTime>("Date", ref this._Date, value);
            }
        }
        /// <summary>
        /// Read-only and computed on each read as Date with the time cut to midnight, so a booking
        /// at 14:30 yields 00:00 of the same day.
        /// </summary>
        public DateTime ShortDate
        {
            get
            {
                return this.Date.Date;
            }
        }

        public decimal Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                base.SetPropertyValue<decimal>("Amount", ref this._Amount, value);
            }
        }

        public int BookingType
        {
            get
            {
                return this._BookingType;
            }
            set
            {
                base.SetPropertyValue<int>("BookingType", ref this._BookingType, value);
            }
        }

        public PaymentMethod PaymentMethod
        {
            get
            {
                return this._payMethod;
            }
            set
            {
                base.SetPropertyValue<PaymentMethod>("PaymentMethod", ref this._payMethod, value);
            }
        }

        public Store Store
        {
            get
            {
                return this._Store;
            }
            set
            {
                base.SetPropertyValue<Store>("Store", ref this._Store, value);
            }
        }

        public int CounterId
        {
            get
            {
                return this._CounterId;
            }
            set
            {
                base.SetPropertyValue<int>("CounterId", ref this._CounterId, value);
            }
        }

        public User Employee
        {
            get
            {
                return this._Employee;
            }
            set
            {
                base.SetPropertyValue<User>("Employee", ref this._Employee, value);
            }
        }

        public enumIsInstallment IsInstallment
        {
            get { return this._isInstallment; }
            set { base.SetPropertyValue<enumIsInstallment>("IsInstallment", ref this._isInstallment, value); }
        }

        public string GiftCardID
        {
            get { return this._giftCardID; }
            set { base.SetPropertyValue<string>("GiftCardID", ref this._giftCardID, value); }
        }

		/// <summary>
		/// XPO pairs this reference with the association of the same name on Order, which makes it
		/// the single side of a one-to-many link.
		/// </summary>
		[Association("Order-CashRegisters")]
		public Order Order
		{
			get { return this._order; }
			set {base.SetPropertyValue<Order>("Order", ref this._order, value); }
		}

        public Nullable<int> Points
        {
            get { return _points; }
            set { base.SetPropertyValue<Nullable<int>>("Points", ref _points, value); }
        }

        public string Description
        {
            get { return _description; }
            // The generic type is inferred from the field, which has the same effect as the
            // explicit form used in the other setters.
            set { SetPropertyValue("Description", ref _description, value); }
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
