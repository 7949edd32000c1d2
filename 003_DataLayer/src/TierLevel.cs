/*
 * Stores one tier level: a name, minimum spend and visit thresholds, two further integer settings,
 * an optional Level number and a colour. The colour is kept as a packed ARGB int in ColorValue and
 * is turned into a System.Drawing.Color on each read by CurentColor. CurentColor has no setter, so
 * XPO does not map it to a column.
 */
using DevExpress.Xpo;
using System.Drawing;

namespace DataLayer
{
    public partial class TierLevel : XPObject
    {
        public TierLevel(Session session)
            : base(session)
        {
        }

        private string _LevelName;
        /// <summary>
        /// Limits the LevelName column to 200 characters.
        /// </summary>
        [Size(200)]
        public string LevelName
        {
            get
            {
                return _LevelName;
            }
            set
            {
                SetPropertyValue<string>("LevelName", ref _LevelName, value);
            }
        }

        /// <summary>
        /// The thresholds are ints, so a spend minimum is stored in whole units only.
        /// </summary>
        private int _SpendMin;
        public int SpendMin
        {
            get
            {
                return _SpendMin;
            }
            set
            {
                SetPropertyValue("SpendMin", ref _SpendMin, value);
            }
        }

        private int _VisitMin;
        public int VisitMin
        {
            get
            {
                return _VisitMin;
            }
            set
            {
                SetPropertyValue("VisitMin", ref _VisitMin, value);
            }
        }

        private int _RemianLevel;
        public int RemainLevel
        {
            get
            {
                return _RemianLevel;
            }
            set
            {
                SetPropertyValue("RemainLevel", ref _RemianLevel, value);
            }
        }

        private int _OnGoingPeriod;
        public int OnGoingPeriod
        {
            get
            {
                return _OnGoingPeriod;
            }
            set
            {
                SetPropertyValue("OnGoingPeriod", ref _OnGoingPeriod, value);
            }
        }

        /// <summary>
        /// This field is nullable, so null is distinct from 0 and a tier level can exist without a
        /// number.
        /// </summary>
        private int? _Level;
        public int? Level
        {
            get
            {
                return _Level;
            }
            set
            {
                SetPropertyValue<int?>("Level", ref _Level, value);
            }
        }

        /// <summary>
        /// Holds the colour as a single int in the layout that Color.FromArgb reads: alpha, red,
        /// green and blue bytes, from high to low.
        /// </summary>
        private int _ColorValue;

        public int ColorValue {
            get {
                return _ColorValue;
            }
            set {
                SetPropertyValue("ColorValue", ref _ColorValue, value);
            }
        }

        /// <summary>
        /// The colour is rebuilt from ColorValue on every read. For example, 0 gives a fully
        /// transparent black and -1 (0xFFFFFFFF) gives opaque white.
        /// </summary>
        public Color CurentColor {
            get {
                return Color.FromArgb(this.ColorValue);
            }
        }
    }
}
