/*
 * Declares the data layer's enums. Most members have explicit integer values and a Description
 * attribute whose text is the enum name, an underscore and the member name. Only enumTimeEntryType
 * and enumTableStatus have no Description attributes. Fixing the numbers keeps each member's
 * integer value unchanged if members are reordered.
 */
using System;
using System.ComponentModel;


namespace DataLayer
{
    #region ENUM

    /// <summary>
    /// Product is 0, so a field of this type that is never assigned reads as Product.
    /// </summary>
    public enum enumProductType { [Description("enumProductType_Product")]   Product = 0,
                                  [Description("enumProductType_Service")]   Service = 1,
                                  /// <summary>
                                  /// The Description text follows the enum name and member name, so
                                  /// a new member needs the matching "enumProductType_" prefix to
                                  /// fit the pattern.
                                  /// </summary>
                                  [Description("enumProductType_Subscription")] Subscription = 2,
                                  [Description("enumProductType_Package")] Package = 3
    }
    /// <summary>
    /// Values step by 100 and none is 0, so default(enumTimeEntryType) matches no named member and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum enumTimeEntryType { StartDay = 100, EndDay = 200, StartBreak = 300, EndBreak = 400 }

    // payment period
    public enum enumPaymentPeriod
    {

        /// <summary>
        /// Members start at 1, so the default value 0 is not a named period and converts to the
        /// text "0" rather than a member name.
        /// </summary>
        [Description("enumPaymentPeriod_Week")]
        Week = 1,
        [Description("enumPaymentPeriod_Month")]
        Month = 2,
        [Description("enumPaymentPeriod_Quarter")]
        Quarter = 3,
        [Description("enumPaymentPeriod_Year")]
        Year = 4
    }
    /// <summary>
    /// Daily is 0 and is therefore the default value.
    /// </summary>
    public enum enumSendPeriod { [Description("enumSendPeriod_Daily")]   Daily = 0, 
                                 [Description("enumSendPeriod_Weekly")]   Weekly = 1, 
                                 [Description("enumSendPeriod_Monthly")]   Monthly = 2} 

/// <summary>
/// Values run without gaps from 0 to 18, but casting any other integer to this enum still succeeds
/// and yields an unnamed value.
/// </summary>
public enum enumReportType { [Description("enumReportType_StockReport")]          StockReport = 0,
                             [Description("enumReportType_EmployeeHoursResport")] EmployeeHoursResport = 1,
                             [Description("enumReportType_SalesReport")]          SalesReport = 2,
                             [Description("enumReportType_CashFlowReport")]       CashFlowReport = 3,
                             [Description("enumReportType_CurrentStockReport")]   CurrentStockReport = 4,
                             [Description("enumReportType_SalesByEmployeeReport")] SalesByEmployeeReport = 5,
                             [Description("enumReportType_CashRegisterClosureReport")] CashRegisterClosureReport = 6,
                             [Description("enumReportType_TranscationsReport")] TranscationsReport = 7,
                             [Description("enumReportType_ProfitLossReport")] ProfitLossReport = 8,
                             [Description("enumReportType_AutoPaymentReport")] AutoPaymentReport = 9,
                             [Description("enumReportType_VisitorsReport")] VisitorsReport = 10,
                             [Description("enumReportType_VATReport")] VATReport = 11,
                             [Description("enumReportType_FinancialOverviewReport")] FinancialOverviewReport = 12,
                             [Description("enumReportType_GiftCardReport")] GiftCardReport = 13,
                             [Description("enumReportType_CompareAgeRangeReport")] CompareAgeRangeReport = 14,
                             [Description("enumReportType_CompareCustomersReport")] CompareCustomersReport = 15,
                             [Description("enumReportType_DietPhaseDetailReport")] DietPhaseDetailReport = 16,
                             [Description("enumReportType_DietPhaseReport")] DietPhaseReport = 17,
                             /// <summary>
                             /// A new report type would take 19 to keep the sequence unbroken.
                             /// </summary>
                             [Description("enumReportType_SaleOnAccountReport")] SaleOnAccountReport = 18
                             

};
    
    /// <summary>
    /// Sick is 0, so an unset reason reads as Sick, not Other.
    /// </summary>
    public enum enumOffDayReasonType {
        [Description("enumOffDayReasonType_Sick")]
        Sick = 0,
        [Description("enumOffDayReasonType_Holiday")]
        Holiday = 1,
        [Description("enumOffDayReasonType_Study")]
        Study = 2,
        [Description("enumOffDayReasonType_Special")]
        Special = 3,
        [Description("enumOffDayReasonType_Other")]
        Other = 4
    }

    /// <summary>
    /// Unpaid is 0 and is the default, and Submitted is 3, after Cancelled, so ordering by number
    /// does not follow payment progress.
    /// </summary>
    public enum enumPaymentStatus { [Description("enumPaymentStatus_Unpaid")] Unpaid = 0, 
                                    [Description("enumPaymentStatus_Paid")] Paid = 1, 
                                    [Description("enumPaymentStatus_Cancelled")] Cancelled = 2,
                                    [Description("enumPaymentStatus_Submitted")] Submitted = 3 }

    /// <summary>
    /// Failure is 0, so an unset visitor status reads as Failure.
    /// </summary>
    public enum enumVisitorStatus
    { [Description("enumVisitorStatus_Failure")] Failure = 0,
      [Description("enumVisitorStatus_Normal")] Normal = 1,
       [Description("enumVisitorStatus_Exception")] Exception = 2,
        [Description("enumVisitorStatus_Upgrade")] Upgrade =3
    };

    #region tableDesign
    /// <summary>
    /// No explicit values, so Noraml is 0, Selected 1 and Busy 2; inserting a member earlier shifts
    /// the numbers of later ones.
    /// </summary>
    public enum enumTableStatus { Noraml , Selected , Busy};
    #endregion
    #endregion
}
