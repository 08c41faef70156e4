/*
 * App server stand-in. The real app server can't be had; this small console program takes its
 * place so that the desktop client's live feed and Execute Script can run. It is written from the
 * client's calls (CSocketHandler, BackGroundServiceSysazo) and is not the real server.
 *
 * It listens on 127.0.0.1:1051 and answers the client's requests in the client's framing: each
 * message is a 4-byte length and the bytes, answered by the 4-byte ACK 2; strings are UTF-16.
 * Its data folder (the first argument, else "data") holds:
 *   accounts.txt  one account a line: application id, user name, password, tab-separated
 *   feed.txt      one feed item a line: application id, software, component, description,
 *                 date time, alert name, tab-separated; read anew on every request, and each
 *                 item is sent once to each client UID
 *   scripts/<application id>/<name>.sh   the account's scripts, run with /bin/sh
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TallaNo.AppServerStandIn
{
	public class AppServer
	{
		private const int ID_ACK = 2;
		private const int ID_REFUSED = 0;
		private const int ID_OK = 1;
		private const int ID_FEED = 10;
		private const int ID_EXECUTE_SCRIPT = 11;
		private string m_strDataFolder;
		private TcpListener m_objListener;
		private Dictionary<string, HashSet<string>> m_dicSentItems = new Dictionary<string, HashSet<string>>();

		public AppServer(string strDataFolder)
		{
			m_strDataFolder = strDataFolder;
		}

		static void Main(string[] args)
		{
			AppServer objServer = new AppServer(args.Length > 0 ? args[0] : "data");
			objServer.Start();
			Console.WriteLine("App server stand-in listening on 127.0.0.1:1051, data in " + Path.GetFullPath(objServer.m_strDataFolder));
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			m_objListener = new TcpListener(IPAddress.Loopback, 1051);
			m_objListener.Start();
			Thread objThread = new Thread(AcceptClients);
			objThread.IsBackground = true;
			objThread.Start();
		}

		public void Stop()
		{
			m_objListener.Stop();
		}

		private void AcceptClients()
		{
			try
			{
				while (true)
				{
					Socket objSocket = m_objListener.AcceptSocket();
					Thread objThread = new Thread(() => Serve(objSocket));
					objThread.IsBackground = true;
					objThread.Start();
				}
			}
			catch (SocketException)
			{
			}
		}

		private void Serve(Socket objSocket)
		{
			try
			{
				int nRequest = BitConverter.ToInt32(Read(objSocket), 0);
				string strAppId = ReadString(objSocket);
				string strUserName = ReadString(objSocket);
				string strPassword = ReadString(objSocket);
				string strLast = ReadString(objSocket);
				bool bLoggedIn = File.ReadAllLines(Path.Combine(m_strDataFolder, "accounts.txt"))
					.Any(strLine => strLine == strAppId + "\t" + strUserName + "\t" + strPassword);
				if (nRequest == ID_FEED)
				{
					SendTag(objSocket, bLoggedIn ? ID_OK : ID_REFUSED);
					if (bLoggedIn)
					{
						List<string> lstItems = new List<string>();
						foreach (string strLine in File.ReadAllLines(Path.Combine(m_strDataFolder, "feed.txt")))
						{
							if (strLine.StartsWith(strAppId + "\t"))
							{
								lstItems.Add(strLine.Substring(strAppId.Length + 1));
							}
						}
						lock (m_dicSentItems)
						{
							if (!m_dicSentItems.ContainsKey(strLast))
							{
								m_dicSentItems[strLast] = new HashSet<string>();
							}
							lstItems = lstItems.Where(strItem => m_dicSentItems[strLast].Add(strItem)).ToList();
						}
						SendList(objSocket, lstItems);
						SendList(objSocket, GetScriptNames(strAppId).Select(strName => "<SC>" + strName + "</SC>").ToList());
					}
				}
				else if (nRequest == ID_EXECUTE_SCRIPT)
				{
					if (!bLoggedIn)
					{
						SendTag(objSocket, ID_REFUSED);
						SendString(objSocket, "Log-in refused.");
					}
					else if (!GetScriptNames(strAppId).Contains(strLast))
					{
						SendTag(objSocket, ID_REFUSED);
						SendString(objSocket, "Unknown script: " + strLast);
					}
					else
					{
						SendTag(objSocket, ID_OK);
						SendString(objSocket, RunScript(Path.Combine(m_strDataFolder, "scripts", strAppId, strLast + ".sh")));
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			objSocket.Close();
		}

		private List<string> GetScriptNames(string strAppId)
		{
			string strFolder = Path.Combine(m_strDataFolder, "scripts", strAppId);
			if (!Directory.Exists(strFolder))
			{
				return new List<string>();
			}
			return Directory.GetFiles(strFolder, "*.sh").Select(strFile => Path.GetFileNameWithoutExtension(strFile)).OrderBy(strName => strName).ToList();
		}

		private static string RunScript(string strFile)
		{
			ProcessStartInfo objStartInfo = new ProcessStartInfo("/bin/sh", "\"" + strFile + "\"");
			objStartInfo.UseShellExecute = false;
			objStartInfo.RedirectStandardOutput = true;
			using (Process objProcess = Process.Start(objStartInfo))
			{
				string strOutput = objProcess.StandardOutput.ReadToEnd();
				objProcess.WaitForExit();
				// An empty string can't be sent, so an empty output is answered with a line that says so.
				return strOutput.Length > 0 ? strOutput : "(no output)";
			}
		}

		private static void SendList(Socket objSocket, List<string> lstValues)
		{
			SendTag(objSocket, lstValues.Count);
			foreach (string strValue in lstValues)
			{
				SendString(objSocket, strValue);
			}
		}

		private static byte[] Read(Socket objSocket)
		{
			byte[] arrBytes = ReadExactly(objSocket, BitConverter.ToInt32(ReadExactly(objSocket, 4), 0));
			objSocket.Send(BitConverter.GetBytes(ID_ACK));
			return arrBytes;
		}

		private static byte[] ReadExactly(Socket objSocket, int nSize)
		{
			byte[] arrBytes = new byte[nSize];
			int nOffset = 0;
			while (nOffset < nSize)
			{
				int nRead = objSocket.Receive(arrBytes, nOffset, nSize - nOffset, SocketFlags.None);
				if (nRead == 0)
				{
					throw new IOException("Connection closed.");
				}
				nOffset += nRead;
			}
			return arrBytes;
		}

		private static string ReadString(Socket objSocket)
		{
			return Encoding.Unicode.GetString(Read(objSocket));
		}

		private static void Send(Socket objSocket, byte[] arrBytes)
		{
			objSocket.Send(BitConverter.GetBytes(arrBytes.Length));
			objSocket.Send(arrBytes);
			if (BitConverter.ToInt32(ReadExactly(objSocket, 4), 0) != ID_ACK)
			{
				throw new IOException("No ACK.");
			}
		}

		private static void SendTag(Socket objSocket, int nTag)
		{
			Send(objSocket, BitConverter.GetBytes(nTag));
		}

		private static void SendString(Socket objSocket, string strValue)
		{
			Send(objSocket, Encoding.Unicode.GetBytes(strValue));
		}
	}
}
