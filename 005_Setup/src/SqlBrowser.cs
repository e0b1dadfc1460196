using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
namespace Setup
{
	/// <summary>
	/// The SQL Server instances of this machine as its SQL Server Browser (UDP 1434) lists them, for where
	/// WMI is not there to list the SQL services (Mono).
	/// </summary>
	internal static class SqlBrowser
	{
		public static List<string> LocalInstances()
		{
			List<string> instances = new List<string>();
			try
			{
				using (UdpClient udp = new UdpClient())
				{
					udp.Client.ReceiveTimeout = 1000;
					udp.Send(new byte[] { 0x03 }, 1, "127.0.0.1", 1434);	// CLNT_UCAST_EX: every instance
					IPEndPoint from = null;
					byte[] answer = udp.Receive(ref from);			// SVR_RESP: 0x05, length, "ServerName;..;InstanceName;..;...;;"
					string[] fields = Encoding.ASCII.GetString(answer, 3, answer.Length - 3).Split(';');
					for (int i = 0; i + 1 < fields.Length; i += 2)
					{
						if (string.Equals(fields[i], "InstanceName", StringComparison.OrdinalIgnoreCase))
						{
							instances.Add(fields[i + 1]);
						}
						if (fields[i].Length == 0) i--;			// ";;" ends one instance
					}
				}
			}
			catch (SocketException)
			{
			}
			return instances;
		}
	}
}
