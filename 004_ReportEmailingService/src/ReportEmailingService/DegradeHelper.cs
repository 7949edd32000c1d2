/*
 * Recalculates customer tier levels from recent tier-program visits, and runs that recalculation
 * at most once for each configured execution time. ExecutionLevelCheck is called with a time
 * window. When the configured time falls inside that window and the static IsHaveExecution flag is
 * clear, it calls UpdateCustomerLevel and sets the flag. A later window that misses the time
 * clears the flag again. UpdateCustomerLevel loads rewards, settings, tiers and visits in one unit
 * of work, picks a qualifying tier per customer, logs each change as a TierLevelHistory row and
 * commits once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DataLayer;
using Tools;
using Logging = Tools.Logging;
using DevExpress.Data.Filtering;

namespace ReportEmailingService
{
    /// <summary>
    /// 启动用户会员降级
    /// </summary>
    public sealed class DegradeHelper
    {
        /// <summary>
        /// Static, so it is shared by every call in the process; it stops overlapping or repeated
        /// windows that contain the same execution time from rerunning the update.
        /// </summary>
        public static bool IsHaveExecution { get; set; }

        /// <summary>
        /// 计算用户等级
        /// </summary>
        public static void UpdateCustomerLevel()
        {
            // Every read and write below goes through this one unit of work, and nothing is
            // committed until the end of the method.
            UnitOfWork session = new UnitOfWork(XpoDefault.DataLayer);
            List<CustomerReward> rewardList = new XPCollection<CustomerReward>(session).Where(c => c.Customer.Oid > 2).ToList();
            var setting = new XPCollection<SystemSetting>(session).FirstOrDefault();
            XPCollection<TierLevel> tierList = new XPCollection<TierLevel>(session);
            // Only visits flagged for the tier program count toward spend and visit totals.
            List<VisitService> visitList = new XPCollection<VisitService>(session).Where(v=>v.TierLevelProgram).ToList();
            // Because Level runs descending, a later qualifying tier overwrites an earlier one, so
            // the result is the qualifying tier with the smallest Level; with Levels 3, 2, 1 where
            // only 3 and 2 qualify, the result is 2.
            List<TierLevel> tierLevelList = tierList.OrderByDescending(t => t.Level).ToList();
            foreach (var customerReward in rewardList)
            {
                var customerId = customerReward.Customer.Oid;
                if (setting != null && setting.EnableTierLevel==true && tierList.Any())
                {
                    var customerLevel = customerReward.TierLevel;
                    // Starting from the current tier means no change when no tier qualifies.
                    var newCustomerLevel = customerReward.TierLevel;
                    foreach (var tierLevel in tierLevelList)
                    {
                        // The window differs per tier: a visit counts while VisitDate plus
                        // OnGoingPeriod days is today or later, so with 30 days a visit 10 days
                        // ago counts and one 40 days ago does not.
                        int visitCount = visitList.Where(v => (v.VisitDate.AddDays(tierLevel.OnGoingPeriod) >= DateTime.Now.Date) && v.Customer.Oid == customerId).Sum(v => v.VisitCount);
                        var vsList = visitList
                            .Where(v => (v.VisitDate.AddDays(tierLevel.OnGoingPeriod) >= DateTime.Now.Date) && v.Customer.Oid == customerId).ToList();
                        decimal totalAmount = vsList.Sum(v => v.Amount);
                        if (tierLevel.SpendMin <= totalAmount && tierLevel.VisitMin <= visitCount)
                        {
                            newCustomerLevel = tierLevel;
                        }
                    }
                    // A customer whose current tier is null is never given a tier here.
                    if (customerLevel != null && newCustomerLevel != null && customerLevel != newCustomerLevel)
                    {
                        // A change goes through once RemainLevel months have passed since the last
                        // upgrade, or whenever the new tier has a lower Level number.
                        if ((customerReward.UpgradeDate != null && customerReward.UpgradeDate.Value.AddMonths(customerLevel.RemainLevel) <= DateTime.Now)
                             || (newCustomerLevel.Level < customerLevel.Level))
                        {
                            customerReward.IsHaveVisited = false;
                            // The history row is filled before TierLevel is overwritten, so
                            // CurrentLevel records the old tier.
                            TierLevelHistory tierh = new TierLevelHistory(session);
                            tierh.CurrentLevel = customerReward.TierLevel;
                            tierh.NewLevel = newCustomerLevel;
                            tierh.CurrentPoints = customerReward.Points;
                            tierh.UpdateDate = DateTime.Now;
                            tierh.Customer = customerReward.Customer;
                            tierh.Save();
                            // Resetting UpgradeDate restarts the RemainLevel-month hold for the
                            // next change.
                            customerReward.UpgradeDate = DateTime.Now;
                            customerReward.TierLevel = newCustomerLevel;
                            customerReward.Save();
                        }
                    }
                }
            }
            // Commits only when the unit of work reports an open transaction; the session is
            // disposed either way.
            if (session.InTransaction)
            {
                session.CommitChanges();
            }
            session.Dispose();
        }

        /// <summary>
        /// If startTime is after endTime, or the setting is missing or disabled, nothing runs and
        /// the flag is left as it was.
        /// </summary>
        public static void ExecutionLevelCheck(DateTime startTime, DateTime endTime)
        {
            Logging.LogToEventLog("开始时间：" + startTime.ToString() + "结束时间：" + endTime.ToString(), System.Diagnostics.EventLogEntryType.Information);
            if (startTime <= endTime)
            {
                // This short-lived session only reads the setting; UpdateCustomerLevel reloads it
                // in its own unit of work.
                Session settingSession = new Session(XpoDefault.DataLayer);
                var setting = new XPCollection<SystemSetting>(settingSession).FirstOrDefault();
                settingSession.Dispose();
                if (setting != null)
                {
                    if (setting.EnableTierLevel == true)
                    {
                        DateTime executionTime;
                        // With no stored execution time, the code falls back to midnight today.
                        DateTime date = setting.ServiceExecutionTime == null ? DateTime.Now.Date : (DateTime)setting.ServiceExecutionTime;
                        // Formatting to whole seconds and parsing back drops any fraction of a
                        // second.
                        executionTime = DateTime.Parse(date.ToString("yyyy/MM/dd HH:mm:ss"));
                        Logging.LogToEventLog("升级设置时间：" + executionTime.ToString(), System.Diagnostics.EventLogEntryType.Information);
                        // The window is open at the start and closed at the end; for a 09:05
                        // execution time, [09:00, 09:05] contains it and [09:05, 09:10] does not,
                        // so consecutive windows match only once.
                        if (executionTime > startTime && executionTime <= endTime)
                        {
                            if (!IsHaveExecution)//当允许值为false,执行
                            {
                                Logging.LogToEventLog("开始执行策略时间：" + DateTime.Now, System.Diagnostics.EventLogEntryType.Information);
                                UpdateCustomerLevel();
                                IsHaveExecution = true;
                                return;
                            }
                            return;
                        }
                        // Reached only when the execution time lies outside this window, which
                        // re-arms the flag for the next match.
                        IsHaveExecution = false;//当执行完成，时间还不到下次执行时间，复原
                    }
                }
            }
        }
    }
}
