/*
 * Records a visitor's use of a subscription: the OrderSubscription involved, the store, the
 * customer, the date, an integer status, a source-system string and an error message of unlimited
 * length. It is the parent side of the VisitorSubscription-UseSubscriptionPersons association, so
 * UseSubscriptionPerson records that point here appear in its collection.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer {
    public partial class VisitorSubscription : XPObject {
        public VisitorSubscription(Session session)
            : base(session) {
        }

        /// <summary>
        /// This is a plain reference with no association, unlike the link UseSubscriptionPerson
        /// holds to this class.
        /// </summary>
        private OrderSubscription _orderSubscription;

        public OrderSubscription OrderSubscription {
            get {
                return _orderSubscription;
            }
            set {
                SetPropertyValue<OrderSubscription>("OrderSubscription", ref _orderSubscription, value);
            }
        }

        private string _errorMessage;

        /// <summary>
        /// Size(-1) maps the column to the database's unlimited text type instead of XPO's default
        /// 100-character limit.
        /// </summary>
        [Size(-1)]
        public string ErrorMessage {
            get {
                return _errorMessage;
            }
            set {
                SetPropertyValue<string>("ErrorMessage", ref _errorMessage, value);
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

        private Customer _customer;

        public Customer Customer {
            get {
                return _customer;
            }
            set {
                SetPropertyValue<Customer>("Customer", ref _customer, value);
            }
        }

        private DateTime _useDate;

        public DateTime UseDate {
            get {
                return _useDate;
            }
            set {
                SetPropertyValue("UseDate", ref _useDate, value);
            }
        }
        /// <summary>
        /// The status is stored as a raw int, not as the Status enum, so its values are not tied to
        /// that enum's members.
        /// </summary>
        private int _status;

        public int Status {
            get {
                return _status;
            }
            set {
                SetPropertyValue("Status", ref _status, value);
            }
        }

        private string _fromSystem;

        public string FromSystem {
            get {
                return _fromSystem;
            }
            set {
                SetPropertyValue<string>("FromSystem", ref _fromSystem, value);
            }
        }

        /// <summary>
        /// This association is not marked Aggregated, unlike User.UserOffDays, so XPO does not
        /// cascade a delete of this record to these rows.
        /// </summary>
        [AssociationAttribute("VisitorSubscription-UseSubscriptionPersons")]
        public XPCollection<UseSubscriptionPerson> UseSubscriptionPersons {
            get {
                return GetCollection<UseSubscriptionPerson>("UseSubscriptionPersons");
            }
        }
        
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
