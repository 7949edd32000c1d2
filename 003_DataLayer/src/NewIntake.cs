/*
 * Persists one intake record for a Customer: free-text fields, DataDictionary lookups, body
 * measurements with unit codes, a target period, weight loss and reward points, plus the User and
 * time of recording. Each setter goes through SetPropertyValue so XPO tracks the change. Several
 * text setters also reject strings longer than their column Size before anything is stored.
 * ConverLength derives a value from BodyLength and LengthUnit on each read and is not saved.
 * WeightLossPlan rows attach through the NewIntake-WeightLossPlans association.
 */
using System;
using DevExpress.Xpo;
using DataLayer.Resources;

namespace DataLayer
{
    public class NewIntake: XPObject
    {
        public NewIntake(Session session) : base(session) { }

        /// <summary>
        /// This is the backing field for the Customer property declared further down.
        /// </summary>
        private Customer _customer;

        private string _workSituation;
        
        /// <summary>
        /// The setter rejects text longer than the 200-character column. A 201-character value
        /// throws an Exception with the GlobalStrings.rs_Valuelong message and leaves the field
        /// unchanged. Exactly 200 characters pass, and null or empty skips the check entirely.
        /// </summary>
        [Size(200)]
        public string WorkSituation
        {
            get { return _workSituation; }
            set 
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 200)
                {
                    throw new Exception(GlobalStrings.rs_Valuelong);
                }
                SetPropertyValue("WorkSituation", ref _workSituation, value);
            }
        }

        /// <summary>
        /// XPO stores this DataDictionary reference as the referenced row's key.
        /// </summary>
        private DataDictionary _homeSituation;
        public DataDictionary HomeSituation
        {
            get { return _homeSituation; }
            set { SetPropertyValue("HomeSituation", ref _homeSituation, value); }
        }

        private string _livingAtHome;
        /// <summary>
        /// Uses the same 200-character rule as WorkSituation, checked before the value reaches
        /// SetPropertyValue.
        /// </summary>
        [Size(200)]
        public string LivingAtHome
        {
            get { return _livingAtHome; }
            set 
            {
                if (!string.IsNullOrEmpty(value)&&value.Length>200)
                {
                    throw new Exception(GlobalStrings.rs_Valuelong); 
                }
                SetPropertyValue("LivingAtHome", ref _livingAtHome, value); 
            }
        }

        private string _lifeStyle;
        /// <summary>
        /// Also limited to 200 characters; a longer value throws and nothing is stored.
        /// </summary>
        [Size(200)]
        public string LifeStyle
        {
            get { return _lifeStyle; }
            set 
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 200)
                {
                    throw new Exception(GlobalStrings.rs_Valuelong);
                }
                SetPropertyValue("LifeStyle", ref _lifeStyle, value);
            }
        }

        /// <summary>
        /// This and the next two properties are DataDictionary references with no validation, so
        /// null is allowed.
        /// </summary>
        private DataDictionary _doingSports;
        public DataDictionary DoingSports
        {
            get { return _doingSports; }
            set { SetPropertyValue("DoingSports", ref _doingSports, value); }
        }

        private DataDictionary _often;
        public DataDictionary Often
        {
            get { return _often; }
            set { SetPropertyValue("Often", ref _often, value); }
        }

        private DataDictionary _sportsClassification;
        public DataDictionary SportsClassification
        {
            get { return _sportsClassification; }
            set { SetPropertyValue("SportsClassification", ref _sportsClassification, value); }
        }

        private string _isSmoke;
        /// <summary>
        /// A string despite its name; the limit here is 500 characters, and a 501-character value
        /// throws.
        /// </summary>
        [Size(500)]
        public string IsSmoke
        {
            get { return _isSmoke; }
            set 
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 500)
                {
                    throw new Exception(GlobalStrings.rs_Valuelong);
                }
                SetPropertyValue("IsSmoke", ref _isSmoke, value); 
            }
        }

        private string _isUseAlcohol;
        /// <summary>
        /// Uses the same 500-character rule as IsSmoke.
        /// </summary>
        [Size(500)]
        public string IsUseAlcohol
        {
            get { return _isUseAlcohol; }
            set 
            {
                if (!string.IsNullOrEmpty(value) && value.Length > 500)
                {
                    throw new Exception(GlobalStrings.rs_Valuelong);
                }
                SetPropertyValue("IsUseAlcohol", ref _isUseAlcohol, value);
            }
        }

        private string _generalNotes;
        /// <summary>
        /// An unlimited-size column, so this setter has no length check, unlike the sized text
        /// fields above.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string GeneralNotes
        {
            get { return _generalNotes; }
            set { SetPropertyValue("GeneralNotes", ref _generalNotes, value); }
        }

        /// <summary>
        /// Stored as entered. ConverLength reads it together with LengthUnit.
        /// </summary>
        private decimal _bodyLength;
        public decimal BodyLength
        {
            get { return _bodyLength; }
            set { SetPropertyValue("BodyLength", ref _bodyLength, value); }
        }

        private decimal _currentWeight;
        public decimal CurrentWeight
        {
            get { return _currentWeight; }
            set { SetPropertyValue("CurrentWeight", ref _currentWeight, value); }
        }

        /// <summary>
        /// Stored as entered. WeightUnit is not applied to it anywhere in this class.
        /// </summary>
        private decimal _ideaWeight;
        public decimal IdeaWeight
        {
            get { return _ideaWeight; }
            set { SetPropertyValue("IdeaWeight", ref _ideaWeight, value); }
        }

        /// <summary>
        /// This and PreviousWeightLoss are DataDictionary references without validation.
        /// </summary>
        private DataDictionary _reasonWeightGain;
        public DataDictionary ReasonWeightGain
        {
            get { return _reasonWeightGain; }
            set { SetPropertyValue("ReasonWeightGain", ref _reasonWeightGain, value); }
        }

        private DataDictionary _previousWeightLoss;
        public DataDictionary PreviousWeightLoss
        {
            get { return _previousWeightLoss; }
            set { SetPropertyValue("PreviousWeightLoss", ref _previousWeightLoss, value); }
        }

        private string _resultPrevious;
        /// <summary>
        /// Unlimited text, so no length check applies.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string ResultPrevious
        {
            get { return _resultPrevious; }
            set { SetPropertyValue("ResultPrevious", ref _resultPrevious, value); }
        }

        private string _motivationWeithLoss;
        [Size(SizeAttribute.Unlimited)]
        public string MotivationWeithLoss
        {
            get { return _motivationWeithLoss; }
            set { SetPropertyValue("MotivationWeithLoss", ref _motivationWeithLoss, value); }
        }

        /// <summary>
        /// These three DataDictionary references accept null and are not checked.
        /// </summary>
        private DataDictionary _absoluteContraIndications;
        public DataDictionary AbsoluteContraIndications
        {
            get { return _absoluteContraIndications; }
            set { SetPropertyValue("AbsoluteContraIndications", ref _absoluteContraIndications, value); }
        }


        private DataDictionary _suffering;
        public DataDictionary Suffering
        {
            get { return _suffering; }
            set { SetPropertyValue("Suffering", ref _suffering, value); }
        }

        private DataDictionary _usingMedication;
        public DataDictionary UsingMedication
        {
            get { return _usingMedication; }
            set { SetPropertyValue("UsingMedication", ref _usingMedication, value); }
        }

        private string _bowelFunction;
        /// <summary>
        /// Unlimited text, as is MedicalDataNotes below.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string BowelFunction
        {
            get { return _bowelFunction; }
            set { SetPropertyValue("BowelFunction", ref _bowelFunction, value); }
        }

        private string _medicalDataNotes;
        [Size(SizeAttribute.Unlimited)]
        public string MedicalDataNotes
        {
            get { return _medicalDataNotes; }
            set { SetPropertyValue("MedicalDataNotes", ref _medicalDataNotes, value); }
        }

        

        /// <summary>
        /// Holds DateTime.MinValue until a caller sets it.
        /// </summary>
        private DateTime _recordDateTime;

        public DateTime RecordDateTime
        {
            get { return _recordDateTime; }
            set { SetPropertyValue<DateTime>("RecordDateTime", ref _recordDateTime, value); }
        }

        /// <summary>
        /// The User stored with this record; assigning it does not change RecordDateTime.
        /// </summary>
        private User _user;

        public User User
        {
            get { return _user; }
            set { SetPropertyValue<User>("User", ref _user, value); }
        }

        /// <summary>
        /// The association name ties this reference to the matching end on Customer; null leaves
        /// the intake without a customer.
        /// </summary>
        [Association("Customer-NewIntakes")]
        public Customer Customer
        {
            get { return _customer; }
            set { SetPropertyValue<Customer>("Customer", ref _customer, value); }
        }

        /// <summary>
        /// A unit code that nothing in this class reads.
        /// </summary>
        private int _weightUnit;
        public int WeightUnit
        {
            get { return _weightUnit; }
            set { SetPropertyValue("WeightUnit",ref _weightUnit,value); }
        }

        /// <summary>
        /// Read by ConverLength: 0 selects the first branch, and any other value selects the
        /// second.
        /// </summary>
        private int _lengthUnit;
        public int LengthUnit
        {
            get { return _lengthUnit; }
            set { SetPropertyValue("LengthUnit", ref _lengthUnit,value); }
        }

        /// <summary>
        /// Not persisted and recomputed on every read from BodyLength and LengthUnit.
        /// </summary>
        [NonPersistent]
        public decimal ConverLength
        {
            get 
            {
                // With LengthUnit 0 and BodyLength 180 the result is 1.80. With LengthUnit 1 and
                // BodyLength 70 it is 70 × 0.01 × 2.54 = 1.778.
                if (LengthUnit == 0)
                {
                    return BodyLength * (decimal)0.01;
                }
                return BodyLength * (decimal)0.01 * (decimal)2.54;
            }
        }

        /// <summary>
        /// GetCollection loads lazily. Each WeightLossPlan needs a reference carrying the same
        /// association name.
        /// </summary>
        [Association("NewIntake-WeightLossPlans")]
        public XPCollection<WeightLossPlan> WeightLossPlans
        {
            get { return GetCollection<WeightLossPlan>("WeightLossPlans"); }
        }

        /// <summary>
        /// A count that PeriodUnit qualifies; neither is range-checked.
        /// </summary>
        private int _period;
        public int Period
        {
            get { return _period; }
            set { SetPropertyValue("Period", ref _period, value); }
        }

        /// <summary>
        /// Stored as the enum's underlying integer.
        /// </summary>
        private enumPaymentPeriod _periodUnit;
        public enumPaymentPeriod PeriodUnit
        {
            get { return _periodUnit; }
            set { SetPropertyValue<enumPaymentPeriod>("PeriodUnit", ref _periodUnit, value); }
        }

        private decimal _weightLoss;
        public decimal WeightLoss
        {
            get { return _weightLoss; }
            set { SetPropertyValue("WeightLoss", ref _weightLoss, value); }
        }

        /// <summary>
        /// A plain integer with no range check, so zero and negative values are accepted.
        /// </summary>
        private int _rewardPoints;
        public int RewardPoints
        {
            get { return _rewardPoints; }
            set { SetPropertyValue("RewardPoints", ref _rewardPoints, value); }
        }
    }
}
