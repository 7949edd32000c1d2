/*
 * Stores one log entry for a customer's tier change: the customer, when it happened, the TierLevel
 * before and after, and a points figure. CurrentLevel and NewLevel are plain references with no
 * association, so TierLevel has no collection leading back to these entries.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer {
    public partial class TierLevelHistory : XPObject {

        public TierLevelHistory(Session session)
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

        /// <summary>
        /// This DateTime is not nullable, so an entry saved without a date holds DateTime.MinValue.
        /// </summary>
        private DateTime _UpdateDate;
        public DateTime UpdateDate {
            get {
                return _UpdateDate;
            }
            set {
                SetPropertyValue("UpdateDate", ref _UpdateDate, value);
            }
        }

        /// <summary>
        /// CurrentLevel and NewLevel may point at the same TierLevel, because nothing here requires
        /// them to differ.
        /// </summary>
        private TierLevel _CurrentLevel;
        public TierLevel CurrentLevel {
            get {
                return _CurrentLevel;
            }
            set {
                SetPropertyValue<TierLevel>("CurrentLevel", ref _CurrentLevel, value);
            }
        }

        private TierLevel _NewLevel;
        public TierLevel NewLevel {
            get {
                return _NewLevel;
            }
            set {
                SetPropertyValue<TierLevel>("NewLevel", ref _NewLevel, value);
            }
        }

        private int _CurrentPoints;
        public int CurrentPoints {
            get {
                return _CurrentPoints;
            }
            set {
                SetPropertyValue("CurrentPoints", ref _CurrentPoints, value);
            }
        }
    }
}
