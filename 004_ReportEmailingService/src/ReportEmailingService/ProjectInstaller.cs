using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;

namespace ReportEmailingService
{
  [RunInstaller(true)]
  public sealed partial class ProjectInstaller : Installer
  {
    #region Prpvate Constructors

    public ProjectInstaller()
    {
      InitializeComponent();
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// AccountName and Password install parameters, when given, override the null credentials set
    /// in InitializeComponent; an account name makes the service run as that user account.
    /// Absent ones keep those values.
    /// </summary>
    public override void Install(IDictionary stateSaver)
    {
      string user = Context.Parameters["AccountName"];
      if (user != null)
      {
        serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.User;
        serviceProcessInstaller.Username = user;
      }
      string password = Context.Parameters["Password"];
      if (password != null)
      {
        serviceProcessInstaller.Password = password;
      }
      // Runs after the overrides so the base installer registers the service with them.
      base.Install(stateSaver);
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Method clean component
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion
  }

}
