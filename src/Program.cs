/*
 * Sets up the application's three local databases through SQLDatabaseHandler (settings, live feed
 * and script names), then starts the Windows Forms message loop on FormMainUI. It also keeps
 * per-user string settings in the current user's registry. ReadValue falls back to the caller's
 * default when the key or value is missing. WriteValue creates the key path on first use.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TallaNo.WindowsDesktop
{
    static class Program
    {
        /// <summary>
        /// The per-user settings live in the current user's registry under this key, one subkey a
        /// section and key, for example Software\TallaNo\WindowsDesktop\AppServer\AppServer.
        /// </summary>
        private const string m_strRegistryKey = "Software\\TallaNo\\WindowsDesktop\\";

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the clipboard and common dialogs, so
        /// Main must keep this attribute.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The three Prepare calls run before any form is created.
            SQLDatabaseHandler objSQLDatabaseHandler = new SQLDatabaseHandler();
            objSQLDatabaseHandler.PrepareSqlDbSettings();
            objSQLDatabaseHandler.PrepareSqlDbLiveFeed();
            objSQLDatabaseHandler.PrepareSqlDbScriptNames();

            // Both calls must come before the first window is made;
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMainUI());
        }

        public static string ReadValue(string strSection, string strKey, string strValueName, string strDefault)
        {
            // OpenSubKey opens the key read-only and returns null when the path does not exist,
            // which is why the next check is needed.
            using (RegistryKey objKey = Registry.CurrentUser.OpenSubKey(m_strRegistryKey + strSection + "\\" + strKey))
            {
                if (objKey == null)
                {
                    return strDefault;
                }
                // GetValue returns the default when the value name is absent, and ToString turns
                // non-string registry kinds into text.
                return objKey.GetValue(strValueName, strDefault).ToString();
            }
        }

        public static void WriteValue(string strSection, string strKey, string strValueName, string strValue)
        {
            // CreateSubKey opens the key writable, creating every missing level, so a first save
            // on a fresh account does not fail.
            using (RegistryKey objKey = Registry.CurrentUser.CreateSubKey(m_strRegistryKey + strSection + "\\" + strKey))
            {
                objKey.SetValue(strValueName, strValue);
            }
        }
    }
}
