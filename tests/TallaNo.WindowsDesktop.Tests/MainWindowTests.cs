/*
 * Covers the main window: the warnings raised at start, the collapsing side menu, switching
 * between child pages, Close only hiding the window, and Help passing its address to the system
 * browser. Each test resets the databases and settings before it builds its own FormMainUI. Child
 * pages are checked through panelChildForm.Tag, which holds the page being shown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TallaNo.WindowsDesktop.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartOpensCollapsedMenuWithLiveFeedAndShowsBothWarnings()
        {
            TestHelper.ResetDatabases();
            // An empty server address and no profiles must each raise one toast, and the toasts
            // are collected as dialog text in the order they are raised.
            TestHelper.SetSettings("", "Default", "100");
            FormMainUI objMain = null;
            var lstToasts = TestHelper.WatchDialogs(delegate
            {
                objMain = new FormMainUI();
                objMain.Show();
            });
            Assert.Equal(2, lstToasts.Count);
            Assert.StartsWith("No App server configure", lstToasts[0]);
            Assert.StartsWith("No Profile added", lstToasts[1]);
            // No toast window may still be open once the warnings have been collected.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), objForm => objForm is FormPopupToast);

            // Collapsed, the menu is exactly as wide as the toggle button and the page buttons
            // lose their text.
            Assert.Equal(TestHelper.Get<Button>(objMain, "buttonShowHide").Width, TestHelper.Get<Panel>(objMain, "panelSlideMenu").Width);
            Assert.Equal("", TestHelper.Get<Button>(objMain, "buttonLivefeed").Text);
            Assert.IsType<FormLivefeed>(TestHelper.Get<Panel>(objMain, "panelChildForm").Tag);
            TestHelper.Click(objMain, "buttonAbout_Click");
            objMain.Dispose();
        }

        [Fact]
        public void MenuTogglesAndOpensEachPage()
        {
            TestHelper.ResetDatabases();
            TestHelper.SetSettings("127.0.0.2", "Default", "100");
            new SQLDatabaseHandler().AddRecordSetting("App1", "user", "pass", 0, Guid.NewGuid().ToString());
            FormMainUI objMain = new FormMainUI();
            objMain.Show();
            Panel panelSlideMenu = TestHelper.Get<Panel>(objMain, "panelSlideMenu");
            Panel panelChildForm = TestHelper.Get<Panel>(objMain, "panelChildForm");

            // The first click widens the menu to the page buttons' width and brings back their
            // labels; the second click collapses it again.
            TestHelper.Click(objMain, "buttonShowHide_Click");
            Assert.Equal(TestHelper.Get<Button>(objMain, "buttonHome").Width, panelSlideMenu.Width);
            Assert.Equal("Manage Profile", TestHelper.Get<Button>(objMain, "buttonManageProfile").Text);
            TestHelper.Click(objMain, "buttonShowHide_Click");
            Assert.Equal(TestHelper.Get<Button>(objMain, "buttonShowHide").Width, panelSlideMenu.Width);

            TestHelper.Click(objMain, "buttonManageProfile_Click");
            Assert.IsType<FormManageProfileList>(panelChildForm.Tag);
            // The active page's button turns blue while the button it replaces goes back to dark
            // grey.
            Assert.Equal(Color.FromArgb(58, 152, 215), TestHelper.Get<Button>(objMain, "buttonManageProfile").BackColor);
            Assert.Equal(Color.FromArgb(64, 64, 64), TestHelper.Get<Button>(objMain, "buttonLivefeed").BackColor);
            TestHelper.Click(objMain, "buttonSettings_Click");
            Assert.IsType<FormSettings>(panelChildForm.Tag);
            TestHelper.Click(objMain, "buttonLivefeed_Click");
            Assert.IsType<FormLivefeed>(panelChildForm.Tag);
            TestHelper.Click(objMain, "buttonAbout_Click");
            Assert.IsType<About>(panelChildForm.Tag);
            // Opening a page replaces the previous one, so only one child control is ever inside
            // the panel.
            Assert.Single(panelChildForm.Controls);

            // Close hides the window without disposing it, so the test must dispose it itself.
            objMain.Close();
            Assert.False(objMain.Visible);
            Assert.False(objMain.IsDisposed);
            objMain.Dispose();
        }

        [Fact]
        public void HelpHandsTheHelpAddressToTheBrowserAndKeepsTheWindow()
        {
            TestHelper.ResetDatabases();
            TestHelper.SetSettings("127.0.0.2", "Default", "100");
            string strFolder = Path.Combine(Path.GetTempPath(), "browser-" + Guid.NewGuid().ToString());
            Directory.CreateDirectory(strFolder);
            string strScript = Path.Combine(strFolder, "browser.sh");
            string strRecord = Path.Combine(strFolder, "url.txt");
            // The script writes to a .part file and then renames it, so the polling below never
            // reads a half-written file.
            File.WriteAllText(strScript, "#!/bin/sh\necho \"$1\" > " + strRecord + ".part && mv " + strRecord + ".part " + strRecord + "\n");
            Process.Start("chmod", "+x " + strScript).WaitForExit();
            // The help click is expected to reach this script through the BROWSER variable, which
            // records the address it is handed.
            Environment.SetEnvironmentVariable("BROWSER", strScript);
            FormMainUI objMain = new FormMainUI();
            objMain.Show();

            TestHelper.Click(objMain, "buttonHelp_Click");
            Assert.True(TestHelper.PumpUntil(() => File.Exists(strRecord), 20));
            Assert.Equal("http://www.vendor.example/auditor/mobile-app-faq.html", File.ReadAllText(strRecord).Trim());
            // Opening help leaves the main window visible.
            Assert.True(objMain.Visible);
            objMain.Dispose();
        }
    }
}
