using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.Entity;
using DevExpress.XtraReports.UI;
using static Sell_Easy_Now_Admin_Module.BO.ReportFilter;

namespace SellEasyNowReporting
{
    // The reports show their DataSource rows and the chart data their Initialize/Bind methods
    // are given; a report built with true is laid out on a landscape page.

    public class CashFlowReport : XtraReport
    {
        public CashFlowReport(bool landscape)
        {
            Landscape = landscape;
        }
    }

    public class StockReport : XtraReport
    {
        public StockReport(bool landscape)
        {
            Landscape = landscape;
        }
    }

    public class SalesByEmployeeReport : XtraReport
    {
        public SalesByEmployeeReport(bool landscape)
        {
            Landscape = landscape;
        }
    }

    public class CurrentStockReport : XtraReport
    {
        public CurrentStockReport(bool landscape)
        {
            Landscape = landscape;
        }
    }

    public class EmployeeHoursReport : XtraReport
    {
        public EmployeeHoursReport(bool landscape)
        {
            Landscape = landscape;
        }
    }

    public class TransactionsReport : XtraReport
    {
        public TransactionsReport(bool landscape)
        {
            Landscape = landscape;
        }

        public void InitializeChart(IList<TranscationChart> chart)
        {
            ChartDataSource = chart;
        }
    }

    public class SummaryTotalReport : XtraReport
    {
        public SummaryTotalReport(bool landscape)
        {
            Landscape = landscape;
        }

        public void InitializeTotalChart(IList<SummaryCostChart> chart)
        {
            ChartDataSource = chart;
        }
    }

    public class CashRegisterClosureReport : XtraReport
    {
        public CashRegisterClosureReport(bool landscape)
        {
            Landscape = landscape;
        }

        public void InitializeChart(IList<CashRegisterClosure> chart)
        {
            ChartDataSource = chart;
        }
    }

    public class ProfitLossReport : XtraReport
    {
        public void InitializeChart(IList<SummaryRevenueChart> chart)
        {
            ChartDataSource = chart;
        }
    }

    public class SummaryCostReport : XtraReport
    {
        public void InitializeCostChart(IList<SummaryCostChart> chart)
        {
            ChartDataSource = chart;
        }
    }

    public class CompareCustomersReport : XtraReport
    {
        public void BindChart(List<CustomerWeight> chart)
        {
            ChartDataSource = chart;
        }
    }

    public class AutopaymentReport : XtraReport { }

    public class VisitorReport : XtraReport { }

    public class SaleOnAccountReport : XtraReport { }

    public class SalesReport : XtraReport { }

    /// <summary>
    /// The biometric reports work on the body composition measurements taken from FromDate up to
    /// ToDate of customers of the Genders (enumGender names, each followed by a comma; empty for
    /// all).
    /// </summary>
    public abstract class BiometricReport : XtraReport
    {
        public string Genders { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        protected IEnumerable<BodyComposition> Records
        {
            get { return Measurements(FromDate, ToDate, Genders?.Split(',')); }
        }
    }

    /// <summary>
    /// Per age range: the customers measured and their average weight (kg), fat mass and BMI.
    /// </summary>
    public class CompareAgeRangeReport : BiometricReport
    {
        public void BindChart()
        {
            ChartDataSource = Records.GroupBy(m => AgeRange(m.Customer.BirthDate, m.RecordDateTime)).OrderBy(g => g.Key)
                .Select(g => new { AgeRange = g.Key, Customers = g.Select(m => m.Customer).Distinct().Count(), Weight = g.Average(m => m.ConverWeight(EnumWeightUnits.Kg)), FatMassPercent = g.Average(m => m.FatMassPercent), Bmi = g.Average(m => m.Bmi) })
                .ToList();
        }
    }

    /// <summary>
    /// Per diet phase: the customers whose last measurement in the period is in it.
    /// </summary>
    public class DietPhaseReport : BiometricReport
    {
        public void BindChart()
        {
            ChartDataSource = Records.GroupBy(m => m.Customer).Select(g => g.OrderBy(m => m.RecordDateTime).Last()).Where(m => m.DietPhase != null)
                .GroupBy(m => m.DietPhase.Description).Select(g => new { DietPhase = g.Key, Customers = g.Count() })
                .ToList();
        }
    }

    /// <summary>
    /// The measurements with a diet phase, by phase and date.
    /// </summary>
    public class DietPhaseDetailReport : BiometricReport
    {
        public void BindGrid()
        {
            DataSource = Records.Where(m => m.DietPhase != null).OrderBy(m => m.DietPhase.Description).ThenBy(m => m.RecordDateTime)
                .Select(m => new { DietPhase = m.DietPhase.Description, Customer = m.Customer.FullName, m.RecordDateTime, Weight = m.ConverWeight(EnumWeightUnits.Kg) })
                .ToList();
        }
    }
}
