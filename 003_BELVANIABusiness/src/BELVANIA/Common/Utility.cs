/*
 * Looks up the local machine's DNS host name, caching it after the first call, and builds a list
 * of names and addresses that all point at this machine.
 */
using System.Collections.Generic;
using System.Net;

namespace BELVANIA.Common
{
    public class Utility
    {
        private static string _hostName = string.Empty;

        public static string GetHostName()
        {
            // An empty string marks the cache as not yet filled, so the DNS lookup runs only once
            // per process.
            if (_hostName == string.Empty)
                _hostName = Dns.GetHostName();
            return _hostName;
        }

        public static List<string> GetIPAddress()
        {
            string name = Dns.GetHostName();
            IPAddress[] ips = Dns.GetHostAddresses(name);

            List<string> ipList = new List<string>();
            // The list holds the host name, then each resolved address in text form, then the
            // loopback address and a dot as fixed extra entries.
            ipList.Add(name);
            foreach (IPAddress ip in ips)
            {
                ipList.Add(ip.ToString());
            }

            ipList.Add("127.0.0.1");
            ipList.Add(".");

            return ipList;
        }
    }
}
