/*
 * Records one body composition measurement for a customer as a persistent XPO object. It holds the
 * weight and its unit, fat, muscle, fluid and visceral values with their percentages, BMI, two
 * metabolism text fields, and links to the recording user, diet phase and weight-loss plan. The
 * two text setters reject values over 500 characters before they reach the session, matching the
 * column size. ConverWeight returns the weight in a requested unit by checking the stored
 * WeightUnit.
 */
using System;
using System.Drawing;
using DataLayer.Resources;
using DevExpress.Xpo;

namespace DataLayer
{
    public class BodyComposition : XPObject
    {
        private decimal _bmi;
        private Customer _customer;
        /// <summary>
        /// DataDictionary, User and WeightLossPlan are plain references. Only Customer is declared
        /// as an association.
        /// </summary>
        private DataDictionary _dietPhase;
        private decimal _fatMass;
        private decimal _fatMassPercent;
        private decimal _fluids;
        private decimal _fluidsPercent;
        private int _lengthUnit;
        private string _metabolism;
        private string _metabolisticAge;
        private decimal _muscleMass;
        private decimal _muscleMassPercent;
        private DateTime _recordDateTime;
        private User _user;
        private decimal _visceralFat;
        private decimal _visceralFatPercent;
        /// <summary>
        /// Weight is stored as entered, in the unit given by WeightUnit, and is not normalized.
        /// </summary>
        private decimal _weight;
        private WeightLossPlan _weightLossPlan;
        private int _weightUnit;

        public BodyComposition(Session session) : base(session)
        {
        }

        public DateTime RecordDateTime
        {
            get { return _recordDateTime; }
            set { base.SetPropertyValue("RecordDateTime", ref _recordDateTime, value); }
        }

        public User User
        {
            get { return _user; }
            set { base.SetPropertyValue("User", ref _user, value); }
        }

        /// <summary>
        /// The association name must match the opposite end on Customer for XPO to pair the two.
        /// </summary>
        [Association("Customer-BodyCompositions")]
        public Customer Customer
        {
            get { return _customer; }
            set { base.SetPropertyValue("Customer", ref _customer, value); }
        }

        public decimal Weight
        {
            get { return _weight; }
            set { base.SetPropertyValue("Weight", ref _weight, value); }
        }

        /// <summary>
        /// 脂肪质量
        /// </summary>
        public decimal FatMass
        {
            get { return _fatMass; }
            set { base.SetPropertyValue("FatMass", ref _fatMass, value); }
        }

        /// <summary>
        /// 脂肪质量百分比
        /// </summary>
        public decimal FatMassPercent
        {
            get { return _fatMassPercent; }
            set { base.SetPropertyValue("FatMassPercent", ref _fatMassPercent, value); }
        }

        /// <summary>
        /// 肌肉质量
        /// </summary>
        public decimal MuscleMass
        {
            get { return _muscleMass; }
            set { base.SetPropertyValue("MuscleMass", ref _muscleMass, value); }
        }

        /// <summary>
        /// 肌肉质量百分比
        /// </summary>
        public decimal MuscleMassPercent
        {
            get { return _muscleMassPercent; }
            set { base.SetPropertyValue("MuscleMassPercent", ref _muscleMassPercent, value); }
        }

        /// <summary>
        /// 流体
        /// </summary>
        public decimal Fluids
        {
            get { return _fluids; }
            set { base.SetPropertyValue("Fluids", ref _fluids, value); }
        }

        /// <summary>
        /// 流体百分比
        /// </summary>
        public decimal FluidsPercent
        {
            get { return _fluidsPercent; }
            set { base.SetPropertyValue("FluidsPercent", ref _fluidsPercent, value); }
        }

        /// <summary>
        /// 内脏脂肪
        /// </summary>
        public decimal VisceralFat
        {
            get { return _visceralFat; }
            set { base.SetPropertyValue("VisceralFat", ref _visceralFat, value); }
        }

        /// <summary>
        /// 内脏脂肪百分比
        /// </summary>
        public decimal VisceralFatPercent
        {
            get { return _visceralFatPercent; }
            set { base.SetPropertyValue("VisceralFatPercent", ref _visceralFatPercent, value); }
        }

        public decimal Bmi
        {
            get { return _bmi; }
            set { base.SetPropertyValue("Bmi", ref _bmi, value); }
        }

        /// <summary>
        /// 饮食阶段
        /// </summary>
        public DataDictionary DietPhase
        {
            get { return _dietPhase; }
            set { base.SetPropertyValue("DietPhase", ref _dietPhase, value); }
        }

        /// <summary>
        /// 代谢
        /// </summary>
        [Size(500)]
        public string Metabolism
        {
            get { return _metabolism; }
            set
            {
                // Null and empty pass straight through. Any other string of up to 500 characters
                // is accepted, and 501 or more throws before the stored value changes.
                if (!string.IsNullOrEmpty(value))
                    if (value.Length > 500)
                    {
                        // The exception message comes from the GlobalStrings resource entry
                        // rs_Valuelong.
                        throw new Exception(GlobalStrings.rs_Valuelong);
                    }
                base.SetPropertyValue("Metabolism", ref _metabolism, value);
            }
        }

        /// <summary>
        /// 代谢年龄
        /// </summary>
        [Size(500)]
        public string MetabolisticAge
        {
            get { return _metabolisticAge; }
            set
            {
                // Same rule as Metabolism: 500 characters pass, 501 throw, and null or empty is
                // stored as given.
                if (!string.IsNullOrEmpty(value))
                    if (value.Length > 500)
                    {
                        throw new Exception(GlobalStrings.rs_Valuelong);
                    }
                base.SetPropertyValue("MetabolisticAge", ref _metabolisticAge, value);
            }
        }

        //计量单位：KG=0 LB= 1
        public int WeightUnit
        {
            // ConverWeight treats only 0 as kilograms. Any other value, not just 1, is treated as
            // pounds.
            get { return _weightUnit; }
            set { base.SetPropertyValue("WeightUnit", ref _weightUnit, value); }
        }

        //计量单位：CM=0 IN= 1
        public int LengthUnit
        {
            get { return _lengthUnit; }
            set { base.SetPropertyValue("LengthUnit", ref _lengthUnit, value); }
        }

        /// <summary>
        /// 减肥计划
        /// </summary>
        public WeightLossPlan WeightLossPlan
        {
            get { return _weightLossPlan; }
            set { base.SetPropertyValue("WeightLossPlan", ref _weightLossPlan, value); }
        }


        /// <summary>
        /// 转换重量为当前计量单位对应的重量
        /// </summary>
        public decimal ConverWeight(EnumWeightUnits enumWeight)
        {
            // A request for kilograms converts only when the stored unit is pounds: a stored 100
            // with WeightUnit 1 returns 100 × 0.454 = 45.4.
            if (enumWeight == EnumWeightUnits.Kg)
            {
                if (this.WeightUnit == 0)
                {
                    return this.Weight;
                }
                else
                {
                    // The factors 0.454 and 2.205 are rounded, so a round trip is not exact: 100
                    // lb gives 45.4 kg, which converts back to 100.107 lb.
                    return this.Weight * 0.454m;
                } 
            }
            else
            {
                // Any requested unit other than Kg is handled as pounds. A stored 50 kg returns 50
                // × 2.205 = 110.25, and a stored pound value comes back unchanged.
                if (this.WeightUnit == 0)
                {
                    return this.Weight * 2.205m;
                }
                else
                {
                    return this.Weight;
                }
            }
        }
    }
}
