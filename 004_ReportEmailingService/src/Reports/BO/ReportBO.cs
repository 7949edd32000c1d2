/*
 * Builds the rows and chart data of the sales, stock, cash, employee, customer and profit-and-loss
 * reports. Each method reads stored rows through ReportFilter's All, Bookings, Sold or
 * Measurements, filters them with InPeriod and Named, and groups and sums them in LINQ into
 * DataLayer row types. Some methods take another's output rather than querying: GetTransactions
 * feeds GetTranscationChart and GetSummaryRevenue, which feeds GetSummaryRevenueChart.
 * GetSummaryCost gives the order rows that GetCostSummary and GetTotalSummary total per store, and
 * their results feed GetSummaryCostChart and GetTotalSummaryChart.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataLayer;
using DataLayer.Entity;
using static Sell_Easy_Now_Admin_Module.BO.ReportFilter;

namespace Sell_Easy_Now_Admin_Module.BO
{
    // The rows of each report. Every method reads the stored rows afresh; a single store name
    // (empty for all) stands for a list of one.

    public static class CashFlowReportBO
    {
        /// <summary>
        /// Returns every booking type in the period, sorted by booking date; filtering by type is
        /// left to the caller.
        /// </summary>
        public static IList<CashRegister> GetCashRegister(DateTime start, DateTime end, string[] stores)
        {
            return Bookings(start, end, stores).OrderBy(c => c.Date).ToList();
        }

        /// <summary>
        /// A null store also takes all stores, because Named treats a list holding only null or
        /// empty names as no filter.
        /// </summary>
        public static IList<CashRegister> GetCashRegister(DateTime start, DateTime end, string store)
        {
            return GetCashRegister(start, end, new[] { store });
        }
    }

    public static class StockReportBO
    {
        /// <summary>
        /// The purchased lots still in stock at the named stores, by supplier purchase order.
        /// </summary>
        public static IList<PurchaseHistory> GetStockProductSuppliers(string[] stores)
        {
            // Only lots with CurrentStock above zero are kept, so sold-out purchases drop out; the
            // store comes from the lot itself, not from its purchase order.
            return All<PurchaseHistory>().Where(h => h.CurrentStock > 0 && Named(h.Store?.StoreName, stores)).OrderBy(h => h.PurchaseOrder?.Oid).ToList();
        }

        public static IList<PurchaseHistory> GetStockProductSuppliers(string store)
        {
            return GetStockProductSuppliers(new[] { store });
        }
    }

    public static class CurrentStockReportBO
    {
        public static IList<Stock> GetStockList(string[] stores)
        {
            // Has no period: it returns the stock rows as stored at the time of the call.
            return All<Stock>().Where(s => Named(s.Store?.StoreName, stores)).ToList();
        }

        public static IList<Stock> GetStockList(string store)
        {
            return GetStockList(new[] { store });
        }
    }

    public static class SalesReportBO
    {
        /// <summary>
        /// Sales per store and product group: items, paid amount and purchase value.
        /// </summary>
        public static List<SalesProductGroup> GetSalesReport(DateTime start, DateTime end, string[] stores, string[] types, string[] groups)
        {
            // Sold takes groups before types, the reverse of this method's parameter order. Lines
            // are grouped by the store and product group names, so one product group name across
            // stores yields one row per store. PurchasePrice is per unit, so it is multiplied by
            // Quantity: 3 items at 2.50 give 7.50.
            return Sold(start, end, stores, groups, types)
                .GroupBy(p => new { Store = p.Order.Store?.StoreName, Group = p.Product?.ProductGroup?.ProductGroupName })
                .Select(g => new SalesProductGroup { StoreName = g.Key.Store, ProductGroupName = g.Key.Group, Quantity = g.Sum(p => p.Quantity), Price = g.Sum(p => p.PaidAmount), PurchasePrice = g.Sum(p => p.PurchasePrice * p.Quantity) })
                .ToList();
        }

        public static List<SalesProductGroup> GetSalesReport(DateTime start, DateTime end, string store, string type, string group)
        {
            // Arguments go in this method's own order, stores, types, groups; the array overload
            // reorders them for Sold.
            return GetSalesReport(start, end, new[] { store }, new[] { type }, new[] { group });
        }
    }

    public static class SalesByEmployeeReportBO
    {
        /// <summary>
        /// Sales per store, employee (by login name) and product, waste sales counted apart.
        /// </summary>
        public static List<EmployeeSales> GetEmployeeSales(DateTime start, DateTime end, string[] stores, string[] employees, string[] groups, string[] types)
        {
            // The employee filter is applied to the order's employee after Sold has applied the
            // store, group and type filters. Each group is split by IsWaste, which checks the
            // payments of that line's order. An order paid partly as a waste sale counts all its
            // lines as waste: 2 items at 5.00 go to WasteItemCount 2 and WasteTurnover 10.00,
            // leaving ItemCount and Turnover at 0.
            return Sold(start, end, stores, groups, types).Where(p => Named(p.Order.Employee?.LoginName, employees))
                .GroupBy(p => new { p.Order.Store, p.Order.Employee, p.Product })
                .Select(g => new EmployeeSales
                {
                    StoreId = g.Key.Store?.StoreId ?? 0,
                    StoreName = g.Key.Store?.StoreName,
                    EmployeeId = g.Key.Employee?.Oid ?? 0,
                    EmployeeName = g.Key.Employee?.FullUserName,
                    ProductId = g.Key.Product.Oid,
                    ProductName = g.Key.Product.ProductName,
                    GroupName = g.Key.Product.ProductGroup?.ProductGroupName,
                    ItemCount = g.Where(p => !IsWaste(p.Order)).Sum(p => p.Quantity),
                    Turnover = g.Where(p => !IsWaste(p.Order)).Sum(p => p.PaidAmount),
                    WasteItemCount = g.Where(p => IsWaste(p.Order)).Sum(p => p.Quantity),
                    WasteTurnover = g.Where(p => IsWaste(p.Order)).Sum(p => p.PaidAmount)
                }).ToList();
        }

        public static List<EmployeeSales> GetEmployeeSales(DateTime start, DateTime end, string store, string employee, string group, string type)
        {
            return GetEmployeeSales(start, end, new[] { store }, new[] { employee }, new[] { group }, new[] { type });
        }
    }

    public static class EmployeeHoursReportBO
    {
        /// <summary>
        /// One row per employee (by login name), store and day: from the first to the last clock
        /// entry, less the breaks between StartBreak and EndBreak entries.
        /// </summary>
        public static List<EmployeeWorkHours> GetEmployeeWorkHours(DateTime start, DateTime end, string[] stores, string[] employees)
        {
            // Entries without an employee are skipped before grouping because the row reads the
            // employee's Oid and name.
            return All<EmployeeHourRegistration>()
                .Where(r => r.Employee != null && InPeriod(r.EntryDateTime, start, end) && Named(r.Store?.StoreName, stores) && Named(r.Employee.LoginName, employees))
                .GroupBy(r => new { r.Employee, r.Store, r.EntryDateTime.Date })
                .Select(day =>
                {
                    // First and last entry of the day bound the worked span whatever their entry
                    // types.
                    DateTime first = day.Min(r => r.EntryDateTime), last = day.Max(r => r.EntryDateTime);
                    double total = (last - first).TotalHours;
                    // Each EndBreak adds its time of day and each StartBreak subtracts its own, so
                    // a break from 12:00 to 12:30 gives 12.5 - 12.0 = 0.5 hours. With entries from
                    // 08:00 to 17:00 that makes TotalHours 9 and HoursWorked 8.5.
                    double pause = day.Sum(r => r.EntryType == (int)enumTimeEntryType.EndBreak ? r.EntryDateTime.TimeOfDay.TotalHours
                        : r.EntryType == (int)enumTimeEntryType.StartBreak ? -r.EntryDateTime.TimeOfDay.TotalHours : 0);
                    // Date and times are formatted as short strings in the current culture.
                    // WeekCount uses weeks starting Monday, the first week being the first with
                    // four days in the year.
                    return new EmployeeWorkHours
                    {
                        EmployeeId = day.Key.Employee.Oid,
                        EmployeeName = day.Key.Employee.FullUserName,
                        StoreName = day.Key.Store?.StoreName,
                        Date = day.Key.Date.ToShortDateString(),
                        StartTime = first.ToShortTimeString(),
                        EndTime = last.ToShortTimeString(),
                        TotalHours = total,
                        HoursBreak = pause,
                        HoursWorked = total - pause,
                        WeekCount = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(day.Key.Date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday)
                    };
                }).OrderBy(h => h.EmployeeId).ToList();
        }

        public static List<EmployeeWorkHours> GetEmployeeWorkHours(DateTime start, DateTime end, string store, string employee)
        {
            return GetEmployeeWorkHours(start, end, new[] { store }, new[] { employee });
        }
    }

    public static class TransactionsReportBO
    {
        /// <summary>
        /// The payment bookings in the period at the named stores.
        /// </summary>
        public static IList<Transcations> GetTransactions(DateTime start, DateTime end, string[] stores)
        {
            // Only PaymentBooking rows are kept. RealPrice is the order's total when the booking
            // has an order, otherwise the booking's own amount. PaymentMethod is turned into its
            // enum name so charts can group on a string.
            return Bookings(start, end, stores).Where(c => c.BookingType == (int)CashRegisterBookingType.PaymentBooking)
                .Select(c => new Transcations { Store = c.Store, Amount = c.Amount, PaidDate = c.Date, ShortDate = c.ShortDate, PaymentMethod = c.PaymentMethod.ToString(), RealPrice = c.Order?.TotalPrice ?? c.Amount, Order = c.Order })
                .ToList();
        }

        public static IList<Transcations> GetTransactions(DateTime start, DateTime end, string store)
        {
            return GetTransactions(start, end, new[] { store });
        }

        public static List<TranscationChart> GetTranscationChart(IList<Transcations> transactions)
        {
            // Groups the given rows, with no query of its own, by store and then payment method,
            // summing Amount: two cash payments of 10 and 15 at one store give one cash member of
            // 25.
            return transactions.GroupBy(t => t.Store).Select(s => new TranscationChart
            {
                Store = s.Key,
                TranscationList = s.GroupBy(t => t.PaymentMethod).Select(m => new Transcation { PaymentMethod = m.Key, SubTotal = m.Sum(t => t.Amount) }).ToList()
            }).ToList();
        }
    }

    public static class ProfitLossReportBO
    {
        /// <summary>
        /// Payments per store, day and payment method.
        /// </summary>
        public static IList<SummaryRevenue> GetSummaryRevenue(DateTime start, DateTime end, string[] stores)
        {
            // Builds on GetTransactions, so only payment bookings are counted. OrderCount counts
            // distinct order objects in the group; bookings without an order add one more for
            // their shared null.
            return TransactionsReportBO.GetTransactions(start, end, stores).GroupBy(t => new { t.Store, t.ShortDate, t.PaymentMethod })
                .Select(g => new SummaryRevenue { Store = g.Key.Store, ShortDate = g.Key.ShortDate, PaymentMethod = g.Key.PaymentMethod, Amount = g.Sum(t => t.Amount), OrderCount = g.Select(t => t.Order).Distinct().Count() })
                .ToList();
        }

        public static IList<SummaryRevenue> GetSummaryRevenue(DateTime start, DateTime end, string store)
        {
            return GetSummaryRevenue(start, end, new[] { store });
        }

        /// <summary>
        /// One row per order: its paid amount, the purchase value of its goods (Amount, or
        /// WastePrice for a waste sale), discounts, gift card payments and amount on account.
        /// </summary>
        public static IList<SummaryCost> GetSummaryCost(DateTime start, DateTime end, string[] stores)
        {
            // Every on-account sale is loaded once, not filtered to the period, so each order's
            // amount on account is looked up in memory instead of by a query per order.
            List<SaleOnAccount> onAccount = All<SaleOnAccount>().ToList();
            // Sold is called with null groups and types, so all product groups and types are
            // taken; each group is one order with its lines.
            return Sold(start, end, stores, null, null).GroupBy(p => p.Order).Select(g =>
            {
                // Example: lines of 2 at 3.00 and 1 at 4.00 give a purchase value of 10.00, placed
                // in Amount for a normal order and in WastePrice for a waste sale.
                decimal purchase = g.Sum(p => p.PurchasePrice * p.Quantity);
                bool waste = IsWaste(g.Key);
                // OrderCount is 1 so that summing rows in GetCostSummary and GetTotalSummary
                // counts orders. GiftCard sums the order's gift card payments, which are not
                // limited to the report period.
                return new SummaryCost
                {
                    Order = g.Key,
                    Store = g.Key.Store,
                    ShortDate = g.Key.PurchaseDate.Date,
                    OrderCount = 1,
                    PaidAmount = g.Sum(p => p.PaidAmount),
                    Amount = waste ? 0 : purchase,
                    WastePrice = waste ? purchase : 0,
                    DiscountPrice = g.Sum(p => p.Discount),
                    GiftCard = g.Key.CashRegisters.Where(c => c.PaymentMethod == PaymentMethod.Giftcard).Sum(c => c.Amount),
                    AccountAmount = onAccount.Where(a => a.Order?.Oid == g.Key.Oid).Sum(a => a.AccountAmount ?? 0)
                };
            }).ToList();
        }

        /// <summary>
        /// One entry per cost type: its CostType, the SummaryType it is charted under and the
        /// SummaryCost field it totals. Cost and Waste both map to SummaryType.Cost. GetCostSummary
        /// makes one row per entry, in this order.
        /// </summary>
        private static readonly Tuple<CostType, SummaryType, Func<SummaryCost, decimal>>[] CostTypes =
        {
            Tuple.Create(CostType.Cost, SummaryType.Cost, (Func<SummaryCost, decimal>)(c => c.Amount)),
            Tuple.Create(CostType.Waste, SummaryType.Cost, (Func<SummaryCost, decimal>)(c => c.WastePrice)),
            Tuple.Create(CostType.Discounts, SummaryType.LostProfitDiscounts, (Func<SummaryCost, decimal>)(c => c.DiscountPrice)),
            Tuple.Create(CostType.GiftCard, SummaryType.GiftCard, (Func<SummaryCost, decimal>)(c => c.GiftCard)),
            Tuple.Create(CostType.OnAccount, SummaryType.OnAccount, (Func<SummaryCost, decimal>)(c => c.AccountAmount))
        };

        /// <summary>
        /// Per store, one row for each cost type with its total in Amount.
        /// </summary>
        public static IList<SummaryCost> GetCostSummary(IList<SummaryCost> cost)
        {
            // Each store gets five rows, one per CostTypes entry; every row carries the store's
            // full OrderCount, not a count per cost type.
            return cost.GroupBy(c => c.Store).SelectMany(s => CostTypes.Select(t => new SummaryCost
            {
                Store = s.Key,
                CostType = t.Item1,
                SummaryType = t.Item2,
                Amount = s.Sum(t.Item3),
                OrderCount = s.Sum(c => c.OrderCount)
            })).ToList();
        }

        /// <summary>
        /// Per store, the totals of the order rows; ValueAmount is the paid amount less the
        /// purchase value and waste, NegativeValue the discounts, gift card and on account amounts.
        /// </summary>
        public static IList<SummaryCost> GetTotalSummary(IList<SummaryCost> cost)
        {
            // Example for one store: paid 100, purchase 40, waste 10, discounts 5, gift card 20,
            // on account 0 give ValueAmount 50 and NegativeValue 25.
            return cost.GroupBy(c => c.Store).Select(s => new SummaryCost
            {
                Store = s.Key,
                IsTotalSummary = true,
                OrderCount = s.Sum(c => c.OrderCount),
                PaidAmount = s.Sum(c => c.PaidAmount),
                Amount = s.Sum(c => c.Amount),
                WastePrice = s.Sum(c => c.WastePrice),
                DiscountPrice = s.Sum(c => c.DiscountPrice),
                GiftCard = s.Sum(c => c.GiftCard),
                AccountAmount = s.Sum(c => c.AccountAmount),
                ValueAmount = s.Sum(c => c.PaidAmount - c.Amount - c.WastePrice),
                NegativeValue = s.Sum(c => c.DiscountPrice + c.GiftCard + c.AccountAmount)
            }).ToList();
        }

        public static List<SummaryCostChart> GetTotalSummaryChart(IList<SummaryCost> totalSummary)
        {
            // Expects one row per store, as GetTotalSummary gives. Each chart has five members;
            // Cost joins purchase value and waste into one subtotal.
            return totalSummary.Select(t => new SummaryCostChart
            {
                Store = t.Store,
                CostChartMemberList = new List<CostChartMembers>
                {
                    new CostChartMembers { SummaryType = SummaryType.Revenue, SubTotal = t.PaidAmount },
                    new CostChartMembers { SummaryType = SummaryType.Cost, SubTotal = t.Amount + t.WastePrice },
                    new CostChartMembers { SummaryType = SummaryType.LostProfitDiscounts, SubTotal = t.DiscountPrice },
                    new CostChartMembers { SummaryType = SummaryType.GiftCard, SubTotal = t.GiftCard },
                    new CostChartMembers { SummaryType = SummaryType.OnAccount, SubTotal = t.AccountAmount }
                }
            }).ToList();
        }

        public static List<SummaryRevenueChart> GetSummaryRevenueChart(IList<SummaryRevenue> revenue)
        {
            // Sums the per-day rows of GetSummaryRevenue over the whole period, one member per
            // payment method and store.
            return revenue.GroupBy(r => r.Store).Select(s => new SummaryRevenueChart
            {
                Store = s.Key,
                ChartMembers = s.GroupBy(r => r.PaymentMethod).Select(m => new ChartMember { PaymentMethod = m.Key, SubTotal = m.Sum(r => r.Amount) }).ToList()
            }).ToList();
        }

        public static List<SummaryCostChart> GetSummaryCostChart(IList<SummaryCost> totalCost)
        {
            // Expects GetCostSummary rows, whose totals sit in Amount; each row becomes one member
            // keeping its CostType and SummaryType.
            return totalCost.GroupBy(c => c.Store).Select(s => new SummaryCostChart
            {
                Store = s.Key,
                CostChartMemberList = s.Select(c => new CostChartMembers { CostType = c.CostType, SummaryType = c.SummaryType, SubTotal = c.Amount }).ToList()
            }).ToList();
        }
    }

    public static class CashRegisterClosureReportBO
    {
        /// <summary>
        /// One closure per store, employee (by login name) and day over the cash bookings: start
        /// amount, close amount and the payments and withdrawals between.
        /// </summary>
        public static List<CashRegisterClosure> GetCashRegisterClosure(DateTime start, DateTime end, string[] stores, string[] employees)
        {
            // Only cash bookings with an employee count. Rows are grouped by store, employee and
            // ShortDate, so an employee's bookings on one day at one store form one closure.
            // Payment and withdrawal amounts are added as stored, so any sign comes from the
            // bookings themselves.
            return Bookings(start, end, stores).Where(c => c.Employee != null && c.PaymentMethod == PaymentMethod.Cash && Named(c.Employee.LoginName, employees))
                .GroupBy(c => new { c.Store, c.Employee, c.ShortDate })
                .Select(g => new CashRegisterClosure
                {
                    Store = g.Key.Store,
                    Empolyee = g.Key.Employee,
                    EmployeeId = g.Key.Employee.Oid,
                    Date = g.Key.ShortDate,
                    StartAmount = g.Where(c => c.BookingType == (int)CashRegisterBookingType.StartAmountBooking).Sum(c => c.Amount),
                    CloseAmount = g.Where(c => c.BookingType == (int)CashRegisterBookingType.CloseAmountBooking).Sum(c => c.Amount),
                    TrancationAmount = g.Where(c => c.BookingType == (int)CashRegisterBookingType.PaymentBooking || c.BookingType == (int)CashRegisterBookingType.WithDrawBooking).Sum(c => c.Amount)
                }).ToList();
        }
    }

    public static class AutopaymentReportBO
    {
        /// <summary>
        /// Installments due in the period at the named stores, for the named customers (full
        /// names) and payment statuses.
        /// </summary>
        public static IList<AutoPayment> GetAutoPayments(DateTime start, DateTime end, string[] stores, string[] customers, string[] statuses)
        {
            // The store is reached through the subscription's order; a missing link gives a null
            // store name, which is kept when the store filter takes all. Statuses are matched
            // against PaymentStatus enum names, and results are sorted by due date.
            return All<AutoPayment>().Where(a => InPeriod(a.DueDate, start, end) && Named(a.OrderSubscription?.Order?.Store?.StoreName, stores)
                && Named(a.Customer?.FullName, customers) && Named(a.PaymentStatus.ToString(), statuses)).OrderBy(a => a.DueDate).ToList();
        }
    }

    public static class SaleOnAccountReportBO
    {
        /// <summary>
        /// Sales put on account in the period at the named stores, for the named customers (full
        /// names) and employees (login names).
        /// </summary>
        public static IList<SaleOnAccount> GetSaleOnAccounts(DateTime start, DateTime end, string[] stores, string[] customers, string[] employees)
        {
            // Sales without an order are dropped, since store, customer and employee all come from
            // the order; the period is matched on OnAccountDate.
            return All<SaleOnAccount>().Where(s => s.Order != null && InPeriod(s.OnAccountDate, start, end) && Named(s.Order.Store?.StoreName, stores)
                && Named(s.Order.Customer?.FullName, customers) && Named(s.Order.Employee?.LoginName, employees)).OrderBy(s => s.OnAccountDate).ToList();
        }
    }

    public static class VisitorReportBO
    {
        /// <summary>
        /// One row per customer, store and day with the visits and their amount.
        /// </summary>
        public static List<Visitors> GetVisitors(DateTime start, DateTime end, string[] stores)
        {
            // Visits are grouped on the date part of VisitDate, so several visits by one customer
            // on one day at one store sum into a single row of Amount and VisitCount.
            return All<VisitService>().Where(v => InPeriod(v.VisitDate, start, end) && Named(v.Store?.StoreName, stores))
                .GroupBy(v => new { v.Store, v.Customer, v.VisitDate.Date })
                .Select(g => new Visitors { Store = g.Key.Store, Customer = g.Key.Customer, VisitorDate = g.Key.Date, Amount = g.Sum(v => v.Amount), VisitCount = g.Sum(v => v.VisitCount) })
                .ToList();
        }
    }

    public static class CompareCustomersReportBO
    {
        /// <summary>
        /// The last weight (kg) measured in the period of each named customer (full name) in the
        /// named age ranges and genders (enumAgeRange and enumGender names).
        /// </summary>
        public static List<CustomerWeight> GetCompareCustomersReportDataSourece(string[] customers, string[] ages, string[] genders, DateTime start, DateTime end)
        {
            // The age range is taken at each measurement's own date and filtered before the last
            // measurement is picked. A customer who changes range within the period is therefore
            // judged by the latest measurement that fell in a named range. Each customer's weight
            // is converted to kg.
            return Measurements(start, end, genders)
                .Where(m => Named(m.Customer.FullName, customers) && Named(AgeRange(m.Customer.BirthDate, m.RecordDateTime).ToString(), ages))
                .GroupBy(m => m.Customer).Select(g => g.OrderBy(m => m.RecordDateTime).Last())
                .Select(m => new CustomerWeight { CustomerFullName = m.Customer.FullName, Weight = m.ConverWeight(EnumWeightUnits.Kg) })
                .ToList();
        }
    }
}
