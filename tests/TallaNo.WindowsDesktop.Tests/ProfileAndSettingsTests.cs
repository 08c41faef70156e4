/*
 * Covers the profile page, its error messages and the settings page. Profiles are added and
 * deleted through the form's own click handlers, then checked in the list view and in the settings
 * database read through TestHelper.ReadTable. Settings saved by FormSettings are checked in the
 * registry through Program.ReadValue, in a second FormSettings and in the fields the live feed and
 * CSocketHandler read at construction.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SQLite;
using Xunit;

namespace TallaNo.WindowsDesktop.Tests
{
    public class ProfileAndSettingsTests
    {
        [Fact]
        public void AddedProfileIsListedAndDeletedWithItsScriptNames()
        {
            TestHelper.ResetDatabases();
            TestHelper.SetSettings("127.0.0.2", "Default", "100");
            FormManageProfileList objPage = new FormManageProfileList();
            objPage.Show();
            TestHelper.Get<TextBox>(objPage, "textBoxAppId").Text = "App1";
            TestHelper.Get<TextBox>(objPage, "textBoxUserName").Text = "alice";
            TestHelper.Get<TextBox>(objPage, "textBoxPassword").Text = "secret";
            TestHelper.Click(objPage, "buttonAdd_Click");
            TestHelper.Get<TextBox>(objPage, "textBoxAppId").Text = "App2";
            TestHelper.Get<TextBox>(objPage, "textBoxUserName").Text = "bob";
            TestHelper.Get<TextBox>(objPage, "textBoxPassword").Text = "secret";
            TestHelper.Click(objPage, "buttonAdd_Click");

            ListView listView1 = TestHelper.Get<ListView>(objPage, "listView1");
            // Profiles are listed in the order they were added, with the user name in the second
            // column.
            Assert.Equal(new[] { "App1", "App2" }, listView1.Items.Cast<ListViewItem>().Select(objItem => objItem.Text));
            Assert.Equal("alice", listView1.Items[0].SubItems[1].Text);
            var lstProfiles = TestHelper.ReadTable<TABLEColumsSettings>("SysazoDbSettings.db3");
            // The password is stored as typed.
            Assert.Equal("secret", lstProfiles[0]._strPassword);
            // Each profile gets its own UID, and Guid.Parse throws unless that UID is a valid
            // GUID.
            Assert.NotEqual(lstProfiles[0]._strUID, lstProfiles[1]._strUID);
            Guid.Parse(lstProfiles[0]._strUID);
            // The script profile picker lists the same stored profiles.
            SelectScriptProfile objSelect = new SelectScriptProfile(true, new ExecuteScript());
            Assert.Equal(2, TestHelper.Get<ListView>(objSelect, "listView1").Items.Count);

            // Both profiles get a script name, so the delete below must remove only the names that
            // belong to the deleted app id.
            new SQLDatabaseHandler().AddRecordScriptName("Hello", "App1");
            new SQLDatabaseHandler().AddRecordScriptName("Hello", "App2");
            listView1.Items[0].Selected = true;
            TestHelper.Click(objPage, "buttonDelete_Click");
            Assert.Equal("App2", listView1.Items.Cast<ListViewItem>().Single().Text);
            Assert.Equal("App2", TestHelper.ReadTable<TABLEColumsSettings>("SysazoDbSettings.db3").Single()._strAppId);
            Assert.Equal("App2", TestHelper.ReadTable<TABLEColumsScriptNames>("SysazoDbSettings.db3").Single()._strAppId);
            objPage.Dispose();
        }

        [Fact]
        public void EmptyFieldNoSelectionOrFailedSaveIsRefusedWithAMessage()
        {
            TestHelper.ResetDatabases();
            FormManageProfileList objPage = new FormManageProfileList();
            // The password is left empty, so Add is refused; Delete with nothing selected is
            // refused as well, and both messages arrive in that order.
            TestHelper.Get<TextBox>(objPage, "textBoxAppId").Text = "App1";
            TestHelper.Get<TextBox>(objPage, "textBoxUserName").Text = "alice";
            var lstMessages = TestHelper.WatchDialogs(delegate
            {
                TestHelper.Click(objPage, "buttonAdd_Click");
                TestHelper.Click(objPage, "buttonDelete_Click");
            });
            Assert.Equal(new[] { "Please enter Application ID, User Id and Password.", "Please select profile from list." }, lstMessages);

            TestHelper.Get<TextBox>(objPage, "textBoxPassword").Text = "secret";
            // An exclusive transaction on the settings database makes the next save fail.
            SQLiteConnection objLock = new SQLDatabaseHandler().GetConnection("SysazoDbSettings.db3");
            objLock.Execute("BEGIN EXCLUSIVE");
            lstMessages = TestHelper.WatchDialogs(() => TestHelper.Click(objPage, "buttonAdd_Click"));
            // The lock is rolled back and closed so later reads and tests can open the database
            // again.
            objLock.Execute("ROLLBACK");
            objLock.Close();
            Assert.Equal("Failed to save profile.", lstMessages.Single());
            // After a failed save the typed fields stay filled and nothing reaches the table.
            Assert.Equal("App1", TestHelper.Get<TextBox>(objPage, "textBoxAppId").Text);
            Assert.Empty(TestHelper.ReadTable<TABLEColumsSettings>("SysazoDbSettings.db3"));
        }

        [Fact]
        public void SavedSettingsAreReadBackByTheLiveFeed()
        {
            TestHelper.ResetDatabases();
            TestHelper.SetSettings("", "Default", "100");
            new SQLDatabaseHandler().AddRecordSetting("App1", "alice", "secret", 0, Guid.NewGuid().ToString());
            FormSettings objSettings = new FormSettings();
            TestHelper.Get<TextBox>(objSettings, "textBoxAppServer").Text = "127.0.0.1";
            TestHelper.Get<ComboBox>(objSettings, "comboBoxDateTimeFormat").SelectedItem = "[DD]-[MM]-[YYYY]";
            TestHelper.Get<NumericUpDown>(objSettings, "numericUpDownMaxCountFeed").Value = 25;
            TestHelper.Click(objSettings, "buttonSave_Click");

            // The server address is stored with the same name for section, key and value.
            Assert.Equal("127.0.0.1", Program.ReadValue("AppServer", "AppServer", "AppServer", ""));
            // A second settings form must load the saved choices back from storage.
            FormSettings objAgain = new FormSettings();
            Assert.Equal("[DD]-[MM]-[YYYY]", TestHelper.Get<ComboBox>(objAgain, "comboBoxDateTimeFormat").SelectedItem);
            Assert.Equal(25, TestHelper.Get<NumericUpDown>(objAgain, "numericUpDownMaxCountFeed").Value);

            FormLivefeed objLivefeed = null;
            // With a server set and a profile stored, the live feed opens without any warning.
            var lstToasts = TestHelper.WatchDialogs(delegate { objLivefeed = new FormLivefeed(); });
            Assert.Empty(lstToasts);
            Assert.Equal("[DD]-[MM]-[YYYY]", TestHelper.Get<string>(objLivefeed, "m_strDateTimeFormat"));
            Assert.Equal(25, TestHelper.Get<int>(objLivefeed, "m_nMaxCount"));
            // The socket handler takes the saved address when it is constructed.
            Assert.Equal("127.0.0.1", new CSocketHandler().m_strServer);
            objLivefeed.Dispose();
        }

        [Fact]
        public void UnsetValueReadsAsTheDefault()
        {
            // A section that was never written has no key, so the caller's default is returned.
            Assert.Equal("100", Program.ReadValue("NoSuchSection", "NoSuchKey", "NoSuchValue", "100"));
        }
    }
}
