/*
 * Defines one achievement level as a persistent XPO object, with a sort order, a display name and
 * an image.
 */
using DevExpress.Xpo;
using System.Drawing;

namespace DataLayer
{
    public class AchievementLevel : XPObject
    {
        private Image _image;
        private string _levelName;
        private int _levelOrder;

        public AchievementLevel(Session session) : base(session)
        {
        }

        public int LevelOrder
        {
            get { return _levelOrder; }
            set { base.SetPropertyValue("LevelOrder", ref _levelOrder, value); }
        }

        public string LevelName
        {
            get { return _levelName; }
            set { base.SetPropertyValue("LevelName", ref _levelName, value); }
        }

        /// <summary>
        /// ImageValueConverter turns the Image into a storable value and back, so the picture is
        /// kept in the same row as the level.
        /// </summary>
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
        public Image Image
        {
            get { return _image; }
            set { base.SetPropertyValue("Image", ref _image, value); }
        }
    }
}
