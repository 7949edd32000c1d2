/*
 * Any old file at the path is deleted so the database starts empty, and the upgrade-script folder
 * is set to ToolsExampleScripts beside it, with a Source subfolder created. Both sessions share
 * one data layer: CheckVersions gets a UnitOfWork, and a plain Session afterwards reads the
 * Customer, User and MultiLanguage rows.
 */
using System;
using System.IO;
using DataLayer;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Tools;

// Brings a new SQLite database up to date with VersionControl.CheckVersions and prints the rows it
// seeds.
class Program
{
    static void Main(string[] args)
    {
        // The first argument, if any, is the database path; otherwise ToolsExample.db in the temp
        // folder is used.
        string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "ToolsExample.db");
        File.Delete(file);
        GlobalVariables.UpgradeScriptPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), "ToolsExampleScripts");
        Directory.CreateDirectory(Path.Combine(GlobalVariables.UpgradeScriptPath, "Source"));
        IDataLayer layer = XpoDefault.GetDataLayer(SQLiteConnectionProvider.GetConnectionString(file, ""), AutoCreateOption.DatabaseAndSchema);
        Console.WriteLine("CheckVersions: {0}", VersionControl.CheckVersions(new UnitOfWork(layer)));
        Session session = new Session(layer);
        foreach (Customer customer in new XPCollection<Customer>(session))
            Console.WriteLine("Customer {0}: {1} {2}", customer.Oid, customer.FirstName, customer.LastName);
        foreach (User user in new XPCollection<User>(session))
            Console.WriteLine("User {0}: {1} ({2})", user.Oid, user.LoginName, user.Role);
        foreach (MultiLanguage language in new XPCollection<MultiLanguage>(session))
            Console.WriteLine("Language {0}: {1} {2}", language.Oid, language.Language, language.LanguageName);
    }
}
