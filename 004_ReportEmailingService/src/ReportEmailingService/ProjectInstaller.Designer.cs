namespace ReportEmailingService
{
  partial class ProjectInstaller
  {
    #region Code

    private System.ServiceProcess.ServiceInstaller serviceInstaller;
    private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;

    private System.ComponentModel.IContainer components = null;
    private void InitializeComponent()
    {
      serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
      serviceInstaller = new System.ServiceProcess.ServiceInstaller();
      // 
      // serviceProcessInstaller
      // 
      serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.NetworkService;
      serviceProcessInstaller.Password = null;
      serviceProcessInstaller.Username = null;
      // 
      // serviceInstaller
      // 
      serviceInstaller.DisplayName = "Report Emailing Service";
      serviceInstaller.ServiceName = "Report Emailing Service";
      serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
      // 
      // ProjectInstaller
      // 
      Installers.AddRange(new System.Configuration.Install.Installer[] {
            serviceProcessInstaller,
            serviceInstaller});
    }
    #endregion

  }
}
