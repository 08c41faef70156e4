/*
 * Checks the live feed page and the background service against a local server whose data folder,
 * TestHelper.m_strStandInFolder, has the layout the AppServer reads. Items are written as feed.txt
 * lines by Item and are fetched either by an open FormLivefeed or by a direct
 * GetFeedForAllProfiles call. Tests that need no server point the settings at an address nothing
 * listens on and store rows straight in the live-feed database. Private members are reached
 * through TestHelper.Get, Call and Click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TallaNo.WindowsDesktop.Tests
{
    public class LiveFeedTests
    {
        /// <summary>
        /// Builds one feed.txt line in the server's tab-separated order. The software name is
        /// fixed, the component is wrapped in bullet characters the way stored rows hold it, and a
        /// trailing newline lets several lines be concatenated.
        /// </summary>
        private static string Item(string strAppId, string strComponent, string strDescription, string strDateTime, string strAlertName)
        {
            return strAppId + "\tFile Server\t•" + strComponent + "•\t" + strDescription + "\t" + strDateTime + "\t" + strAlertName + "\n";
        }

        [Fact]
        public void PageShowsTheServersItemsAndThoseAddedWhileItIsOpen()
        {
            TestHelper.ResetDatabases();
            // The cap of 3 makes it easy to watch the oldest rows drop out once more items arrive.
            TestHelper.SetSettings("127.0.0.1", "[DD]-[MM]-[YYYY]", "3");
            // Of these three items only the first and third are expected to be listed; the middle
            // one has a date with no time part.
            TestHelper.StartStandIn("App1",
                Item("App1", "Finance", "Report.xlsx read: by alice", "2026-12-18 09:15:00", "") +
                Item("App1", "Finance", "Notes.txt read: by dave", "2026-12-18", "") +
                Item("App1", "Users", "User carol deleted by admin", "2026-12-18 09:30:00", "Alert Name: Users"),
                "Hello", "echo hi\n");
            new SQLDatabaseHandler().AddRecordSetting("App1", "alice", "secret", 0, Guid.NewGuid().ToString());
            FormLivefeed objLivefeed = new FormLivefeed();
            objLivefeed.Show();
            try
            {
                // The feed arrives in the background, so the test keeps polling until the rows
                // appear instead of asserting at once.
                Assert.True(TestHelper.PumpUntil(() => objLivefeed.ListItems.Count == 2, 30));
                Assert.Equal(new[] { "FileRead.png", "Delete01.png" }, objLivefeed.ListItems.Select(objItem => objItem.strImageSource));
                // The stored date is shown in the chosen day-month-year layout with slashes.
                Assert.Equal("18/12/2026 09:15:00", objLivefeed.ListItems[0].strDateTime);
                // The script names sent in the same reply are stored in the settings database
                // under the app id.
                Assert.Equal("Hello", TestHelper.ReadTable<TABLEColumsScriptNames>("SysazoDbSettings.db3").Single(objRow => objRow._strAppId == "App1")._strScriptName);

                // The server rereads feed.txt on every request and sends each item once per client
                // UID, so only the two lines added here come back.
                File.AppendAllText(Path.Combine(TestHelper.m_strStandInFolder, "feed.txt"),
                    Item("App1", "Finance", "Budget.docx created: by bob", "2026-12-18 09:40:00", "") +
                    Item("App1", "Finance", "Plan.docx renamed: by bob", "2026-12-18 09:50:00", ""));
                Assert.True(TestHelper.PumpUntil(() => objLivefeed.ListItems.Last().strImageSource == "Renamed01.png", 30));
                // Worked example: the list held FileRead and Delete01, and two more arrive, which
                // makes four; the cap of 3 drops the oldest, leaving Delete01, Create and
                // Renamed01.
                Assert.Equal(new[] { "Delete01.png", "Create.png", "Renamed01.png" }, objLivefeed.ListItems.Select(objItem => objItem.strImageSource));
                Assert.Equal(3, TestHelper.Get<TableLayoutPanel>(objLivefeed, "tableLayoutPanel1").Controls.Count);
                // Each row counts as 111 plus 6 pixels, so three rows give 351.
                Assert.Equal(3 * (111 + 6), TestHelper.Get<int>(objLivefeed, "m_nTableLayoutPanelHeight"));
                // The cap applies to the stored feed as well as to the rows on screen.
                Assert.Equal(3, TestHelper.ReadTable<TABLEColumsLiveFeeds>("SysazoDbLiveFeed.db3").Count);
            }
            finally
            {
                objLivefeed.Close();
            }
        }

        [Fact]
        public void ServiceStoresNothingOnARefusedLogInAndDropsScriptsNoLongerListed()
        {
            TestHelper.ResetDatabases();
            TestHelper.SetSettings("127.0.0.1", "Default", "100");
            TestHelper.StartStandIn("App2", Item("App2", "Finance", "Report.xlsx read: by alice", "2026-12-18 09:15:00", ""),
                "Hello", "echo hi\n", "Old", "echo old\n");
            // With a wrong password the server refuses the log-in, and the asserts below require
            // that neither feed rows nor script names are stored.
            new SQLDatabaseHandler().AddRecordSetting("App2", "alice", "wrong", 0, Guid.NewGuid().ToString());
            new BackGroundServiceSysazo().GetFeedForAllProfiles();
            Assert.Empty(TestHelper.ReadTable<TABLEColumsLiveFeeds>("SysazoDbLiveFeed.db3"));
            Assert.Empty(TestHelper.ReadTable<TABLEColumsScriptNames>("SysazoDbSettings.db3"));

            TestHelper.ResetDatabases();
            // A fresh GUID is a new client UID to the server, so items already sent in the first
            // run are sent again.
            new SQLDatabaseHandler().AddRecordSetting("App2", "alice", "secret", 0, Guid.NewGuid().ToString());
            new BackGroundServiceSysazo().GetFeedForAllProfiles();
            Assert.Equal(new[] { "Hello", "Old" }, TestHelper.ReadTable<TABLEColumsScriptNames>("SysazoDbSettings.db3").Select(objRow => objRow._strScriptName).OrderBy(strName => strName));
            // After this script file is removed, the next fetch must delete its name from the
            // client's table rather than only add new ones.
            File.Delete(Path.Combine(TestHelper.m_strStandInFolder, "scripts", "App2", "Old.sh"));
            new BackGroundServiceSysazo().GetFeedForAllProfiles();
            Assert.Equal("Hello", TestHelper.ReadTable<TABLEColumsScriptNames>("SysazoDbSettings.db3").Single()._strScriptName);
        }

        private static FormLivefeed OpenPageWithTwoRows()
        {
            TestHelper.ResetDatabases();
            // Nothing listens on this address, so the page shows only the two rows stored below.
            TestHelper.SetSettings("127.0.0.2", "Default", "100");
            new SQLDatabaseHandler().AddRecordSetting("App1", "alice", "secret", 0, Guid.NewGuid().ToString());
            new SQLDatabaseHandler().AddRecordLiveFeed("File Server", "•Finance•", "Report.xlsx read: by alice", 0, "2026-12-18 09:15:00", "");
            new SQLDatabaseHandler().AddRecordLiveFeed("File Server", "•Users•", "User carol deleted by admin", 0, "2026-12-18 09:30:00", "");
            FormLivefeed objLivefeed = new FormLivefeed();
            objLivefeed.Show();
            Assert.True(TestHelper.PumpUntil(() => objLivefeed.ListItems.Count == 2, 30));
            return objLivefeed;
        }

        [Fact]
        public void SearchShowsOnlyMatchingRowsAndClearingShowsAll()
        {
            FormLivefeed objLivefeed = OpenPageWithTwoRows();
            TableLayoutPanel tableLayoutPanel1 = TestHelper.Get<TableLayoutPanel>(objLivefeed, "tableLayoutPanel1");
            TextBox textBox1 = TestHelper.Get<TextBox>(objLivefeed, "textBox1");
            textBox1.Text = "CAROL";
            // Search runs on Return and ignores case, since the upper-case query matches
            // lower-case text; the row's label shows the component without its bullets.
            TestHelper.Call(objLivefeed, "textBox1_KeyDown", textBox1, new KeyEventArgs(Keys.Return));
            Assert.Equal("Users", tableLayoutPanel1.Controls.Cast<Control>().Single().Controls.OfType<Label>().Single().Text);

            // This click clears the search and brings every row back.
            TestHelper.Click(objLivefeed, "pictureBox1_Click_1");
            Assert.Equal(2, tableLayoutPanel1.Controls.Count);
            objLivefeed.Close();
        }

        [Fact]
        public void CopyPutsTheShownRowsOnTheClipboard()
        {
            FormLivefeed objLivefeed = OpenPageWithTwoRows();
            // Copy takes the rows on screen, so after filtering, the rows that do not match are
            // left off the clipboard.
            TestHelper.Click(objLivefeed, "copyToolStripMenuItem_Click");
            string strCopied = Clipboard.GetText();
            Assert.Contains("Finance", strCopied);
            Assert.Contains("Report.xlsx read: by alice", strCopied);
            Assert.Contains("User carol deleted by admin", strCopied);

            TextBox textBox1 = TestHelper.Get<TextBox>(objLivefeed, "textBox1");
            textBox1.Text = "alice";
            TestHelper.Call(objLivefeed, "textBox1_KeyDown", textBox1, new KeyEventArgs(Keys.Return));
            TestHelper.Click(objLivefeed, "copyToolStripMenuItem_Click");
            Assert.DoesNotContain("carol", Clipboard.GetText());
            objLivefeed.Close();
        }

        /// <summary>
        /// Each description picks its icon from words in its text, and text that matches no rule
        /// falls back to Modify01.png.
        /// </summary>
        [Theory]
        [InlineData("Report.xlsx read: by alice", "FileRead.png")]
        [InlineData("Budget.docx created: by bob", "Create.png")]
        [InlineData("Old.docx deleted: by bob", "Delete01.png")]
        [InlineData("Share access denied by policy", "accessdenied.png")]
        [InlineData("Row updated by admin", "Updated01.png")]
        [InlineData("File copied by bob", "Copied01.png")]
        [InlineData("There are 5 more events. Please see the report", "notification.png")]
        [InlineData("Something else happened", "Modify01.png")]
        public void DescriptionPicksItsIcon(string strDescription, string strIcon)
        {
            TestHelper.SetSettings("127.0.0.2", "Default", "100");
            new SQLDatabaseHandler().AddRecordSetting("App1", "alice", "secret", 0, Guid.NewGuid().ToString());
            // GetColour is private, so it is called through TestHelper.Call on a form that is
            // never shown.
            Assert.Equal(strIcon, TestHelper.Call(new FormLivefeed(), "GetColour", strDescription));
        }

        /// <summary>
        /// The three bracketed formats reorder the parts, join them with slashes and drop a leading
        /// zero, so a day written 08 shows as 8; Default leaves the stored text unchanged.
        /// </summary>
        [Theory]
        [InlineData("[YYYY]-[MM]-[DD]", "2026/12/8 09:15:00")]
        [InlineData("[MM]-[DD]-[YYYY]", "12/8/2026 09:15:00")]
        [InlineData("[DD]-[MM]-[YYYY]", "8/12/2026 09:15:00")]
        [InlineData("Default", "2026-12-08 09:15:00")]
        public void DateIsShownInTheChosenFormat(string strFormat, string strShown)
        {
            TestHelper.SetSettings("127.0.0.2", strFormat, "100");
            new SQLDatabaseHandler().AddRecordSetting("App1", "alice", "secret", 0, Guid.NewGuid().ToString());
            Assert.Equal(strShown, TestHelper.Call(new FormLivefeed(), "ConvertDateForView", "2026-12-08 09:15:00"));
        }
    }
}
