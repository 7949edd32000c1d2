/*
 * One service line of a subscription. It points to its OrderSubscription and a product, and holds
 * a nullable ServiceQuantity with a UseQuantity flag; OrderSubscription.QuantityCount reads both
 * to decide whether the remaining quantities are summed. Each line also collects the
 * UseSubscriptionPerson records linked to it.
 */
using DevExpress.Xpo;

namespace DataLayer
{
	public class OrderSubscriptionDetail : XPObject
	{
        private OrderSubscription _OrderSubscription;
		[Association("OrderSubscription-OrderSubscriptionDetails")]
        public OrderSubscription OrderSubscription
        {
			get { return _OrderSubscription; }
            set { SetPropertyValue<OrderSubscription>("OrderSubscription", ref _OrderSubscription, value); }
        }

        private Product _product;
		/// <summary>
		/// Both the property and its persisted name are Prouduct, while the field is _product; code
		/// and criteria must use Prouduct.
		/// </summary>
		public Product Prouduct
        {
			get { return _product; }
            set { SetPropertyValue<Product>("Prouduct", ref _product, value);}
        }

        /// <summary>
        /// Nullable. A null quantity adds nothing to QuantityCount's sum.
        /// </summary>
        private int? _serviceQuantity;
		public int? ServiceQuantity
        {
            get { return _serviceQuantity; }
            set { SetPropertyValue<int?>("ServiceQuantity", ref _serviceQuantity, value); }
            
        }

        private bool _useQuantity;
		public bool UseQuantity
        {
			get { return _useQuantity; }
            set { SetPropertyValue<bool>("UseQuantity", ref _useQuantity, value); }
        }

        [Association("OrderSubscriptionDetail-UseSubscriptionPersons")]
        public XPCollection<UseSubscriptionPerson> UseSubscriptionPersons
        {
            get { return GetCollection<UseSubscriptionPerson>("UseSubscriptionPersons"); }
        }

        public OrderSubscriptionDetail(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
	}

}
