/*
 * Records one use of a subscription service: the detail line and visitor subscription it belongs
 * to, the store, the customer who used it, a quantity and the date. It is the many side of two
 * associations, so setting OrderSubscriptionDetail or VisitorSubscription places the record in
 * that parent's UseSubscriptionPersons collection.
 */
using System;
using DevExpress.Xpo;


namespace DataLayer {
    public partial class UseSubscriptionPerson : XPObject {

        public UseSubscriptionPerson(Session session)
            : base(session) {
        }

        private OrderSubscriptionDetail _OrderSubscriptionDetail;
        [AssociationAttribute("OrderSubscriptionDetail-UseSubscriptionPersons")]
        public OrderSubscriptionDetail OrderSubscriptionDetail {
            get {
                return _OrderSubscriptionDetail;
            }
            set {
                SetPropertyValue<OrderSubscriptionDetail>("OrderSubscriptionDetail", ref _OrderSubscriptionDetail, value);
            }
        }

        private VisitorSubscription _VisitorSubscription;

        /// <summary>
        /// This pairs with VisitorSubscription.UseSubscriptionPersons, which is declared with the
        /// same association name in VisitorSubscription.
        /// </summary>
        [AssociationAttribute("VisitorSubscription-UseSubscriptionPersons")]
        public VisitorSubscription VisitorSubscription {
            get {
                return _VisitorSubscription;
            }
            set {
                SetPropertyValue<VisitorSubscription>("VisitorSubscription", ref _VisitorSubscription, value);
            }
        }

        private Store _store;
        public Store Store {
            get {
                return _store;
            }
            set {
                SetPropertyValue<Store>("Store", ref _store, value);
            }
        }

        /// <summary>
        /// The quantity is nullable, so an unset quantity stays null instead of reading as 0.
        /// </summary>
        private int? _ServiceQuantity;
        public int? ServiceQuantity {
            get {
                return _ServiceQuantity;
            }
            set {
                SetPropertyValue<int?>("ServiceQuantity", ref _ServiceQuantity, value);
            }
        }

        /// <summary>
        /// The customer who actually used the service is stored on this record, separately from any
        /// customer held on the parent records.
        /// </summary>
        private Customer _UseSubscriptionCustomer;

        public Customer UseSubscriptionCustomer {
            get {
                return _UseSubscriptionCustomer;
            }
            set {
                SetPropertyValue<Customer>("UseSubscriptionCustomer", ref _UseSubscriptionCustomer, value);
            }
        }

        /// <summary>
        /// This DateTime is not nullable, so an unset use date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _UseDate;
        public DateTime UseDate {
            get {
                return _UseDate;
            }
            set {
                SetPropertyValue("UseDate", ref _UseDate, value);
            }
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
