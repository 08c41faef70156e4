/*
 * Drives the script window end to end. A shared helper stores a profile and one script name,
 * starts the local server through TestHelper.StartStandIn and picks the profile in
 * SelectScriptProfile. The tests then click Execute and read the dialog text that
 * TestHelper.WatchDialogs captures. They cover a run that succeeds, a missing selection, a refused
 * log-in and a server that cannot be reached.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TallaNo.WindowsDesktop.Tests
{
    public class ExecuteScriptTests
    {
        /// <summary>
        /// Only the stored password differs between the two tests, so whether the server accepts
        /// the log-in turns on this argument alone.
        /// </summary>
        private static ExecuteScript OpenWithProfile(string strPassword)
        {
            TestHelper.ResetDatabases();
            TestHelper.SetSettings("127.0.0.1", "Default", "100");
            TestHelper.StartStandIn("App3", "", "Hello", "echo Hello from the script\n");
            new SQLDatabaseHandler().AddRecordSetting("App3", "alice", strPassword, 0, Guid.NewGuid().ToString());
            new SQLDatabaseHandler().AddRecordScriptName("Hello", "App3");
            ExecuteScript objExecuteScript = new ExecuteScript();
            objExecuteScript.Show();
            SelectScriptProfile objSelect = new SelectScriptProfile(true, objExecuteScript);
            objSelect.Show();
            TestHelper.Get<ListView>(objSelect, "listView1").Items[0].Selected = true;
            // Clicking Select must close and dispose the picker and hand the chosen profile to the
            // ExecuteScript passed to its constructor.
            TestHelper.Click(objSelect, "buttonSelect_Click");
            Assert.True(objSelect.IsDisposed);
            return objExecuteScript;
        }

        [Fact]
        public void ExecuteShowsTheOutputOfThePickedScript()
        {
            ExecuteScript objExecuteScript = OpenWithProfile("secret");
            ListBox listBoxScripts = TestHelper.Get<ListBox>(objExecuteScript, "listBoxScripts");
            Assert.Equal(new[] { "Hello" }, listBoxScripts.Items.Cast<string>());
            listBoxScripts.SelectedIndex = 0;
            var lstMessages = TestHelper.WatchDialogs(() => TestHelper.Click(objExecuteScript, "buttonExecute_Click"));
            // Trim drops the newline that echo adds to the script's output.
            Assert.Equal("Hello from the script", lstMessages.Single().Trim());
            objExecuteScript.Dispose();
        }

        [Fact]
        public void ExecuteIsRefusedWithAMessage()
        {
            // A fresh window with no profile or script selected is refused before anything is
            // sent.
            var lstMessages = TestHelper.WatchDialogs(() => TestHelper.Click(new ExecuteScript(), "buttonExecute_Click"));
            Assert.Equal("Please select profile and script.", lstMessages.Single());

            ExecuteScript objExecuteScript = OpenWithProfile("wrong");
            TestHelper.Get<ListBox>(objExecuteScript, "listBoxScripts").SelectedIndex = 0;
            lstMessages = TestHelper.WatchDialogs(() => TestHelper.Click(objExecuteScript, "buttonExecute_Click"));
            Assert.Equal("Log-in refused.", lstMessages.Single());

            // The address changes after the window is open, so this shows that each Execute reads
            // the current setting rather than one cached at start.
            TestHelper.SetSettings("127.0.0.2", "Default", "100");
            lstMessages = TestHelper.WatchDialogs(() => TestHelper.Click(objExecuteScript, "buttonExecute_Click"));
            Assert.StartsWith("Failed to connect server.", lstMessages.Single());
            // The failure message must stay readable for the user and must not carry exception
            // text.
            Assert.DoesNotContain("Exception", lstMessages.Single());
            // SendTag reports an unreachable server by returning false.
            Assert.False(new CSocketHandler().SendTag(BackGroundServiceSysazo.ID_EXECUTE_SCRIPT));
            objExecuteScript.Dispose();
        }
    }
}
