/*
 * Stores login profiles and script names in one SQLite file and live feed entries in another, both
 * in the user's Documents folder. Each public method opens its own connection, does one insert,
 * query or delete, and closes the connection in a finally block, so no connection outlives a call.
 * The Prepare methods create the tables and must run first, because GetConnection opens without
 * the Create flag and returns null on any failure to open. Most errors are swallowed and show up
 * only as a false result, or not at all.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.IO;

namespace TallaNo.WindowsDesktop
{
	public class SQLDatabaseHandler
	{
		public SQLDatabaseHandler()
		{
		}

		/// <summary>
		/// Inserts one profile row with no duplicate check; returns false if the file cannot be
		/// opened or the insert throws.
		/// </summary>
		public bool AddRecordSetting(string _strAppId, string _strUserName, string _strPassword, Int32 _nImage, string _strUID)
		{
			SQLiteConnection conn = GetConnection("SysazoDbSettings.db3");
			if (conn != null)
			{
				try
				{
					TABLEColumsSettings objSetting = new TABLEColumsSettings();
					objSetting._nImage = _nImage;
					objSetting._strAppId = _strAppId;
					objSetting._strUserName = _strUserName;
					objSetting._strPassword = _strPassword;
					objSetting._strUID = _strUID;
					conn.Insert(objSetting);
				}
				catch (System.Exception)
				{
					return false;
				}
				finally
				{
					conn.Close();
				}
			}
			else
			{
				return false;
			}
			return true;
		}
		public void RemoveLastRecords()
		{
			// Fallback limit, kept when the setting cannot be read or is not a whole number.
			int nMaxRecord = 100;
			try
			{
				string strMaxRecord = Program.ReadValue("MaxCountFeed", "MaxCountFeed", "MaxCountFeed", "100");

				nMaxRecord = System.Convert.ToInt32(strMaxRecord);
			}
			catch(System.Exception)
			{
			}

			SQLiteConnection conn = GetConnection("SysazoDbLiveFeed.db3");
			if (conn != null)
			{
				try
				{
					// LIMIT -1 with OFFSET selects every row past the newest nMaxRecord by Id;
					// with 100 kept and 130 stored, the 30 lowest Ids are deleted.
					string strQuery = "DELETE FROM "+"TABLEColumsLiveFeeds"+" WHERE Id IN (SELECT Id FROM "+ "TABLEColumsLiveFeeds"+" ORDER BY Id DESC LIMIT -1 OFFSET "+nMaxRecord.ToString()+")";
					conn.Execute(strQuery);
				}
				catch(System.Exception )
				{
				}
				finally
				{
					conn.Close();
				}
			}
		}
		/// <summary>
		/// Inserts a feed entry unless a matching one exists, and returns true in both cases.
		/// </summary>
		public bool AddRecordLiveFeed(string _strSoftwareName, string _strComponentName, string _strDescription, Int32 _nImage, string strDateTime, string strAlertName)
		{
			SQLiteConnection conn = GetConnection("SysazoDbLiveFeed.db3");
			if (conn != null)
			{
				try
				{
					TABLEColumsLiveFeeds lf = new TABLEColumsLiveFeeds();
					lf._nImage = _nImage;
					lf._strSoftwareName = _strSoftwareName;
					lf._strComponentName = _strComponentName;
					lf._strDIscription = _strDescription;
					lf._strDateTime = strDateTime;
					lf._strAlertName = strAlertName;
					// Rows are first narrowed by description in SQL, and component, date-time and
					// alert name are then compared in memory. Software name and image are not
					// compared, so entries that differ only in those fields count as duplicates.
					var query = (conn.Table<TABLEColumsLiveFeeds>().Where(v => v._strDIscription.Equals(lf._strDIscription)));
					bool bFound = false;
					foreach(var dbTableLiveFeed in query)
					{
						if (dbTableLiveFeed._strComponentName == lf._strComponentName &&
							dbTableLiveFeed._strDateTime == lf._strDateTime &&
							dbTableLiveFeed._strAlertName == lf._strAlertName)
							bFound = true;
					}
					if (bFound == true)
					{
						// Returning inside the try still runs the finally block, so the connection
						// is closed.
						return true;
					}
					conn.Insert(lf);
				}
				catch (System.Exception)
				{
					return false;
				}
				finally
				{
					conn.Close();
				}
			}
			else
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Creates the live feed table, and the file if it is missing; any failure is swallowed and
		/// gives false.
		/// </summary>
		public bool PrepareSqlDbLiveFeed()
		{
			try
			{
				SQLiteConnection conn = GetConnectionWithoutMutex("SysazoDbLiveFeed.db3");
				if(conn!=null)
				{
					conn.CreateTable<TABLEColumsLiveFeeds>();
					conn.Close();
					return true;
				}
			}
			catch(System.Exception  )
			{
			}
			return false;
		}
		public bool PrepareSqlDbScriptNames()
		{
			try
			{
				SQLiteConnection conn = GetConnectionWithoutMutex("SysazoDbSettings.db3");
				if(conn!=null)
				{
					conn.CreateTable<TABLEColumsScriptNames>();
					conn.Close();
					return true;
				}
			}
			catch(System.Exception  )
			{
			}
			return false;
		}
		public bool AddRecordScriptName(string strScriptName,string strAppId)
		{
			SQLiteConnection conn = GetConnection("SysazoDbSettings.db3");
			if (conn != null)
			{
				try
				{
					TABLEColumsScriptNames objScriptName = new TABLEColumsScriptNames();
					objScriptName._strScriptName = strScriptName;
                    objScriptName._strAppId = strAppId;
					// A script name counts as present only when both its name and its app id match
					// an existing row.
					var query = (conn.Table<TABLEColumsScriptNames>().Where(v => v._strScriptName.Equals(objScriptName._strScriptName)));
					bool bFound = false;
					foreach (var dbTableScriptName in query)
					{
						if (dbTableScriptName._strAppId == objScriptName._strAppId)
							bFound = true;
					}
					if (bFound == true)
					{
						return true;
					}
					conn.Insert(objScriptName);
				}
				catch (System.Exception)
				{
					return false;
				}
				finally
				{
					conn.Close();
				}
			}
			else
			{
				return false;
			}
			return true;
		}
        /// <summary>
        /// Deletes every script name row of one app id; errors are ignored.
        /// </summary>
        public void RemoveScriptsNamesFromAppID(string strAppId)
        {
            try
            {
                SQLiteConnection conn = GetConnection("SysazoDbSettings.db3");
                if (conn != null)
                {
                    // The app id is bound as a parameter instead of being pasted into the query
                    // text.
                    string strQuery = "DELETE FROM TABLEColumsScriptNames WHERE _strAppId = ?";
                    try
                    {
                        conn.Execute(strQuery, strAppId);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch(System.Exception    )
            {
            }

        }
        /// <summary>
        /// Deletes the app id's script names that are not in the given list.
        /// </summary>
        public void RemoveScriptsNamesOtherThanList(List<string> lstScriptNames, string strAppId)
        {
            string strQuery = "";
            foreach (string strScriptName in lstScriptNames)
            {
                // Each name loses its <SC> and </SC> tags and has its single quotes doubled to
                // form an SQL string literal: ["<SC>a</SC>", "b's"] gives " and _strScriptName not
                // in ('a','b''s')".
                string strTempScriptName = strScriptName.Replace("<SC>", "");
                strTempScriptName = strTempScriptName.Replace("</SC>", "");
                strTempScriptName = strTempScriptName.Replace("'", "''");
                strQuery = strQuery + ",'" + strTempScriptName + "'";
            }
            // Removes the comma placed before the first name.
            strQuery = strQuery.TrimStart(new char[] { ',' });
            strQuery = " and _strScriptName not in (" + strQuery + ")";
            try
            {
                SQLiteConnection conn = GetConnection("SysazoDbSettings.db3");
                if (conn != null)
                {
                    string strQuery1 = "DELETE FROM TABLEColumsScriptNames WHERE _strAppId = ? "+strQuery;
                    try
                    {
                        conn.Execute(strQuery1, strAppId);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (System.Exception)
            {
            }

        }
		public bool PrepareSqlDbSettings()
		{
			// Unlike the other Prepare methods, this one has no try block, so exceptions reach the
			// caller.
			SQLiteConnection conn = GetConnectionWithoutMutex("SysazoDbSettings.db3");
			if(conn!=null)
			{
				conn.CreateTable<TABLEColumsSettings>();
				conn.Close();
				return true;
			}
			return false;
		}
		/// <summary>
		/// Opens an existing file read-write with full mutex serialization; a missing file or any
		/// other exception gives null.
		/// </summary>
		public SQLiteConnection GetConnection(string sqliteFilename)
		{
			try
			{
				string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal); // Documents folder
				string path = documentsPath + "\\" + sqliteFilename;

				// Create the connection
				SQLiteConnection conn = new SQLiteConnection(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex,false);

				// Return the database connection
				return conn;
			}
			catch (Exception)
			{
			}
			return null;
		}
		/// <summary>
		/// Used by the Prepare methods: creates the file when it does not exist yet, and otherwise
		/// opens it with the library's default flags. Any failure gives null.
		/// </summary>
		public SQLiteConnection GetConnectionWithoutMutex(string sqliteFilename)
		{
			try
			{
				string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal); // Documents folder
				string path = documentsPath + "\\" + sqliteFilename;

				try
				{
					// if DB does not exist yet, create it
					bool bFile = System.IO.File.Exists(path);
					SQLiteConnection conn;
					if (!bFile)
					{
						conn = new SQLiteConnection(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);
					}
					else
					{
						conn = new SQLiteConnection(path,  false);
					}

					return conn;
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
			return null;
		}
	}
}
