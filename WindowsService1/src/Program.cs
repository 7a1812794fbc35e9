using System.ServiceProcess;

namespace WindowsService1
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new Service1() 
			};
            // Loads log4net settings from the app config before the service starts, so messages
            // logged at startup are written.
            log4net.Config.DOMConfigurator.Configure();
            ServiceBase.Run(ServicesToRun);
        }
    }
}
