/*
 * A subscription bought within an order, with its price, tax and discount figures, an expiry date
 * and a Status. Detail lines, auto payments and users are linked to it by association.
 * CurrentStatus combines Status, ExpirseDate and the private QuantityCount into one localized text
 * from GlobalStrings. DelayTime, DelayPeriod and NewExpriedDate are NonPersistent, so they live
 * only in memory and are lost when the object is reloaded.
 */
using System;
using DevExpress.Xpo;
using System.Linq;
using DataLayer.Resources;

namespace DataLayer
{
	public class OrderSubscription : XPObject
	{
        private decimal _Cost;
		public decimal Cost
        {
            get { return _Cost; }
            set { SetPropertyValue("Cost", ref _Cost, value); }
        }

        private decimal _Discount;
		public decimal Discount
        {
            get { return _Discount; }
            set { SetPropertyValue("Discount", ref _Discount, value); }
        }

        /// <summary>
        /// CurrentStatus compares this value, time of day included, against today's local date. It
        /// is the only date that affects the status.
        /// </summary>
        private DateTime _ExpirseDate;
		public DateTime ExpirseDate
        {
            get { return _ExpirseDate; }
            set { SetPropertyValue("ExpirseDate", ref _ExpirseDate, value); }
        }

        private Order _Order;
		[Association("Order-OrderSubscriptions")]
        public Order Order
        {
            get { return _Order; }
            set { SetPropertyValue<Order>("Order", ref _Order, value); }
        }

        private decimal _OriginalTotal;
		public decimal OriginalTotal
        {
            get { return _OriginalTotal; }
            set { SetPropertyValue("OriginalTotal", ref _OriginalTotal, value); }
        }

        private decimal _Percentage;
		public decimal Percentage
        {
            get { return _Percentage; }
            set { SetPropertyValue("Percentage", ref _Percentage, value); }
        }
        
        private Product _Product;
		public Product Product
        {
            get { return _Product; }
            set { SetPropertyValue<Product>("Product", ref _Product, value); }
        }

        private decimal _PurchasePrice;
		public decimal PurchasePrice
        {
            get { return _PurchasePrice; }
            set { SetPropertyValue("PurchasePrice", ref _PurchasePrice, value);}
        }

        private int _Quantity;
		public int Quantity
        {
            get { return _Quantity; }
            set { SetPropertyValue("Quantity", ref _Quantity, value);}
        }

        private decimal _SellPrice;
		public decimal SellPrice
        {
            get { return _SellPrice; }
            set { SetPropertyValue("SellPrice", ref _SellPrice, value);}
        }

        private DateTime? _StartDate;
		public DateTime? StartDate
        {
            get { return _StartDate; }
            set { SetPropertyValue<DateTime?>("StartDate", ref _StartDate, value); }
        }

        private decimal _TaxAmount;
		public decimal TaxAmount
        {
            get { return _TaxAmount; }
            set { SetPropertyValue("TaxAmount", ref _TaxAmount, value);}
        }

        private string _VATName;
		public string VATName
        {
            get { return _VATName; }
            set { SetPropertyValue<string>("VATName", ref _VATName, value);}
        }

        private decimal _paidAmount ;
		public decimal PaidAmount
        {
            get { return _paidAmount; }
            set { SetPropertyValue("PaidAmount", ref _paidAmount, value); }
        }

        /// <summary>
        /// The other end is OrderSubscriptionDetail.OrderSubscription. QuantityCount reads these
        /// lines, so adding or editing a line can change CurrentStatus.
        /// </summary>
        [Association("OrderSubscription-OrderSubscriptionDetails")]
        public XPCollection<OrderSubscriptionDetail> OrderSubscriptionDetails
        {
            get { return GetCollection<OrderSubscriptionDetail>("OrderSubscriptionDetails"); }
        }

        [Association("OrderSubscription-AutoPayments")]
        public XPCollection<AutoPayment> AutoPayments
        {
            get { return GetCollection<AutoPayment>("AutoPayments"); }
        }

        [Association("OrderSubscription-SubscriptionUsers")]
        public XPCollection<SubscriptionUser> SubscriptionUsers
        {
            get { return GetCollection<SubscriptionUser>("SubscriptionUsers"); }
        }

        /// <summary>
        /// CurrentStatus checks this only against Status.Cancelled; other values do not change the
        /// text.
        /// </summary>
        private Status _status;
        public Status Status
        {
            get { return _status; }
            set { SetPropertyValue<Status>("Status", ref _status, value); }
        }

        /// <summary>
        /// Computed on every read and never stored. It reads the current local date, so the same
        /// row can show a different text from one day to the next.
        /// </summary>
        [NonPersistent]
        public string CurrentStatus
        {
            get
            {
                string currentStatus = string.Empty;

                // Cancelled takes precedence over every date and quantity check.
                if (this.Status != DataLayer.Status.Cancelled)
                {
                    // This is true for any expiry earlier than tomorrow at midnight, which
                    // includes any time today. For example, an expiry yesterday or today at 18:00
                    // passes; one tomorrow does not.
                    if (this.ExpirseDate < DateTime.Now.Date.AddDays(1))
                    {
                        // QuantityCount is null when some detail does not use quantities, and null
                        // == 0 is false. Such subscriptions therefore show Expired here, not
                        // Inactive.
                        currentStatus = (this.QuantityCount == 0 ? GlobalStrings.rs_Inactive
                                                                 : GlobalStrings.rs_Expired
                                        );
                        
                    }

                    // This runs after the first check and overwrites its result. An expiry dated
                    // today passes both checks, so it ends up Active or Inactive rather than
                    // Expired; only expiries before today stay Expired.
                    if (this.ExpirseDate >= DateTime.Now.Date)
                    {
                        currentStatus = (this.QuantityCount == 0 ? GlobalStrings.rs_Inactive
                                                                 : GlobalStrings.rs_Active);
                                            
                    }
                }
                else
                {
                    currentStatus = GlobalStrings.rs_Cancelled;
                }
                return currentStatus;
            }
        }

        /// <summary>
        /// Sums ServiceQuantity over the detail lines, but only when every line has UseQuantity
        /// set; otherwise it returns null. Sum skips null quantities. For example, lines of 2 and 0
        /// give 2, lines whose quantities are all null give 0, and no lines at all also gives 0,
        /// which CurrentStatus shows as Inactive.
        /// </summary>
        private int? QuantityCount
        {
            get
            {
                if (!this.OrderSubscriptionDetails.Any(item => item.UseQuantity == false))
                {
                    return this.OrderSubscriptionDetails.Sum(item => item.ServiceQuantity);
                }
                else
                {
                    return null;
                }

            }
        }

        [NonPersistent]
        public int DelayTime { get; set; }

        [NonPersistent]
        public int? DelayPeriod { get; set; }
         
        [NonPersistent]
        public DateTime NewExpriedDate { get; set; }

        public OrderSubscription(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
	}

}
