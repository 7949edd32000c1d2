/*
 * Hosts one MainService through ServiceBase.Run, which blocks while the service control manager
 * starts and stops it.
 */
using System.ServiceProcess;
using ReportEmailingService;

namespace Bootstrap
{
  internal static class ServiceEntry
  {
    private static void Main()
    {
      ServiceBase[] servicesToRun = new ServiceBase[] 
			{ 
				new MainService() 
			};
      ServiceBase.Run(servicesToRun);
    }

  }
}
