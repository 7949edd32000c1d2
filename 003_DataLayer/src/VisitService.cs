/*
 * Records one visit: the store, customer and product involved, the visit date, two amounts, a
 * visit count and two flags for the tier-level and achievement programs. Each reference is a plain
 * property with no association, so Store, Customer and Product have no collection leading back to
 * visits. Amount and ServiceAmount are stored exactly as set; nothing here derives them from each
 * other or from the product.
 */
using System;
using DevExpress.Xpo;
using DataLayer.Attributes;

namespace DataLayer {
    public partial class VisitService : XPObject {
        public VisitService(Session session)
            : base(session) {
        }

        private Store _Store;
        public Store Store {
            get {
                return _Store;
            }
            set {
                SetPropertyValue<Store>("Store", ref _Store, value);
            }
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

        private Product _Product;
        public Product Product {
            get {
                return _Product;
            }
            set {
                SetPropertyValue<Product>("Product", ref _Product, value);
            }
        }

        /// <summary>
        /// This DateTime is not nullable, so an unset visit date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _VisitDate;
        public DateTime VisitDate {
            get {
                return _VisitDate;
            }
            set {
                SetPropertyValue("VisitDate", ref _VisitDate, value);
            }
        }

        private decimal _Amount;
        public decimal Amount {
            get {
                return _Amount;
            }
            set {
                SetPropertyValue("Amount", ref _Amount, value);
            }
        }

        private decimal _ServiceAmount;
        public decimal ServiceAmount {
            get {
                return _ServiceAmount;
            }
            set {
                SetPropertyValue("ServiceAmount", ref _ServiceAmount, value);
            }
        }

        /// <summary>
        /// VisitCount is stored on this record as given; it is not counted from other VisitService
        /// rows.
        /// </summary>
        private int _VisitCount;
        public int VisitCount {
            get {
                return _VisitCount;
            }
            set {
                SetPropertyValue("VisitCount", ref _VisitCount, value);
            }
        }

        /// <summary>
        /// Both program flags default to false on a new record until they are set.
        /// </summary>
        private bool _TierLevelProgram;

        public bool TierLevelProgram {
            get {
                return _TierLevelProgram;
            }
            set {
                SetPropertyValue<bool>("TierLevelProgram", ref _TierLevelProgram, value);
            }
        }
        private bool _AchievementProgram;

        public bool AchievementProgram {
            get {
                return _AchievementProgram;
            }
            set {
                SetPropertyValue<bool>("AchievementProgram", ref _AchievementProgram, value);
            }
        }
    }
}
