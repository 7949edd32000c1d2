/*
 * Stores a weight-loss plan attached to a NewIntake record: the target loss, a weight, start and
 * end dates and reward points. Two non-persistent properties turn the dates, and the loss figure,
 * into display strings using the current culture's short date format.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer {
    public partial class WeightLossPlan : XPObject {

        public WeightLossPlan(Session session)
            : base(session) {
        }

        private decimal _WeightLoss;
        public decimal WeightLoss {
            get {
                return _WeightLoss;
            }
            set {
                SetPropertyValue("WeightLoss", ref _WeightLoss, value);
            }
        }

        /// <summary>
        /// Weight and WeightLoss are independent decimals, and no unit is stored with them here.
        /// </summary>
        private decimal _Weight;
        public decimal Weight {
            get {
                return _Weight;
            }
            set {
                SetPropertyValue("Weight", ref _Weight, value);
            }
        }

        private DateTime _StartDate;
        public DateTime StartDate {
            get {
                return _StartDate;
            }
            set {
                SetPropertyValue("StartDate", ref _StartDate, value);
            }
        }

        private DateTime _EndDate;
        public DateTime EndDate {
            get {
                return _EndDate;
            }
            set {
                SetPropertyValue("EndDate", ref _EndDate, value);
            }
        }

        private NewIntake _NewIntake;
        /// <summary>
        /// This is the many side of NewIntake-WeightLossPlans, so setting it adds the plan to that
        /// intake's collection.
        /// </summary>
        [Association("NewIntake-WeightLossPlans")]
        public NewIntake NewIntake {
            get {
                return _NewIntake;
            }
            set {
                SetPropertyValue<NewIntake>("NewIntake", ref _NewIntake, value);
            }
        }

        private int _RewardPoints;
        public int RewardPoints {
            get {
                return _RewardPoints;
            }
            set {
                SetPropertyValue("RewardPoints", ref _RewardPoints, value);
            }
        }

        /// <summary>
        /// The {0:d} format gives the current culture's short date, so this text changes with the
        /// culture; the two dates are joined by a tilde with no spaces.
        /// </summary>
        [NonPersistent]
        public string StartEnd {
            get {
                return string.Format("{0:d}~{1:d}", this.StartDate, this.EndDate);
            }
        }

        /// <summary>
        /// The text is the same as StartEnd, followed by a space and WeightLoss in fixed-point
        /// format with the culture's default two decimals; for example, a loss of 4.5 shows as
        /// 4.50.
        /// </summary>
        [NonPersistent]
        public string DisplayText {
            get {
                return string.Format("{0:d}~{1:d} {2:f}", this.StartDate, this.EndDate, this.WeightLoss);
            }
        }
    }
}
