/*
 * Persists whether a customer has achieved something tied to a product, at which AchievementLevel
 * and when. Three extra values are kept only in memory.
 */
namespace DataLayer
{
    using System;
    using DevExpress;
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    public class CustomerAchievement : DevExpress.Xpo.XPObject
    {
        public CustomerAchievement(Session session) : base(session) { }
        

        private Customer _customer;

        /// <summary>
        /// A plain reference with no association attribute, so Customer gets no collection of
        /// achievements.
        /// </summary>
        public Customer Customer
        {
            get { return this._customer; }
            set { base.SetPropertyValue<Customer>("Customer", ref this._customer, value); }
        }

        private Product _product;

        public Product Product
        {
            get { return this._product; }
            set { base.SetPropertyValue<Product>("Product", ref this._product, value); }
        }

        private bool _achieved;

        public bool Achieved
        {
            get { return this._achieved; }
            set { base.SetPropertyValue<bool>("Achieved", ref this._achieved, value); }
        }

        private AchievementLevel _achievementLevel;

        public AchievementLevel AchievementLevel
        {
            get { return this._achievementLevel; }
            set { base.SetPropertyValue<AchievementLevel>("AchievementLevel", ref this._achievementLevel, value); }
        }

        private Nullable<DateTime> _updateDateTime;
        /// <summary>
        /// Nullable dates stay null until set, so "never updated" or "not yet achieved" is
        /// distinguishable from any real date.
        /// </summary>
        public Nullable<DateTime> UpdateDateTime
        {
            get { return this._updateDateTime; }
            set { base.SetPropertyValue("UpdateDateTime", ref this._updateDateTime, value); }
        }

        private Nullable<DateTime> _achievedDateTime;

        public Nullable<DateTime> AchievedDateTime
        {
            get { return this._achievedDateTime; }
            set { base.SetPropertyValue("AchievedDateTime", ref this._achievedDateTime, value); }
        }        


        /// <summary>
        /// NonPersistent: Times, Status and ActiveImage live only on the loaded object and are
        /// empty again whenever the object is loaded afresh from the database.
        /// </summary>
        [NonPersistent]
        public int Times { get; set; }

        [NonPersistent]
        public string Status { get; set; }

        [NonPersistent]
        public System.Drawing.Image ActiveImage { get; set; }
    }
}
