/*
 * Records one achievement change for a customer on a product as a persistent XPO row. It holds the
 * level before and after, when the update happened, and two flags for the achieved state before
 * and after. Every setter goes through SetPropertyValue, so the owning Session tracks the change
 * and writes the row on the next save.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace DataLayer
{
    public class AchievementHistory : XPObject
    {
        /// <summary>
        /// Customer and Product are plain references with no association attribute, so neither of
        /// those objects gets a back-collection of these history rows.
        /// </summary>
        private Customer _customer;
        private bool _newAchieve;
        private AchievementLevel _newLevel;
        private AchievementLevel _oldLevel;
        private bool _preAchieve;
        private Product _product;
        private DateTime _updateDateTime;

        public AchievementHistory(Session session) : base(session)
        {
        }

        public Customer Customer
        {
            get { return _customer; }
            set { base.SetPropertyValue("Customer", ref _customer, value); }
        }

        public Product Product
        {
            get { return _product; }
            set { base.SetPropertyValue("Product", ref _product, value); }
        }

        public AchievementLevel OldLevel
        {
            get { return _oldLevel; }
            set { base.SetPropertyValue("OldLevel", ref _oldLevel, value); }
        }

        public AchievementLevel NewLevel
        {
            get { return _newLevel; }
            set { base.SetPropertyValue("NewLevel", ref _newLevel, value); }
        }

        public DateTime UpdateDateTime
        {
            get { return _updateDateTime; }
            set { base.SetPropertyValue("UpdateDateTime", ref _updateDateTime, value); }
        }
 
        public bool PreAchieve
        {
            get { return _preAchieve; }
            set { base.SetPropertyValue("PreAchieve", ref _preAchieve, value); }
        }

        public bool NewAchieve
        {
            get { return _newAchieve; }
            set { base.SetPropertyValue("NewAchieve", ref _newAchieve, value); }
        }

    }
}
