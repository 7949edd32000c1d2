/*
 * Sends each customer not yet marked as synced to a mailer endpoint over HTTP, along with newly
 * generated login credentials. DoSync returns early when XPO has no data layer. Otherwise it opens
 * one session and loads the settings row with key 1 into a static field, and it stops if that
 * row's user name or password is empty. InsertCustomer reads that static field for the request
 * credentials, so it relies on DoSyncInternal setting it first.
 */
using System;
using System.Linq;
using System.Text;
using DataLayer;
using DevExpress.Xpo;
using System.IO;
using System.Net;

namespace Tools
{
    public sealed class SuperSync
    {
        private static SystemSetting systemSetting;
        public SuperSync() { }
        public static void DoSync()
        {
            DoSyncInternal();
        }

        static void DoSyncInternal()
        {
            if (XpoDefault.DataLayer == null)
                return;
            using (Session session = new Session(XpoDefault.DataLayer))
            {
                var cust = new XPCollection<Customer>(session);
                systemSetting = session.GetObjectByKey<SystemSetting>(1);

                if (string.IsNullOrEmpty(systemSetting.PlanEasyNowPassword) || string.IsNullOrEmpty(systemSetting.PlanEasyNowUserName))
                    return;

                // Every customer is loaded first and then filtered in memory, and Oid 1 and 2 are
                // always skipped.
                foreach (Customer c in cust.Where(q => !q.PlanEasySynced && q.Oid > 2))
                {
                    try
                    {
                        c.PlanEasyNowUserName = GenerateUserName(c);
                        c.PlanEasyNowPassword = Zaretto.PasswordGenerator.Creator.Generate(8);
                        // This first save stores the new user name, so SearchUserName's separate
                        // unit of work treats it as taken for later customers in this loop.
                        c.Save();

                        var SBODY = new StringBuilder();

                        SBODY.AppendLine("The following user has been registered");
                        SBODY.AppendLine("");
                        SBODY.AppendLine("User Name: " + c.PlanEasyNowUserName + "");
                        SBODY.AppendLine("Email: " + c.Email1 + "");
                        SBODY.AppendLine("Password: " + c.PlanEasyNowPassword + "");
                        SBODY.AppendLine("Full Name: " + c.FullName + "");
                        SBODY.AppendLine("Phone Number: " + c.PhoneNumber2 + "");
                        SBODY.AppendLine("");
                        InsertCustomer(c, "http://localhost:8080/MailerPost/Customer/", SBODY.ToString());
                        // The flag is set only after InsertCustomer returns; a non-success HTTP
                        // status makes GetResponse throw, so the flag stays false.
                        c.PlanEasySynced = true;
                        c.Save();
                    }
                    catch (Exception ex)
                    {
                        // The customer stays unsynced and gets new credentials on the next run.
                        Logging.LogToEventLog("Customer sync failed for customer " + c.Oid + ": " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }

        private static string InsertCustomer(Customer customer, string address, string data)
        {
            // For Oid 42, the target is address + "42/Emails".
            var request = (HttpWebRequest)WebRequest.Create(new Uri(address + customer.Oid + "/Emails"));

            request.Method = "POST";
            request.ContentType = "application/json";
            request.Accept = "application/json";
            // This uses the static systemSetting that DoSyncInternal assigned.
            request.Credentials = new NetworkCredential(systemSetting.PlanEasyNowUserName, systemSetting.PlanEasyNowPassword);

            var buffer = Encoding.UTF8.GetBytes(data);
            request.ContentLength = buffer.Length;
            
            using (var stream = request.GetRequestStream())
                stream.Write(buffer, 0, buffer.Length);

            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        private static string GenerateUserName(Customer customer)
        {
            // With names " Ann " and "Lee" the base is "annlee", and taken names lead to
            // "annlee1", "annlee2" and so on. A null name throws here, and the caller's catch logs
            // it.
            var Suggestion = (customer.FirstName.Trim() + customer.LastName.Trim()).ToLower();
            var Index = 1;

            var Found = Suggestion;

            // SearchUserName returns true when the name is free, so the loop runs until an unused
            // candidate is found.
            while (!SearchUserName(Found))
            {
                Found = Suggestion + Index;
                Index++;
            }

            return Found;
        }

        private static bool SearchUserName(string userName)
        {
            using (UnitOfWork uow = new UnitOfWork(XpoDefault.DataLayer))
            {
                var customers = new XPQuery<Customer>(uow);
                // Each candidate costs one database query.
                if (customers.Any(q => q.PlanEasyNowUserName == userName))
                    return false;

                return true;
            }
        }
    }
}
