/*
 * Stores a link between a Customer, an OrderSubscription and a second Customer held in
 * SubscriptionCustomer. Every setter goes through XPO's SetPropertyValue, which records the change
 * so that the new value is written on the next save.
 */
using DevExpress.Xpo;

namespace DataLayer {
    public partial class SubscriptionUser : XPObject {

        public SubscriptionUser(Session session)
            : base(session) {
        }

        private Customer _Customer;
        public Customer Customer {
            get {
                return _Customer;
            }
            set {
                SetPropertyValue<Customer>("Customer", ref _Customer, value);
            }
        }

        private OrderSubscription _OrderSubscription;
        /// <summary>
        /// The association name pairs this reference with the matching collection on
        /// OrderSubscription, so setting it places this record in that subscription's
        /// SubscriptionUsers collection.
        /// </summary>
        [AssociationAttribute("OrderSubscription-SubscriptionUsers")]
        public OrderSubscription OrderSubscription {
            get {
                return _OrderSubscription;
            }
            set {
                SetPropertyValue<OrderSubscription>("OrderSubscription", ref _OrderSubscription, value);
            }
        }

        private Customer _SubscriptionCustomer;

        public Customer SubscriptionCustomer {
            get {
                return _SubscriptionCustomer;
            }
            set {
                SetPropertyValue<Customer>("SubscriptionCustomer", ref _SubscriptionCustomer, value);
            }
        }

        /// <summary>
        /// XPO calls this only for newly created objects, not for objects loaded from the database.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
