using DevExpress;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class TanningIntakeData : DevExpress.Xpo.XPObject
    {
        public TanningIntakeData(Session session) : base(session) { }
        protected TanningIntakeData(Session session, XPClassInfo classInfo) : base(session, classInfo) { }

        private Customer customer;
        public Customer Customer
        {
            get { return customer; }
            set
            {
                // This inequality check ends the mutual recursion: when Customer.TanningIntakeData
                // calls back with the customer just stored, nothing more happens.
                if (customer != value)
                {
                    Customer prevCustomer = customer;
                    // The new customer is stored before the old and new customers are notified, so
                    // their call-backs see the updated value and stop.
                    customer = value;
                    // The previous customer is detached only if it still points here. For example,
                    // when intake D moves from customer A to B, A.TanningIntakeData is set to null
                    // first, then B.TanningIntakeData becomes D.
                    if (prevCustomer != null && prevCustomer.TanningIntakeData == this)
                    {
                        prevCustomer.TanningIntakeData = null;
                    }
                    if (customer != null)
                    {
                        customer.TanningIntakeData = this;
                    }
                    // Raised by hand because SetPropertyValue is not used; OnChanged reports the
                    // change to XPO.
                    OnChanged("Customer");
                }
            }
        }

        /// <summary>
        /// Every score starts at 0, so an untouched intake sums to 0 and reads as type I.
        /// </summary>
        private int _eyeColor = 0;
        public int EyeColor
        {
            get { return _eyeColor; }
            set { SetPropertyValue("EyeColor", ref _eyeColor, value); }
        }

        private int _HairColor = 0;
        public int HairColor
        {
            get { return _HairColor; }
            set { SetPropertyValue("HairColor", ref _HairColor, value); }
        }

        private int _SkinColor = 0;
        public int SkinColor
        {
            get { return _SkinColor; }
            set { SetPropertyValue("SkinColor", ref _SkinColor, value); }
        }

        private int _Speckels = 0;
        public int Speckels
        {
            get { return _Speckels; }
            set { SetPropertyValue("Speckels", ref _Speckels, value); }
        }

        private int _Concequences = 0;
        public int Concequences
        {
            get { return _Concequences; }
            set { SetPropertyValue("Concequences", ref _Concequences, value); }
        }

        private int _TanningSpeed = 0;
        public int TanningSpeed
        {
            get { return _TanningSpeed; }
            set { SetPropertyValue("TanningSpeed", ref _TanningSpeed, value); }
        }

        private int _TanningColor = 0;
        public int TanningColor
        {
            get { return _TanningColor; }
            set { SetPropertyValue("TanningColor", ref _TanningColor, value); }
        }

        private int _FaceReaction = 0;
        public int FaceReaction
        {
            get { return _FaceReaction; }
            set { SetPropertyValue("FaceReaction", ref _FaceReaction, value); }
        }

        private int _Intention = 0;
        public int Intention
        {
            get { return _Intention; }
            set { SetPropertyValue("Intention", ref _Intention, value); }
        }

        private int _LastTanning = 0;
        public int LastTanning
        {
            get { return _LastTanning; }
            set { SetPropertyValue("LastTanning", ref _LastTanning, value); }
        }

        public string SkinType
        {
            get
            {
                // Computed on every read from the current scores; nothing is stored, so any score
                // change shifts the result at once.
                int intSkinType = 0;
                //IV	25-32
                //III	17-24
                //II	8-16
                //I	0-7

                intSkinType += this.LastTanning + this.Intention + this.FaceReaction + this.TanningColor
                    + this.TanningSpeed + this.Concequences + this.Speckels + this.HairColor
                    + this.SkinColor + this.EyeColor;

                // The boundaries follow from the strict comparisons: 24 gives III, 25 gives IV, 16
                // gives II and 7 gives I. For example, ten scores of 2 sum to 20, which is over 16
                // but not over 24, so the result is "III". A negative total falls to "I".
                if (intSkinType > 24)
                    return "IV";
                else if (intSkinType > 16)
                    return "III";
                else if (intSkinType > 7)
                    return "II";
                else if (intSkinType < 8)
                    return "I";

                return "I";
            }
        }

        /// <summary>
        /// These five flags default to false and are stored as plain booleans; nothing in this
        /// class derives from them.
        /// </summary>
        private bool _KuurplanBesproken = false;
        public bool KuurplanBesproken
        {
            get { return this._KuurplanBesproken; }
            set { SetPropertyValue("KuurplanBesproken", ref _KuurplanBesproken, value); }
        }

        private bool _AdviseGlasses = false;
        public bool AdviseGlasses
        {
            get { return this._AdviseGlasses; }
            set { SetPropertyValue("AdviseGlasses", ref _AdviseGlasses, value); }
        }

        private bool _MedicanUse = false;
        public bool MedicanUse
        {
            get { return this._MedicanUse; }
            set { SetPropertyValue("MedicanUse", ref _MedicanUse, value); }
        }

        private bool _Instructions = false;
        public bool Instructions
        {
            get { return this._Instructions; }
            set { SetPropertyValue("Instructions", ref _Instructions, value); }
        }

        private bool _Card = false;
        public bool Card
        {
            get { return this._Card; }
            set { SetPropertyValue("Card", ref _Card, value); }
        }
    }
}
