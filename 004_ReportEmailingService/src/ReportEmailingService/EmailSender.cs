/*
 * Emails scheduled report images to users. Start opens an XPO session over the default data layer
 * and loads the mail settings, then GetMailTasks walks every stored ReportEmailingInfo and applies
 * its daily, weekly or monthly rule. For each record that is due, it renders the report to PNG
 * streams, builds a MailTask and stamps LastSendTime. Start then hands each task to SendMailTask,
 * which sends it over SMTP using the shared setting and closes the task's streams. The session and
 * setting fields are assigned only in Start, so Start must run before the other members use them,
 * Dispose included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Net.Mail;

using DevExpress.Xpo;
using DevExpress.XtraReports.UI;

using DataLayer;
using DataLayer.Entity;
using DataLayer.ParameterXMLReader;
using Tools;
using Logging = Tools.Logging;
using SellEasyNowReporting;
using Sell_Easy_Now_Admin_Module;
using Sell_Easy_Now_Admin_Module.BO;

namespace ReportEmailingService
{
    /// <summary>
    /// Holds one XPO session and one settings record for a single run; instances are meant to be
    /// disposed after Start returns.
    /// </summary>
    public sealed class EmailSender:IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Created in Start; GetSetting, GetMailTasks and Dispose all use this same session, and
        /// records saved through it persist the LastSendTime stamps.
        /// </summary>
        Session session;

        /// <summary>
        /// Stays null when no EmailCenterSetting record exists, which makes Start log and throw
        /// before any mail work begins.
        /// </summary>
        EmailCenterSetting setting;

        #endregion

        public EmailSender(){}

        public void Dispose()
        {
            // Assumes Start has already assigned the session, because the constructor leaves it
            // unset.
            session.Dispose();
        }

        #region Private Methods

        /// <summary>
        /// Gets mail setting.
        /// </summary>
        private void GetSetting()
        {
            // Loads every EmailCenterSetting record, but only the first one is used; the code sets
            // no sort order, so the choice of record depends on the data store.
            XPCollection<EmailCenterSetting> list = new XPCollection<EmailCenterSetting>(session);
            // With an empty collection the field keeps its previous value, which is null on a
            // fresh instance.
            if (list.Count > 0)
            {
                setting = list[0];
            }
        }

        /// <summary>
        /// Gets mail tasks.
        /// </summary>
        protected List<MailTask> GetMailTasks()
        {
            List<MailTask> list = new List<MailTask>();

            // Each stored record is one user and report pairing. Its SendPeriod, SendTime and
            // LastSendTime decide whether it is due on this run.
            XPCollection<ReportEmailingInfo> reports = new XPCollection<ReportEmailingInfo>(session);
            foreach (ReportEmailingInfo info in reports)
            {
                // Reload refreshes the user from the data store, so the null and empty-email check
                // below sees the current address.
                if (info.User != null)
                    info.User.Reload();

                // Records with no user or no email address are skipped without logging and without
                // a LastSendTime stamp, so they are checked again on every run. A SendPeriod value
                // outside the three rules below is sent on every run. Only the hour of SendTime is
                // compared, so minutes are ignored. For example, with SendTime 14:30, a run at
                // 13:59 skips the record and a run at 14:05 sends it.
                if (
                    info.User != null
                    && !string.IsNullOrEmpty(info.User.Email)
                    )
                {
                    #region Check Send Rule

                    //Daily
                    if (info.SendPeriod == enumSendPeriod.Daily)
                    {
                        // Daily rule: the record is skipped when it was already sent today, or while
                        // the current hour is before SendTime.Hour.
                        if (
                            info.LastSendTime >= DateTime.Today || DateTime.Now.Hour < info.SendTime.Hour
                            )
                            continue;
                    }

                    // Weekly
                    if (info.SendPeriod == enumSendPeriod.Weekly)
                    {
                        // Weekly rule: the record is sent on a Friday only, once. It is skipped on
                        // other days, and on a Friday once sent that day or while the current hour
                        // is before SendTime.Hour.
                        if (
                            (DateTime.Now.DayOfWeek != DayOfWeek.Friday)
                            ||
                            (info.LastSendTime >= DateTime.Today || DateTime.Now.Hour < info.SendTime.Hour)
                            )
                            continue;
                    }

                    // Monthly
                    if (info.SendPeriod == enumSendPeriod.Monthly)
                    {
                        // Monthly rule: the record is sent on the last day of the month only, once.
                        // It is skipped on other days, and on that day once sent or while the hour
                        // is before SendTime.Hour.
                        if (
                            (DateTime.Now.Day != DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month))
                            ||
                            (info.LastSendTime >= DateTime.Today || DateTime.Now.Hour < info.SendTime.Hour)
                            )
                            continue;
                    }

                    #endregion

                    // add task
                    list.Add(new MailTask(
                        new string[] { info.User.Email }
                        , string.Format(SR.ReportEmaliSubject, Enum.GetName(typeof(enumReportType), info.Report), DateTime.Now.ToShortDateString())
                        , string.Format(SR.ReportEmaliContent, Enum.GetName(typeof(enumReportType), info.Report))
                        , ConvertReportToAttachment(info)
                        ));


                    // Update email status
                    info.LastSendTime = DateTime.Now;

                    // The stamp is saved here, before Start calls SendMailTask. A task whose send
                    // later fails still counts as sent today and is not picked up again until the
                    // next period.
                    session.Save(info);
                }
            }

            // The attachments are already rendered when the list is returned, so all report
            // queries run before any mail is sent.
            return list;
        }

        // Helper - Convert report object to stream
        private static IEnumerable<Stream> ConvertReportToAttachment(ReportEmailingInfo info)
        {
            // Receives the main report image. It is added last, after any extra images a branch
            // adds to result.
            Stream imageStream = new MemoryStream();
            // Every case below assigns a report, the default case included, so the export after
            // the switch always has an object to use.
            XtraReport report=null;
            List<Stream> result = new List<Stream>();

            // Any report type that is not listed falls through to the default SalesReport. Several
            // branches only load data when ParameterXml is present; without it their report is
            // exported with no data source or binding.
            switch (info.Report)
            {
                #region switch

                case enumReportType.CashFlowReport:
                    // Without stored parameters this report and the similar branches below cover
                    // one month back from now, with empty strings as the filter arguments.
                    report = new CashFlowReport(true);
                    CashFlowParameter CashFlowReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        CashFlowReportParameter = ParameterTool.GetObject<CashFlowParameter>(info.ParameterXml);

                        // The parameter object comes straight from the stored XML; its fields are
                        // passed through unchanged to the data query.
                        report.DataSource = CashFlowReportBO.GetCashRegister(CashFlowReportParameter.StartTime , CashFlowReportParameter.EndTime , CashFlowReportParameter.Store);
                    }
                    else
                    {
                        report.DataSource = CashFlowReportBO.GetCashRegister(DateTime.Now.AddMonths(-1), DateTime.Now, "");
                    }
                    break;
               
                case enumReportType.StockReport:
                    // Stock data takes only a store filter and no date range.
                    report = new StockReport(true);

                    StockParameter inventoryStockParameter = null;
                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        inventoryStockParameter = ParameterTool.GetObject<StockParameter>(info.ParameterXml);

                        report.DataSource = StockReportBO.GetStockProductSuppliers(inventoryStockParameter.Store);
                    }
                    else
                    {
                        report.DataSource = StockReportBO.GetStockProductSuppliers("");
                    }

                    break;

                case enumReportType.SalesByEmployeeReport:
                    // The stored parameters for this report also carry employee, product group and
                    // product type filters.
                    report = new SalesByEmployeeReport(true);
                    SaleByEmployeeParameter salesByEmployeeReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        salesByEmployeeReportParameter = ParameterTool.GetObject<SaleByEmployeeParameter>(info.ParameterXml);

                        report.DataSource = SalesByEmployeeReportBO.GetEmployeeSales(salesByEmployeeReportParameter.StartTime, salesByEmployeeReportParameter.EndTime, salesByEmployeeReportParameter.Store, salesByEmployeeReportParameter.Employee, salesByEmployeeReportParameter.ProductGroup, salesByEmployeeReportParameter.ProductType);
                    }
                    else
                    {
                        report.DataSource = SalesByEmployeeReportBO.GetEmployeeSales(DateTime.Now.AddMonths(-1), DateTime.Now, "", "", "", "");
                    }
                    break;

                case enumReportType.CurrentStockReport:
                    // Like the stock report, current stock takes only a store filter.
                    report = new CurrentStockReport(true);

                    CurrentStockParameter InventoryStockNowParameter = null;
                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        InventoryStockNowParameter = ParameterTool.GetObject<CurrentStockParameter>(info.ParameterXml);

                        report.DataSource = CurrentStockReportBO.GetStockList(InventoryStockNowParameter.Store);
                    }
                    else
                    {
                        report.DataSource = CurrentStockReportBO.GetStockList("");
                    }

                    break;

                case enumReportType.EmployeeHoursResport:
                    // Work hours are filtered by store and employee as well as by the date range.
                    report = new EmployeeHoursReport(true);
                    EmployeeHoursParameter employeeHoursReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        employeeHoursReportParameter = ParameterTool.GetObject<EmployeeHoursParameter>(info.ParameterXml);

                        report.DataSource = EmployeeHoursReportBO.GetEmployeeWorkHours(employeeHoursReportParameter.StartTime, employeeHoursReportParameter.EndTime, employeeHoursReportParameter.Store, employeeHoursReportParameter.Employee);
                    }
                    else
                    {
                        report.DataSource = EmployeeHoursReportBO.GetEmployeeWorkHours(DateTime.Now.AddMonths(-1), DateTime.Now, "", "");
                    }
                    break;

                case enumReportType.TranscationsReport:
                    // The transaction list serves both as the table data and as the input for the
                    // chart, so the chart matches the rows shown.
                    report = new TransactionsReport(false);
                    ReportParmeter transactionsReportParameter = null;

                    IList<Transcations> trans = null;
                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        transactionsReportParameter = ParameterTool.GetObject<ReportParmeter>(info.ParameterXml);
                        trans = TransactionsReportBO.GetTransactions(transactionsReportParameter.StartTime, transactionsReportParameter.EndTime, transactionsReportParameter.Store);
                    }
                    else
                    {
                        trans = TransactionsReportBO.GetTransactions(DateTime.Now.AddMonths(-1), DateTime.Now, string.Empty);
                    }

                    report.DataSource = trans;
                    (report as TransactionsReport).InitializeChart(TransactionsReportBO.GetTranscationChart(trans));

                    break;

                case enumReportType.ProfitLossReport:
                    // Profit and loss sends three images: a revenue detail, a cost detail and this
                    // totals summary. The summary is exported last by the shared code after the
                    // switch.
                    report = new SummaryTotalReport(false);
                    ReportParmeter summaryTotalReportParameter = null;

                    IList<SummaryRevenue> revenue = null;
                    IList<SummaryCost> cost = null;
                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        summaryTotalReportParameter = ParameterTool.GetObject<ReportParmeter>(info.ParameterXml);

                        revenue = ProfitLossReportBO.GetSummaryRevenue(summaryTotalReportParameter.StartTime, summaryTotalReportParameter.EndTime, summaryTotalReportParameter.Store);
                        cost = ProfitLossReportBO.GetSummaryCost(summaryTotalReportParameter.StartTime, summaryTotalReportParameter.EndTime, summaryTotalReportParameter.Store);
                    }
                    else
                    {
                        revenue = ProfitLossReportBO.GetSummaryRevenue(DateTime.Now.AddMonths(-1), DateTime.Now, string.Empty);
                        // Both branches fill revenue and cost before the summaries below are
                        // computed from them.
                        cost = ProfitLossReportBO.GetSummaryCost(DateTime.Now.AddMonths(-1), DateTime.Now, null);
                    }


                    // The per-category cost list feeds the cost detail report, and the total
                    // summary built from the same cost data feeds the main report.
                    IList<SummaryCost> totalCost = ProfitLossReportBO.GetCostSummary(cost);
                    IList<SummaryCost> totalSummary = ProfitLossReportBO.GetTotalSummary(cost);
                    report.DataSource = totalSummary;
                    (report as SummaryTotalReport).InitializeTotalChart(ProfitLossReportBO.GetTotalSummaryChart(totalSummary));

                    // The two detail reports are exported and disposed inside this case; only
                    // their streams leave it, in the order revenue and then cost.
                    ProfitLossReport profitLossReport = new ProfitLossReport();
                    profitLossReport.DataSource = revenue;
                    profitLossReport.InitializeChart(ProfitLossReportBO.GetSummaryRevenueChart(revenue));
                    SummaryCostReport summaryCostReport = new SummaryCostReport();
                    summaryCostReport.DataSource = totalCost;
                    summaryCostReport.InitializeCostChart(ProfitLossReportBO.GetSummaryCostChart(totalCost));

                    Stream detailReportImage = new MemoryStream();
                    // ExportToImage leaves each stream positioned at its end; SendMailTask rewinds
                    // every stream before attaching it.
                    profitLossReport.ExportToImage(detailReportImage, ImageFormat.Png);
                    result.Add(detailReportImage);

                    Stream detailReportImage2 = new MemoryStream();
                    summaryCostReport.ExportToImage(detailReportImage2, ImageFormat.Png);
                    result.Add(detailReportImage2);
                    profitLossReport.Dispose();
                    summaryCostReport.Dispose();
                    break;

                case enumReportType.CashRegisterClosureReport:

                    // With no stored parameters this report gets neither a data source nor a
                    // chart.
                    report = new CashRegisterClosureReport(false);
                    CashRegisterClosureParameter cashRegisterClosureReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        cashRegisterClosureReportParameter = ParameterTool.GetObject<CashRegisterClosureParameter>(info.ParameterXml);

                        var cashRegisterClosure = CashRegisterClosureReportBO.GetCashRegisterClosure(cashRegisterClosureReportParameter.StartTime, cashRegisterClosureReportParameter.EndTime, cashRegisterClosureReportParameter.Store, cashRegisterClosureReportParameter.Employee);
                        report.DataSource = cashRegisterClosure;
                        (report as CashRegisterClosureReport).InitializeChart(cashRegisterClosure);
                    }

                    break;

                case enumReportType.AutoPaymentReport:
                    report = new AutopaymentReport();
                    AutoPaymentParameter autoPaymentParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        autoPaymentParameter = ParameterTool.GetObject<AutoPaymentParameter>(info.ParameterXml);

                        // The last two query arguments are passed as null, so no further filter
                        // values come from the stored XML.
                        report.DataSource = AutopaymentReportBO.GetAutoPayments(autoPaymentParameter.StartTime, autoPaymentParameter.EndTime, autoPaymentParameter.Store, null, null);
                    }

                    break;

                case enumReportType.CompareAgeRangeReport:
                    // These biometric reports take filter properties and bind their own chart or
                    // grid instead of receiving a data source from here.
                    report = new CompareAgeRangeReport();
                    BiometricParmeter age_range_paramter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        age_range_paramter = ParameterTool.GetObject<BiometricParmeter>(info.ParameterXml);

                        // Joins the genders with a trailing comma after each one, so two entries A
                        // and B become "A,B,". An empty list gives an empty string.
                        string genders = age_range_paramter.Genders.Aggregate(string.Empty, (s1, s2) => s1 + s2 + ",");

                        (report as CompareAgeRangeReport).Genders = genders;
                        (report as CompareAgeRangeReport).ToDate = age_range_paramter.EndTime;
                        (report as CompareAgeRangeReport).FromDate = age_range_paramter.StartTime;
                        (report as CompareAgeRangeReport).BindChart();
                    }
                    break;

                case enumReportType.DietPhaseDetailReport:

                    report = new DietPhaseDetailReport();
                    BiometricParmeter dietPhaseDetailReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        dietPhaseDetailReportParameter = ParameterTool.GetObject<BiometricParmeter>(info.ParameterXml);

                        // Uses the same comma-joined genders string as the age range report, then
                        // binds a grid instead of a chart.
                        string genders = dietPhaseDetailReportParameter.Genders.Aggregate(string.Empty, (s1, s2) => s1 + s2 + ",");

                        (report as DietPhaseDetailReport).Genders = genders;
                        (report as DietPhaseDetailReport).ToDate = dietPhaseDetailReportParameter.EndTime;
                        (report as DietPhaseDetailReport).FromDate = dietPhaseDetailReportParameter.StartTime;
                        (report as DietPhaseDetailReport).BindGrid();
                    }

                    break;

                case enumReportType.DietPhaseReport:
                    report = new DietPhaseReport();

                    BiometricParmeter dietPhaseReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        dietPhaseReportParameter = ParameterTool.GetObject<BiometricParmeter>(info.ParameterXml);


                        // Uses the same parameter handling as the age range report above.
                        string genders = dietPhaseReportParameter.Genders.Aggregate(string.Empty, (s1, s2) => s1 + s2 + ",");

                        (report as DietPhaseReport).Genders = genders;
                        (report as DietPhaseReport).ToDate = dietPhaseReportParameter.EndTime;
                        (report as DietPhaseReport).FromDate = dietPhaseReportParameter.StartTime;
                        (report as DietPhaseReport).BindChart();
                    }

                    break;

                case enumReportType.CompareCustomersReport:
                    report = new CompareCustomersReport();

                    BiometricParmeter compareCustomersReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        compareCustomersReportParameter = ParameterTool.GetObject<BiometricParmeter>(info.ParameterXml);

                        // Here the service builds the row list and passes it in, filtered by
                        // customers, ages, genders and the date range.
                        List<CustomerWeight> row_list = CompareCustomersReportBO.GetCompareCustomersReportDataSourece(
                            compareCustomersReportParameter.Customers,
                            compareCustomersReportParameter.Ages,
                            compareCustomersReportParameter.Genders,
                            compareCustomersReportParameter.StartTime,
                            compareCustomersReportParameter.EndTime);

                        (report as CompareCustomersReport).BindChart(row_list);
                    }

                    break;

                case enumReportType.VisitorsReport:
                    // Visitor data is only loaded when stored parameters exist.
                    report = new VisitorReport();

                    VisitorParameter visitorReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        visitorReportParameter = ParameterTool.GetObject<VisitorParameter>(info.ParameterXml);

                        report.DataSource = VisitorReportBO.GetVisitors(visitorReportParameter.StartTime, visitorReportParameter.EndTime, visitorReportParameter.Store);

                    }
                    break;

                case enumReportType.SaleOnAccountReport:
                    report = new SaleOnAccountReport();
                    #region ReportParameter

                    ReportParmeter report_parameter = null;

                    #endregion

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        report_parameter = ParameterTool.GetObject<ReportParmeter>(info.ParameterXml);
                        // The two trailing query arguments are passed as null, as in the auto
                        // payment case.
                        report.DataSource = SaleOnAccountReportBO.GetSaleOnAccounts(report_parameter.StartTime, report_parameter.EndTime, report_parameter.Store, null,null);
                    }
                    break;
                default:

                    // This is the fallback for every report type without its own case.
                    report = new SalesReport();
                    SalesParameter salesReportParameter = null;

                    if (!string.IsNullOrEmpty(info.ParameterXml))
                    {
                        salesReportParameter = ParameterTool.GetObject<SalesParameter>(info.ParameterXml);

                        report.DataSource = SalesReportBO.GetSalesReport(salesReportParameter.StartTime, salesReportParameter.EndTime, salesReportParameter.Store, salesReportParameter.ProductType, salesReportParameter.ProductGroup);
                    }
                    else
                    {
                        report.DataSource = SalesReportBO.GetSalesReport(DateTime.Now.AddMonths(-1), DateTime.Now, string.Empty, string.Empty, string.Empty);
                    }
                    break;

                    #endregion
            }
           
            // Shared tail for every case: the main report becomes one PNG stream, appended after
            // any detail images, and the report object is disposed once its image exists.
            report.ExportToImage(imageStream, ImageFormat.Png);
            result.Add(imageStream);
            report.Dispose();

            return result;
        }

        /// <summary>
        /// Mails the task.
        /// </summary>
        /// <param name="task">The task.</param>
        private bool SendMailTask(MailTask task)
        {
            // Check task
            if (!task.IsGoodTask)
                return false;

            // START Send process -------------
            Logging.LogToEventLog(SR.EmailSenderSubmitProgress + string.Join(",", task.To), EventLogEntryType.Information);

            #region prepare headers

            // A new SMTP client is configured from the loaded settings for each task, so
            // GetSetting must have run first.
            SmtpClient smtpClient = new SmtpClient();
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            #region apply email seting

            smtpClient.Host = setting.Host;
            // The account serves both as the login and, below, as the sender address, with
            // setting.From as the display name.
            smtpClient.Credentials = new System.Net.NetworkCredential(setting.Account, setting.Password);
            smtpClient.EnableSsl = setting.Ssl;
            smtpClient.Port = setting.Port;

            #endregion

            var mailMessage = new MailMessage();
            // Throws before the try block if the account is not a valid address. In that case the
            // streams are not closed here.
            mailMessage.From = new MailAddress(setting.Account, setting.From);

            foreach (string s in task.To)
                mailMessage.To.Add(s);

            mailMessage.Subject = task.Title;
            mailMessage.Body = task.Content;
            mailMessage.BodyEncoding = Encoding.UTF8;
            // The body text from the resource format is sent as HTML, encoded in UTF-8, at high
            // priority.
            mailMessage.IsBodyHtml = true;
            mailMessage.Priority = MailPriority.High;
            #endregion

            #region add attach files

            if (task.Attaches != null)
            {
                foreach (Stream attach in task.Attaches)
                {
                    // Rewinds the stream that export left at its end. Without this the attachment
                    // would be read from the end and come out empty.
                    attach.Position = 0;

                    // Each stream is attached as a PNG image, in the order the report conversion
                    // produced them.
                    System.Net.Mail.Attachment mailAttach = new Attachment(attach, "image/png");
                    // Each image gets its own file name, numbered in the order of the attachments.
                    mailAttach.ContentDisposition.FileName = "sales_report_" + (mailMessage.Attachments.Count + 1) + ".png";

                    mailMessage.Attachments.Add(mailAttach);
                }
            }

            #endregion

            // Send failures are logged and reported as false, not rethrown, so one bad task does
            // not stop the loop in Start.
            try
            {
                smtpClient.Send(mailMessage);
                return true;
            }
            catch (Exception ex)
            {
                Logging.LogToEventLog(SR.EmailSenderFail + ex.Message, EventLogEntryType.Error);
                return false;
            }
            finally
            {
                //Release resource
                mailMessage.Dispose();
                // Releases the message, the client and every attachment stream whether or not the
                // send succeeded. The task cannot be sent again afterwards.
                smtpClient.Dispose();
                if (task.Attaches != null)
                {
                    foreach (Stream attach in task.Attaches)
                    {
                        attach.Close();
                        attach.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            // Opens the session that every later step depends on; it is released only by Dispose.
            session = new Session(XpoDefault.DataLayer);

            // get emaill setting
            GetSetting();
            // A missing settings record stops the run before any LastSendTime is stamped, because
            // GetMailTasks has not been called yet.
            if (setting == null)
            {
                Logging.LogToEventLog(SR.EmailSenderSettingEmptyError, EventLogEntryType.Error);
                // Throws a bare exception after logging, so the caller only learns that the run
                // failed.
                throw new Exception();
            }

            // All due records are stamped and saved inside this call, before the first mail goes
            // out.
            List<MailTask> reportTasks = GetMailTasks();

            foreach (MailTask task in reportTasks)
            {
                Logging.LogToEventLog(SR.MailTaskStart + task.Title, EventLogEntryType.Information);

                // Tasks are sent one after another. The boolean result is not used, since
                // SendMailTask already logs failures itself.
                SendMailTask(task);
            }
        }

        #endregion
    }
}
