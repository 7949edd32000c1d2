/*
 * Stores one reward tier of an AchievementSetting: how many times an AchievementLevel must be
 * reached (Times) and the RewardPoints it grants. Each setter goes through XPO's SetPropertyValue,
 * so the session sees the change and saves it with the object.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DataLayer;
namespace DataLayer
{
    public class AchieveLevelsSetting : XPObject
    {
        public AchieveLevelsSetting(Session session) : base(session) { }

         AchievementLevel _achievementLevel;
        public AchievementLevel AchievementLevel
        {
            get { return _achievementLevel; }
            set { SetPropertyValue("AchievementLevel", ref _achievementLevel, value); }
        }
        int _times;
        public int Times
        {
            get { return _times; }
            set { SetPropertyValue("Times", ref _times, value); }
        }
        int _rewardPoints;
        public int RewardPoints
        {
            get { return _rewardPoints; }
            set { SetPropertyValue("RewardPoints", ref _rewardPoints, value); }
        }
        AchievementSetting _achievementSetting;
        /// <summary>
        /// XPO pairs this reference with the collection that carries the same association name, so
        /// renaming only one side breaks the link.
        /// </summary>
        [Association("AchievementSetting-AchieveLevelsSettings")]
        public AchievementSetting AchievementSetting
        {
            get { return _achievementSetting; }
            set { SetPropertyValue("AchievementSetting", ref _achievementSetting, value); }
        }

    }
}
