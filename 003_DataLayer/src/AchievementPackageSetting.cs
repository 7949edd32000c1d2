/*
 * Persists an achievement package: a name limited to 500 characters, the reward points it grants,
 * and its detail rows. The details attach through their AchievementPackageSetting reference. XPO
 * keeps that reference and this collection in step because both ends carry the same association
 * name.
 */
using System.Drawing;
using DevExpress.Xpo;

namespace DataLayer
{
    public class AchievementPackageSetting : XPObject
    {
        private string _achievementmentPackageName;
        private int _rewardPoints;

        public AchievementPackageSetting(Session session) : base(session) { }

        [Size(500)]
        public string AchievementmentPackageName
        {
            get { return _achievementmentPackageName; }
            set { SetPropertyValue("AchievementmentPackageName", ref _achievementmentPackageName, value); }
        }

        public int RewardPoints
        {
            get { return _rewardPoints; }
            set { SetPropertyValue("RewardPoints", ref _rewardPoints, value); }
        }

        /// <summary>
        /// GetCollection loads lazily on first read. Adding a detail here also sets that detail's
        /// AchievementPackageSetting reference.
        /// </summary>
        [Association ("AchievementPackageSetting-AchievementPackageDetails")]
        public XPCollection<AchievementPackageDetail> AchievementPackageDetails
        {
            get { return GetCollection<AchievementPackageDetail>("AchievementPackageDetails"); }
        }

        /// <summary>
        /// An in-memory image only; it is not saved with the package.
        /// </summary>
        [NonPersistent]
        public Image ActiveImage { get; set; }
    }
}
