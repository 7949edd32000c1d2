/*
 * Holds per-product achievement settings as a persistent XPO object: a count, reward points, two
 * time-frame numbers and a child collection of level settings. IsSelected exists only in memory
 * and is never written to the database.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace DataLayer
{
    public class AchievementSetting : XPObject
    {
        private int _ongoingTimeFram;
        private Product _product;
        private int _remainTimeFram;
        private int _rewardPoints;
        private int _timeOfAchieve;

        public AchievementSetting(Session session) : base(session)
        {
        }

        public Product Product
        {
            get { return _product; }
            set { base.SetPropertyValue("Product", ref _product, value); }
        }

        public int TimeOfAchieve
        {
            get { return _timeOfAchieve; }
            set { base.SetPropertyValue("TimeOfAchieve", ref _timeOfAchieve, value); }
        }

        public int RewardPoints
        {
            get { return _rewardPoints; }
            set { base.SetPropertyValue("RewardPoints", ref _rewardPoints, value); }
        }

        public int OngoingTimeFram
        {
            get { return _ongoingTimeFram; }
            set { base.SetPropertyValue("OngoingTimeFram", ref _ongoingTimeFram, value); }
        }

        public int RemainTimeFram
        {
            get { return _remainTimeFram; }
            set { base.SetPropertyValue("RemainTimeFram", ref _remainTimeFram, value); }
        }

        /// <summary>
        /// XPO loads this collection through the association with this name, so the reference on
        /// the AchieveLevelsSetting side must use the same name for the link to resolve.
        /// </summary>
        [Association("AchievementSetting-AchieveLevelsSettings")]
        public XPCollection<AchieveLevelsSetting> AchieveLevelsSettings
        {
            get { return GetCollection<AchieveLevelsSetting>("AchieveLevelsSettings"); }
        }

        /// <summary>
        /// Not stored, so it starts false on every object that is created or loaded from the
        /// database.
        /// </summary>
        [NonPersistent]
        public bool IsSelected { get; set; }
    }
}
