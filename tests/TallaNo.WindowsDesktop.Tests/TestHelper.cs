using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SQLite;
using TallaNo.AppServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TallaNo.WindowsDesktop.Tests
{
    static class TestHelper
    {
        /// <summary>
        /// Created on the first StartStandIn call and never stopped or replaced here, so every
        /// later test talks to the same server.
        /// </summary>
        private static AppServer m_objAppServer;
        public static string m_strStandInFolder;

        /// <summary>
        /// Prepares the three databases as Program.Main does and empties them.
        /// </summary>
        public static void ResetDatabases()
        {
            SQLDatabaseHandler objSqlHandler = new SQLDatabaseHandler();
            objSqlHandler.PrepareSqlDbSettings();
            objSqlHandler.PrepareSqlDbLiveFeed();
            objSqlHandler.PrepareSqlDbScriptNames();
            // Settings rows and script-name rows both live in the settings database file; only
            // live-feed rows are in the other file.
            SQLiteConnection conn = objSqlHandler.GetConnection("SysazoDbSettings.db3");
            conn.DeleteAll<TABLEColumsSettings>();
            conn.DeleteAll<TABLEColumsScriptNames>();
            conn.Close();
            conn = objSqlHandler.GetConnection("SysazoDbLiveFeed.db3");
            conn.DeleteAll<TABLEColumsLiveFeeds>();
            conn.Close();
        }

        public static void SetSettings(string strAppServer, string strDateTimeFormat, string strMaxCountFeed)
        {
            Program.WriteValue("AppServer", "AppServer", "AppServer", strAppServer);
            Program.WriteValue("DateTimeFormat", "DateTimeFormat", "DateTimeFormat", strDateTimeFormat);
            Program.WriteValue("MaxCountFeed", "MaxCountFeed", "MaxCountFeed", strMaxCountFeed);
        }

        public static List<T> ReadTable<T>(string strDatabase) where T : new()
        {
            SQLiteConnection conn = new SQLDatabaseHandler().GetConnection(strDatabase);
            List<T> lstRows = conn.Table<T>().ToList();
            conn.Close();
            return lstRows;
        }

        /// <summary>
        /// Starts the app server stand-in once, on a fresh data folder, and writes for each test
        /// its one account, its feed and its scripts, each script "name", its body. Each test
        /// takes an application id of its own, so that a round of the background service that
        /// began in an earlier test finds no account of it.
        /// </summary>
        public static void StartStandIn(string strAppId, string strFeed, params string[] arrScripts)
        {
            // Only the first call creates the folder and starts the server; later calls just
            // overwrite the files the server reads.
            if (m_objAppServer == null)
            {
                m_strStandInFolder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString());
                m_objAppServer = new AppServer(m_strStandInFolder);
                Directory.CreateDirectory(m_strStandInFolder);
                m_objAppServer.Start();
            }
            // The whole accounts file is replaced by one tab-separated line for this id, so
            // accounts written by earlier tests are gone.
            File.WriteAllText(Path.Combine(m_strStandInFolder, "accounts.txt"), strAppId + "\talice\tsecret\n");
            File.WriteAllText(Path.Combine(m_strStandInFolder, "feed.txt"), strFeed);
            Directory.CreateDirectory(Path.Combine(m_strStandInFolder, "scripts", strAppId));
            // The scripts are read as name/body pairs. For ("a", "x", "b"), only a.sh containing x
            // is written, and the trailing unpaired "b" is ignored.
            for (int i = 0; i + 1 < arrScripts.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(m_strStandInFolder, "scripts", strAppId, arrScripts[i] + ".sh"), arrScripts[i + 1]);
            }
        }

        public static T Get<T>(object obj, string strName)
        {
            // Looks up only instance fields on the runtime type. A wrong name makes GetField
            // return null, and the call then fails with a NullReferenceException.
            return (T)obj.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
        }

        public static object Call(object obj, string strName, params object[] arrArgs)
        {
            // Static methods are found too, and Invoke ignores obj for them.
            return obj.GetType().GetMethod(strName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(obj, arrArgs);
        }

        public static void Click(object obj, string strHandler)
        {
            // Supplies a null sender and EventArgs.Empty, matching the usual (object, EventArgs)
            // event-handler signature.
            Call(obj, strHandler, null, EventArgs.Empty);
        }

        public static bool PumpUntil(Func<bool> objCondition, int nSeconds)
        {
            // The condition is checked before any waiting, so one already true returns true at
            // once without pumping; false is returned only after the deadline passes.
            DateTime dtEnd = DateTime.Now.AddSeconds(nSeconds);
            while (!objCondition())
            {
                if (DateTime.Now > dtEnd)
                {
                    return false;
                }
                // DoEvents runs queued window messages and WinForms timer ticks on this thread
                // between checks, in steps of about 50 ms.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Runs the action while a timer on this thread notes the text of every toast and message
        /// box that opens. Message boxes are answered with OK; toasts are left to close themselves.
        /// </summary>
        public static List<string> WatchDialogs(Action objAction)
        {
            List<string> lstTexts = new List<string>();
            System.Windows.Forms.Timer objTimer = new System.Windows.Forms.Timer();
            objTimer.Interval = 100;
            objTimer.Tick += delegate
            {
                // OpenForms is copied first because clicking OK can close a form and change the
                // collection during the loop.
                foreach (Form objForm in Application.OpenForms.OfType<Form>().ToList())
                {
                    // A toast's text is recorded once per distinct message. A visible message
                    // box's text is recorded each time it is seen, and the box is then dismissed
                    // through its OK handler.
                    if (objForm is FormPopupToast && !lstTexts.Contains(((FormPopupToast)objForm).m_strMessage))
                    {
                        lstTexts.Add(((FormPopupToast)objForm).m_strMessage);
                    }
                    if (objForm is CustomMessageBox && objForm.Visible)
                    {
                        lstTexts.Add(Get<Label>(objForm, "labelText").Text);
                        Click(objForm, "buttonOK_Click");
                    }
                }
            };
            objTimer.Start();
            // Ticks fire only while the action pumps messages, for example through PumpUntil. The
            // finally block stops and disposes the timer even if the action throws.
            try
            {
                objAction();
            }
            finally
            {
                objTimer.Stop();
                objTimer.Dispose();
            }
            return lstTexts;
        }
    }
}
