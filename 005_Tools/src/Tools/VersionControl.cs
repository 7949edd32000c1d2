/*
 * Brings the database up to date at startup. It updates the XPO schema, seeds two customers, an
 * Admin user and four languages when they are missing, then runs numbered upgrade scripts lying
 * between the stored database version and the data-layer assembly version. Scripts come from the
 * Source subfolder of the upgrade path, are ordered by the number in their file name, and each one
 * that runs advances DataBaseVersion and commits. SQLite uses plain .sql files with "--" comments
 * stripped by RemoveCommentary; other databases use gzip-compressed .sql.gz files. A failing
 * script is logged, shown to the user and makes CheckVersions return false, while schema errors
 * are only logged.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DataLayer;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraEditors;
using Tools.Resources;

namespace Tools
{
	public sealed class VersionControl
	{
		public VersionControl()
		{
		}
		public static bool CheckVersions(UnitOfWork unitOfWork)
		{
			var assemblies = new[] { typeof(Versioning).Assembly, typeof(Versioning).Assembly };
			try
			{
				unitOfWork.CreateObjectTypeRecords(assemblies);
				unitOfWork.UpdateSchema(assemblies);
			}
			catch (Exception ex)
			{
				Logging.LogToEventLog(ex.Message, EventLogEntryType.Error);
			}
			Customer cust;
			// Each seed customer is created only when no object with key 1 or 2 exists.
			cust = unitOfWork.GetObjectByKey<Customer>(1);
			if (cust == null)
			{
				cust = new Customer(unitOfWork) { FirstName = "Tom", LastName = "Jones" };
			}
			cust = unitOfWork.GetObjectByKey<Customer>(2);
			if (cust == null)
			{
				cust = new Customer(unitOfWork) { FirstName = "Fred", LastName = "Jones" };
			}
			var xpQuery = new XPQuery<User>(unitOfWork);
			User user = xpQuery.FirstOrDefault(u => u.LoginName == "Admin");
			if (user == null)
			{
				// The stored password is the result of Security.HashPassword, not the plain text.
				user = new User(unitOfWork) { LoginName = "Admin", Password = Security.HashPassword("Admin"), FirstName = "Admin", Lastname = "Admin", UserId = "000000", Role = Role.Admin };
			}
			if (unitOfWork.InTransaction)
			{
				unitOfWork.CommitChanges();
			}

			//Install Languages
			var languages = new XPQuery<MultiLanguage>(unitOfWork);

			// The comparison lowercases the stored code, so an existing "fr" or "FR" row prevents
			// another French entry.
			if (languages.Count(l => l.Language.ToLower() == "fr") == 0)
			{
				new MultiLanguage(unitOfWork) { Language = "FR", LanguageName = "Français" };
			}
			if (languages.Count(l => l.Language.ToLower() == "es") == 0)
			{
				new MultiLanguage(unitOfWork) { Language = "ES", LanguageName = "Español" };
			}
			if (languages.Count(l => l.Language.ToLower() == "de") == 0)
			{
				new MultiLanguage(unitOfWork) { Language = "DE", LanguageName = "Deutsch" };
			}
			if (languages.Count(l => l.Language.ToLower() == "it") == 0)
			{
				new MultiLanguage(unitOfWork) { Language = "IT", LanguageName = "Italiano" };
			}
			if (unitOfWork.InTransaction)
			{
				unitOfWork.CommitChanges();
			}


			var tVersioning = new XPQuery<Versioning>(unitOfWork);
			// Only the first Versioning row is used; when none exists the version starts at 0, so
			// every script up to the assembly version is due.
			Versioning versioning = tVersioning.Select(v => v).FirstOrDefault();
			if (versioning == null)
			{
				versioning = new Versioning(unitOfWork) { DataBaseVersion = 0 };
			}

			if (versioning.DataBaseVersion < versioning.GetCurrentDataLayerAssemblyVersion)
			{
				var dir = new DirectoryInfo(Path.Combine(GlobalVariables.UpgradeScriptPath, "Source"));
				var pattern = "*.sql.gz";
				if (Connection.UseSQLLite())
				{
					pattern = "*.sql";
				}
				FileInfo[] files = dir.GetFiles(pattern);
				var filesToUpdate = new SortedList<int, FileInfo>();
				foreach (FileInfo fileInfo in files)
				{
					// The name without its extension must be an integer, so "0012.sql.gz" gives
					// 12; a non-numeric name throws outside the try below. With stored version 10
					// and assembly version 12, scripts 11 and 12 are queued and 10 and 13 skipped;
					// two files with the same number make Add throw.
					int scriptNumber = int.Parse(fileInfo.Name.ToUpper().Replace(".SQL.GZ", "").Replace(".SQL", ""));
					if (scriptNumber > versioning.DataBaseVersion)
					{
						if (scriptNumber <= versioning.GetCurrentDataLayerAssemblyVersion)
						{
							filesToUpdate.Add(scriptNumber, fileInfo);
						}
					}
				}
				if (filesToUpdate.Any())
				{
					// Run the scripts.
					foreach (FileInfo item in filesToUpdate.Values)
					{
						// Reading happens before the try, so an unreadable or corrupt file is not
						// caught by the handler below.
						string script;
						// A .sql.gz script is decompressed as it is read.
						using (StreamReader reader = item.Name.ToLowerInvariant().EndsWith(".gz") ? new StreamReader(new GZipStream(item.OpenRead(), CompressionMode.Decompress)) : item.OpenText())
							script = reader.ReadToEnd();
						try
						{
							if (Connection.UseSQLLite())
							{
								// Under SQLite only uncompressed scripts are executed.
								if (!item.Name.ToLowerInvariant().Contains(".sql.gz"))
								{
									script = RemoveCommentary(ref script);
									unitOfWork.ExecuteScalar(script);
									// The version is raised only after the script executes, so a
									// failing script leaves it at the last one that succeeded.
									versioning.DataBaseVersion = int.Parse(item.Name.ToUpper().Replace(".SQL", ""));
									// Reopens the connection if it is closed after the script,
									// before committing.
									if (unitOfWork.Connection.State == System.Data.ConnectionState.Closed)
									{
										unitOfWork.Connection.Open();
									}
									if (unitOfWork.InTransaction)
										unitOfWork.CommitChanges();
								}
							}
							else
							{
								// Other databases execute only the compressed scripts.
								if (item.Name.ToLowerInvariant().Contains(".sql.gz"))
								{
									unitOfWork.ExecuteScalar(script);
									versioning.DataBaseVersion = int.Parse(item.Name.ToUpper().Replace(".SQL.GZ", ""));
									if (unitOfWork.InTransaction)
										unitOfWork.CommitChanges();
								}
							}
						}
						catch (Exception ex)
						{
							Logging.LogToEventLog(ex.Message, EventLogEntryType.Error);
							if (ex.InnerException != null)
								Logging.LogToEventLog(ex.InnerException.ToString(), EventLogEntryType.Error);
							XtraMessageBox.Show(GlobalStrings.rs_UpgradingDatabase, GlobalStrings.rs_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
							// The first failure stops the run, and later scripts stay pending for
							// the next startup.
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Strips every "--" comment by removing the text from the marker to the end of its line,
		/// and loops until no "--" remains.
		/// </summary>
		private static string RemoveCommentary(ref string content)
		{
			int posBegin = 0;
			int posEnd = 0;

			while (true)
			{
				posBegin = content.IndexOf("--", StringComparison.Ordinal);
				if (posBegin < 0)
				{
					break;
				}
				// The newline itself is kept, because the cut ends just before it; a comment on a
				// last line without a newline runs to the end of the text.
				posEnd = content.IndexOf('\n', posBegin);
				if (posEnd < 0)
				{
					posEnd = content.Length;
				}
				string substr = content.Substring(posBegin, posEnd - posBegin);
				// Replace removes every occurrence of that exact comment text, not only the one
				// found, so repeated identical comments vanish in one pass.
				content = content.Replace(substr, "");
			}
			return content;
		}
	}
}
