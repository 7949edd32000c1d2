/*
 * Records one set of body measurements for a customer as a persistent XPO object: arm, leg, waist,
 * tummy and hip values, a blood pressure text and the length unit. Each decimal setter rounds the
 * value to two places, midpoint away from zero, before passing it to SetPropertyValue. Both the
 * stored value and the change check therefore use the rounded figure. The blood pressure setter
 * rejects text over 200 characters.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Drawing;
using DataLayer.Resources;

namespace DataLayer
{
    public class BodySize : XPObject
    {
        private string _bloodpressure;
        private Customer _customer;
        private decimal _hip;
        private int _lengthUnit;
        private DateTime _recordDateTime;
        private decimal _tummy;
        private decimal _upperArmLeft;
        private decimal _upperArmRight;
        private decimal _upperLegLeft;
        private decimal _upperLegRight;
        private User _user;
        private decimal _waist;

        public BodySize(Session session) : base(session)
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
        [Association("Customer-BodySizes")]
        public Customer Customer
        {
            get { return _customer; }
            set { base.SetPropertyValue("Customer", ref _customer, value); }
        }

        public decimal UpperArmLeft
        {
            get { return _upperArmLeft; }
            set
            {
                // Rounding happens before SetPropertyValue, so 12.345 is stored as 12.35, -12.345
                // as -12.35 and 12.344 as 12.34. Setting 12.344 over a stored 12.34 is then seen
                // as no change.
                base.SetPropertyValue("UpperArmLeft", ref _upperArmLeft, Decimal.Round(value, 2, MidpointRounding.AwayFromZero)
                    );
            }
        }

        public decimal UpperArmRight
        {
            get { return _upperArmRight; }
            set
            {
                base.SetPropertyValue("UpperArmRight", ref _upperArmRight,
                    Decimal.Round(value, 2, MidpointRounding.AwayFromZero));
            }
        }

        public decimal Waist
        {
            get { return _waist; }
            set { base.SetPropertyValue("Waist", ref _waist, Decimal.Round(value, 2, MidpointRounding.AwayFromZero)); }
        }

        public decimal Tummy
        {
            get { return _tummy; }
            set { base.SetPropertyValue("Tummy", ref _tummy, Decimal.Round(value, 2, MidpointRounding.AwayFromZero)); }
        }

        public decimal Hip
        {
            get { return _hip; }
            set { base.SetPropertyValue("Hip", ref _hip, Decimal.Round(value, 2, MidpointRounding.AwayFromZero)); }
        }

        public decimal UpperLegLeft
        {
            get { return _upperLegLeft; }
            set
            {
                base.SetPropertyValue("UpperLegLeft", ref _upperLegLeft,
                    Decimal.Round(value, 2, MidpointRounding.AwayFromZero));
            }
        }

        public decimal UpperLegRight
        {
            get { return _upperLegRight; }
            set
            {
                base.SetPropertyValue("UpperLegRight", ref _upperLegRight,
                    Decimal.Round(value, 2, MidpointRounding.AwayFromZero));
            }
        }

        [Size(200)]
        public string Bloodpressure
        {
            get { return _bloodpressure; }
            set
            {
                // Null and empty pass. Up to 200 characters are stored, and 201 or more throw with
                // the GlobalStrings message, leaving the old value in place.
                if (!string.IsNullOrEmpty(value))
                    if (value.Length > 200)
                    {
                        throw new Exception(GlobalStrings.rs_Valuelong);
                    }
                base.SetPropertyValue("Bloodpressure", ref _bloodpressure, value);
            }
        }

        //计量单位：CM=0 IN= 1
        public int LengthUnit
        {
            // The measurements are stored in whatever unit this field names, and no setter
            // converts between centimetres and inches.
            get { return _lengthUnit; }
            set { base.SetPropertyValue("LengthUnit", ref _lengthUnit, value); }
        }
    }
}
