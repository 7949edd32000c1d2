/*
 * Windows service that repeatedly runs an EmailSender pass on a BackgroundWorker. OnStart reads
 * the local connection string, builds the global XPO data layer if none is connected, and starts
 * the worker. Each DoWork run disposes its EmailSender after one Start call and logs any failure.
 * RunWorkerCompleted then sleeps and restarts the worker, so passes repeat until the process ends.
 * OnStop does nothing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using DevExpress.Xpo;
using Tools;

namespace ReportEmailingService
{
  public sealed class MainService : ServiceBase
  {
    #region Fields

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// One worker shared by OnStart and the completion handler; only the completion handler starts
    /// it again after the first run.
    /// </summary>
    private readonly BackgroundWorker bgwSender = new BackgroundWorker();

    /// <summary>
    /// Used only as the minute offset passed to DegradeHelper.ExecutionLevelCheck; the sleep
    /// between passes is written separately in bgwSender_RunWorkerCompleted.
    /// </summary>
    private const int threadIntervalPauseInMinutes = 60;

    #endregion

    #region Prpvate Constructors

    public MainService()
    {
      InitializeComponent();
      bgwSender.DoWork += bgwSender_DoWork;
      bgwSender.RunWorkerCompleted += bgwSender_RunWorkerCompleted;
    }

    #endregion

    #region Public Methods

    #endregion

    #region Protected Methods

    #region ServicesBase Override

    protected override void OnStart(String[] args)
    {
      try
      {
        string connectionString;
        try
        {
          // On failure OnStart logs and returns without starting the worker, so the service
          // reports as running but never sends.
          connectionString = Connection.GetLocalConnection(false);
        }
        catch (Exception ex)
        {
          Logging.LogToEventLog("Cannot get local connection. More: " + ex.Message, EventLogEntryType.Error);
          return;
        }

        // An existing, connected global data layer is reused; otherwise a new one is built that
        // creates the database and schema if missing, and the default Session is reset to null
        // alongside it.
        if (XpoDefault.DataLayer == null || XpoDefault.DataLayer.Connection == null)
        {
          XpoDefault.DataLayer =
            XpoDefault.GetDataLayer(connectionString, DevExpress.Xpo.DB.AutoCreateOption.DatabaseAndSchema);
          XpoDefault.Session = null;
        }

        Logging.LogToEventLog("Service starting at " + DateTime.Now, EventLogEntryType.Information);

        // Starts the first pass; every later pass is started from bgwSender_RunWorkerCompleted.
        bgwSender.RunWorkerAsync();
      }
      catch (Exception ex)
      {
        Logging.LogToEventLog("Failed to start service. Error :" + ex.Message, EventLogEntryType.Error);
      }

    }

    protected override void OnStop()
    {
    }

    /// <summary>
    /// Method clean component
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(Boolean disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #endregion

    #region Private Methods

    #region Initialize Component

    /// <summary>
    /// Method load component
    /// </summary>
    private void InitializeComponent()
    {
      this.ServiceName = "Report Emailing Service";
    }

    #endregion

    private void bgwSender_DoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        // The sender lives for one pass only, and an exception is just logged so the cycle still
        // continues.
        using (var es = new EmailSender())
        {
          es.Start();
        }
      }
      catch (Exception ex)
      {
        Logging.LogToEventLog("ERROR GenerationByBillSturcture: " + ex.Message,EventLogEntryType.Error);
      }
     
      Logging.LogToEventLog("Thread start to sleep at " + DateTime.Now, EventLogEntryType.Information);
      // Runs after every pass, whether or not sending failed, before the completion handler's
      // sleep.
      DegradeHelper.ExecutionLevelCheck(DateTime.Now, DateTime.Now.AddMinutes(threadIntervalPauseInMinutes));
    }


    private void bgwSender_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // 3600 * 1000 ms is 60 minutes between the end of one pass and the start of the next.
      Thread.Sleep(3600 * 1000);
      bgwSender.RunWorkerAsync();
    }

    #endregion

  }
}
