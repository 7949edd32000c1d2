/*
 * Defines the enumerations that the data layer's persistent classes and other code use for import
 * results, payments, roles, field kinds, units, periods and similar choices. None of them carries
 * logic. Many attach a Description string to each member, written as a prefix, an underscore and a
 * name rather than readable text. Where members have explicit numbers, those numbers are what a
 * stored integer or a cast maps to, so changing them changes how existing values read back. An
 * enum field that was never assigned holds 0, so the member at 0 acts as the default.
 */
using System;
using System.ComponentModel;

namespace DataLayer {
    /// <summary>
    /// Unknown is declared first and so has the value 0, which is what an ImportStatus that nobody
    /// has set reads as.
    /// </summary>
    public enum ImportStatus {
        Unknown,
        AllSuccess,
        PartSuccess,
        NoSuccess,
        IncorrectExcel
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no member, and code switching on this
    /// enum must handle 0 itself.
    /// </summary>
    public enum InstallmentPlanPeriod {
        [Description("InstallmentPlanPeriod_Days")]
        Days = 1,
        [Description("InstallmentPlanPeriod_Weeks")]
        Weeks = 2,
        [Description("InstallmentPlanPeriod_Months")]
        Months = 3,
        [Description("InstallmentPlanPeriod_Years")]
        Years = 4
    }

    public enum enumExceptionReportType {
        Invoice,
        Receipt
    }
    public enum TradeType {
        Purchase,
        TakeBack
    }

    public enum CashRegisterBookingType {
        StartAmountBooking,
        CloseAmountBooking,
        PaymentBooking,
        WithDrawBooking
    }
    /// <summary>
    /// Members are numbered implicitly from 0 in declaration order, Cash being 0 and Point 6, so
    /// inserting a member in the middle renumbers every member after it.
    /// </summary>
    public enum PaymentMethod {
        [Description("PaymentMethod_Cash")]
        Cash,
        [Description("PaymentMethod_Card")]
        Card,
        [Description("PaymentMethod_Giftcard")]
        Giftcard,
        [Description("PaymentMethod_Automatically")]
        Automatically,
        [Description("PaymentMethod_Installment")]
        Installment,
        [Description("PaymentMethod_WasteSale")]
        WasteSale,
        [Description("PaymentMethod_Point")]
        Point
    }

    /// <summary>
    /// Unknown comes last, with the value 7, so the default 0 is LessThanTen and an unset age range
    /// reads as the youngest band rather than as Unknown.
    /// </summary>
    public enum enumAgeRange {

        [Description("enumAgeRange_LessThanTen")]
        LessThanTen,
        [Description("enumAgeRange_TenTwenty")]
        TenTwenty,
        [Description("enumAgeRange_TwentyThirty")]
        TwentyThirty,
        [Description("enumAgeRange_ThirtyForty")]
        ThirtyForty,
        [Description("enumAgeRange_FortyFifty")]
        FortyFifty,
        [Description("enumAgeRange_FiftySixty")]
        FiftySixty,
        [Description("enumAgeRange_GreaterThanSixty")]
        GreaterThanSixty,
        [Description("enumAgeRange_Unknown")]
        Unknown
    }

    public enum Status {
        Normal,
        Cancelled,
        Active,
        Inactive
    }

    /// <summary>
    /// Member names and descriptions differ: String is described as Text, Boolean as YesNo and Int
    /// as Number. Values run from 1 to 7, which leaves 0 unnamed.
    /// </summary>
    public enum FieldType {
        [Description("enumFieldType_Text")]
        String = 1,
        [Description("enumFieldType_Date")]
        Date = 2,
        [Description("enumFieldType_DateTime")]
        DateTime = 3,
        [Description("enumFieldType_YesNo")]
        Boolean = 4,
        [Description("enumFieldType_Number")]
        Int = 5,
        [Description("enumFieldType_Money")]
        Money = 6,
        [Description("enumFieldType_MultiLineText")]
        MultiLineText = 7
    }

    public enum RemoveType {
        Remove,
        Reduce
    }

    public enum MetroTileSize {
        Single = 0,
        Souble = 1,
        Triple = 2,
        Quadro = 3
    }

    /// <summary>
    /// Values are spaced by 100, from Admin at 100 to Employee at 400. None of them is 0, so a Role
    /// that was never assigned holds a value outside this list.
    /// </summary>
    public enum Role {
        [Description("Role_Admin")]
        Admin = 100,
        [Description("Role_StoreAdmin")]
        StoreAdmin = 200,
        [Description("Role_StoreSupervisor")]
        StoreSupervisor = 300,
        [Description("Role_Employee")]
        Employee = 400,
    }

    /// <summary>
    /// Only Untreated is numbered explicitly; Tip and Change follow as 1 and 2.
    /// </summary>
    public enum BalanceApproach {
        [Description("BalanceApproach_Untreated")]
        Untreated = 0,
        [Description("BalanceApproach_Tip")]
        Tip,
        [Description("BalanceApproach_Change")]
        Change
    }

    public enum enumIsInstallment {
        Normal = 0,
        Installment = 1
    }

    public enum EnumBioMetics {
        [Description("EnumBioMetics_Homesituation")]
        EnumHomeSituation = 0,
        [Description("EnumBioMetics_AnySports")]
        EnumAnySports = 1,
        [Description("EnumBioMetics_HowOften")]
        EnumOften = 2,
        [Description("EnumBioMetics_SportsClassification")]
        EnumSportsClassification = 3,
        [Description("EnumBioMetics_ReasonWeightGain")]
        EnumReasonWeightgain = 4,
        [Description("EnumBioMetics_PreviousAttemptsWeightLoss")]
        EnumWeightLoss = 5,
        [Description("EnumBioMetics_Absolutecontraindications")]
        EnumContraindications = 6,
        [Description("EnumBioMetics_suffering")]
        EnumSuffering = 7,
        [Description("EnumBioMetics_usingmedication")]
        EnumUsingMedication = 8,
        [Description("EnumBioMetics_DietPhase")]
        EnumDietPhase = 9
    }

    /// <summary>
    /// Each value is the week count in its description times seven, so casting a member to int
    /// gives a number of days; for example, Three is 21 (3 × 7).
    /// </summary>
    public enum enumFetchDataPeriod {
        [Description("enumFetchDataPeriod_1Weeks")]
        One = 7,
        [Description("enumFetchDataPeriod_2Weeks")]
        Two = 14,
        [Description("enumFetchDataPeriod_3Weeks")]
        Three = 21,
        [Description("enumFetchDataPeriod_4Weeks")]
        Foure = 28,
        [Description("enumFetchDataPeriod_5Weeks")]
        Five = 35,
        [Description("enumFetchDataPeriod_6Weeks")]
        Six = 42,
        [Description("enumFetchDataPeriod_7Weeks")]
        Seven = 49,
        [Description("enumFetchDataPeriod_8Weeks")]
        Eight = 56,
        [Description("enumFetchDataPeriod_9Weeks")]
        Nine = 63,
        [Description("enumFetchDataPeriod_10Weeks")]
        Ten = 70
    }

    public enum EnumMeasuringUnits {
        [Description("EnumMeasuringUnits_Cm")]
        Cm = 0,
        [Description("EnumMeasuringUnits_Inch")]
        Inch = 1
    }

    public enum EnumWeightUnits {
        [Description("EnumWeightUnits_Kg")]
        Kg = 0,
        [Description("EnumWeightUnits_Lbs")]
        Lbs = 1,
    }

    /// <summary>
    /// Null = 0 makes the unassigned default read as Null rather than as one of the named genders.
    /// </summary>
    public enum enumGender {
        [Description("enumGender_Null")]
        Null = 0,
        [Description("enumGender_Male")]
        Male=1,
        [Description("enumGender_Female")]
        Female=2,
        [Description("enumGender_Other")]
        Other=3
    }

}
