/*
 * Stores one detail row of an achievement package in XPO. It links an AchievementPackageSetting,
 * through an association, to an AchievementSetting. ActiveImage and Actived are not persisted:
 * they live only on the in-memory object and are lost when the row is reloaded.
 */
using System.Drawing;
using DevExpress.Xpo;
using DataLayer.Resources;

namespace DataLayer
{
    public class AchievementPackageDetail : XPObject
    {
        private AchievementPackageSetting _achievementPackageSetting;
        private AchievementSetting _achievementSetting;

        public AchievementPackageDetail(Session session) : base(session) { }

        /// <summary>
        /// This is the single-reference end of the association; XPO pairs it by name with the
        /// AchievementPackageDetails collection on AchievementPackageSetting.
        /// </summary>
        [Association("AchievementPackageSetting-AchievementPackageDetails")]
        public AchievementPackageSetting AchievementPackageSetting
        {
            get { return _achievementPackageSetting; }
            set { SetPropertyValue("AchievementPackageSetting", ref _achievementPackageSetting, value); }
        }

        /// <summary>
        /// A plain reference with no Association attribute.
        /// </summary>
        public AchievementSetting AchievementSetting
        {
            get { return _achievementSetting; }
            set { SetPropertyValue("AchievementSetting", ref _achievementSetting, value); }
        }

        [NonPersistent]
        public Image ActiveImage { get; set; }

        [NonPersistent]
        public bool Actived { get;set; }
    }
}
