/*
 * Persists a customer's reward state: accumulated points, the current TierLevel with its upgrade
 * date, a remaining amount and a count of remaining visits. Last-visit fields record visiting
 * activity. Other code writes all these values; this class only stores them and applies one
 * default on read.
 */
namespace DataLayer
{
    using System;
    using DevExpress.Xpo;

    /// <summary>
    /// Customer rewards info
    /// </summary>
    public class CustomerReward : XPObject
    {
        public CustomerReward(Session session) : base (session) { }

        private Customer _customer;
        /// <summary>
        /// The rewarded customer
        /// </summary>
        public Customer Customer
        {
            // A plain reference without an association, so Customer keeps no collection of
            // rewards.
            get { return this._customer; }
            set { base.SetPropertyValue<Customer>("Customer", ref this._customer, value); }
        }

        private decimal _reaminAmount;
        /// <summary>
        /// Remain amount need for next tier
        /// </summary>
        public decimal RemainAmount
        {

            get { return this._reaminAmount; }
            // The generic type is inferred from the decimal field.
            set { base.SetPropertyValue("RemainAmount", ref this._reaminAmount, value); }
        }

        private int _remainVistis;
        /// <summary>
        /// Remain visits need for next tier
        /// </summary>
        public int RemainVisits
        {
            get { return this._remainVistis; }
            set { base.SetPropertyValue("RemainVisits", ref this._remainVistis, value); }
        }

        private int _points;
        /// <summary>
        /// Points customer cumulated
        /// </summary>
        public int Points
        {
            get { return this._points; }
            set { base.SetPropertyValue("Points", ref this._points, value); }
        }

        private TierLevel _tierLevel;
        /// <summary>
        /// Tier Level
        /// </summary>
        public TierLevel TierLevel
        {
            get { return this._tierLevel; }
            set { base.SetPropertyValue<TierLevel>("TierLevel", ref this._tierLevel, value); }
        }

        private Nullable<System.DateTime> _upgradeDate;

        /// <summary>
        /// Date the tier level was updated
        /// </summary>
        public Nullable<System.DateTime> UpgradeDate
        {
            get { return this._upgradeDate; }
            // Stays null until a date is assigned.
            set { base.SetPropertyValue<Nullable<System.DateTime>>("UpgradeDate", ref this._upgradeDate, value); }
        }

        private Nullable<System.DateTime> _lastVisitDate;

        public Nullable<System.DateTime> LastVisitDate
        {
            get { return this._lastVisitDate; }
            set { base.SetPropertyValue<Nullable<System.DateTime>>("LastVisitDate", ref _lastVisitDate, value); }
        }

        private Nullable<bool> _isHaveVisited;

        public Nullable<bool> IsHaveVisited
        {
            // A null stored value reads as true, so the getter never returns null. An object whose
            // flag was never assigned therefore reports as visited.
            get { return this._isHaveVisited ?? true; }
            // Assigning null keeps null in storage, yet the getter still reports true.
            set { base.SetPropertyValue<Nullable<bool>>("IsHaveVisited", ref this._isHaveVisited, value); }
        }
    }
}
