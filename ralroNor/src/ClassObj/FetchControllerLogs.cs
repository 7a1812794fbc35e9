/*
 * Holds database connection settings (type, authentication, server, name, user, password and port)
 * as strings in public fields, along with seven further strings and one bool flag; it has no
 * behaviour.
 */
namespace ralroNor.ClassObj
{
    public class FetchControllerLogs
    {

        public string DatabaseType; 
        public string Authentication;
        public string DatabaseServer; 
        public string DatabaseName; 
        public string UserName;
        public string DatabasePassword; 
        public string PortNumber;         

        public string acc_monitor_log;

        public string time, state, event_point_name, pin, event_name; 

        public bool IsFetchContLogs;

        public string  event_nameExcluded;

        public FetchControllerLogs()
        {

        }
    }
}
