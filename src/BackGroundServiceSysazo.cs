using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SQLite;

namespace TallaNo.WindowsDesktop
{
	/// <summary>
	/// Fetches every stored profile's live feed and script names from the app server every few
	/// seconds, on one background thread for the whole process.
	///
	/// The exchange over CSocketHandler: the client sends a request tag, then its strings; the
	/// server answers with ID_OK or ID_REFUSED.
	/// ID_FEED: application id, user name, password, UID. On ID_OK the server sends a count tag
	/// and that many feed items, each "software\tcomponent\tdescription\tdate time\talert name",
	/// then a count tag and that many script names, each "&lt;SC&gt;name&lt;/SC&gt;".
	/// ID_EXECUTE_SCRIPT: application id, user name, password, script name. The answer tag is
	/// followed by one string, the script's output or the error.
	/// </summary>
	public class BackGroundServiceSysazo
	{
		public const int ID_REFUSED = 0;
		public const int ID_OK = 1;
		public const int ID_FEED = 10;
		public const int ID_EXECUTE_SCRIPT = 11;
		private const int m_nPollInterval = 5000;
		private static Thread m_objThread = null;

		public BackGroundServiceSysazo()
		{
		}

		public void Start()
		{
			lock (typeof(BackGroundServiceSysazo))
			{
				if (m_objThread != null)
				{
					return;
				}
				m_objThread = new Thread(PollServer);
				m_objThread.IsBackground = true;
				m_objThread.Start();
			}
		}

		private void PollServer()
		{
			while (true)
			{
				GetFeedForAllProfiles();
				Thread.Sleep(m_nPollInterval);
			}
		}

		public void GetFeedForAllProfiles()
		{
			SQLDatabaseHandler objSqlHandler = new SQLDatabaseHandler();
			SQLiteConnection conn = objSqlHandler.GetConnection("SysazoDbSettings.db3");
			if (conn == null)
			{
				return;
			}
			List<TABLEColumsSettings> lstProfiles = new List<TABLEColumsSettings>();
			try
			{
				lstProfiles = conn.Table<TABLEColumsSettings>().ToList();
			}
			catch (System.Exception)
			{
			}
			conn.Close();
			foreach (TABLEColumsSettings objProfile in lstProfiles)
			{
				GetFeedForProfile(objProfile);
			}
		}

		/// <summary>
		/// Connects, sends the request tag and its strings, and reads the answer tag. Returns true
		/// when the server answers ID_OK; the socket stays open for the rest of the answer.
		/// </summary>
		internal static bool SendRequest(CSocketHandler objSocketHandler, int nRequest, params string[] arrValues)
		{
			if (objSocketHandler.ConnectSocket() == null)
			{
				return false;
			}
			if (!objSocketHandler.SendTag(nRequest))
			{
				return false;
			}
			foreach (string strValue in arrValues)
			{
				if (!objSocketHandler.SendStringToServer(strValue))
				{
					return false;
				}
			}
			return objSocketHandler.ReadTag() == ID_OK;
		}

		private void GetFeedForProfile(TABLEColumsSettings objProfile)
		{
			CSocketHandler objSocketHandler = new CSocketHandler();
			try
			{
				if (!SendRequest(objSocketHandler, ID_FEED, objProfile._strAppId, objProfile._strUserName, objProfile._strPassword, objProfile._strUID))
				{
					return;
				}
				SQLDatabaseHandler objSqlHandler = new SQLDatabaseHandler();
				string strValue = "";
				int nCount = objSocketHandler.ReadTag();
				for (int i = 0; i < nCount; i++)
				{
					if (!objSocketHandler.GetStringFromServer(ref strValue))
					{
						return;
					}
					string[] arrFields = strValue.Split('\t');
					if (arrFields.Length == 5)
					{
						objSqlHandler.AddRecordLiveFeed(arrFields[0], arrFields[1], arrFields[2], 0, arrFields[3], arrFields[4]);
					}
				}
				objSqlHandler.RemoveLastRecords();

				List<string> lstScriptNames = new List<string>();
				nCount = objSocketHandler.ReadTag();
				for (int i = 0; i < nCount; i++)
				{
					if (!objSocketHandler.GetStringFromServer(ref strValue))
					{
						return;
					}
					lstScriptNames.Add(strValue);
					objSqlHandler.AddRecordScriptName(strValue.Replace("<SC>", "").Replace("</SC>", ""), objProfile._strAppId);
				}
				objSqlHandler.RemoveScriptsNamesOtherThanList(lstScriptNames, objProfile._strAppId);
			}
			catch (System.Exception)
			{
			}
			finally
			{
				objSocketHandler.CloseSocket();
			}
		}
	}
}
