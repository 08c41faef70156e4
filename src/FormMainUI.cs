/*
 * Hosts one child page at a time inside a panel beside a collapsible icon menu, and can pop up
 * toast messages in the screen corner. Load collapses the menu and opens the live feed page. Each
 * menu click swaps the page through OpenChildForm and then recolours the menu so that only the
 * clicked button is highlighted. The activeForm field carries the current page from one swap to
 * the next. Closing the window by the user hides it, so the instance stays alive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using System.Diagnostics;

namespace TallaNo.WindowsDesktop
{
    public partial class FormMainUI : Form
    {
        /// <summary>
        /// The page currently shown in panelChildForm, or null before the first swap. OpenChildForm
        /// closes it before replacing it.
        /// </summary>
        private Form activeForm;

        public FormMainUI()
        {
            InitializeComponent();            
        }

        public bool m_bstopThread = false;

        private void FormMainUI_Load(object sender, EventArgs e)
        {
            // Starts collapsed: both panels shrink to the toggle button's 42 pixels, and the menu
            // buttons, docked to the top, shrink with them. Their labels are cleared so only the
            // icons show, and the tooltips name them.
            panelSlideMenu.Width = buttonShowHide.Width;
            panelShowHide.Width = buttonShowHide.Width;
            SetButtonsText(true);
            this.OpenChildForm(new FormLivefeed());
            buttonLivefeed.BackColor = Color.FromArgb(58, 152, 215);
        }

        /// <summary>
        /// Places the toast flush with the bottom-right corner of the primary screen's working
        /// area, which excludes the taskbar. For example, a 1920x1040 working area and a 300x100
        /// toast give the point (1620, 940). Manual start position is needed, or Show would ignore
        /// Location.
        /// </summary>
        public void ShowMessageInSystray(string strMessage)
        {
            FormPopupToast PopupToast = new FormPopupToast();
            PopupToast.m_strMessage = strMessage;
            PopupToast.StartPosition = FormStartPosition.Manual;
            PopupToast.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - PopupToast.Width, Screen.PrimaryScreen.WorkingArea.Bottom - PopupToast.Height);
            PopupToast.Show();
        }

        /// <summary>
        /// Toggles by width. Any width other than the collapsed 42 collapses the menu, and
        /// otherwise it expands to the hidden Home button's width of 132. panelShowHide is resized
        /// too, because it holds the toggle button.
        /// </summary>
        private void buttonShowHide_Click(object sender, EventArgs e)
        {
            if (panelSlideMenu.Width != buttonShowHide.Width)
            {
                panelSlideMenu.Width = buttonShowHide.Width;
                panelShowHide.Width = buttonShowHide.Width;
                SetButtonsText(true);
            }
            else
            {
                panelSlideMenu.Width = buttonHome.Width;
                panelShowHide.Width = buttonHome.Width;
                SetButtonsText(false);
            }
        }

        /// <summary>
        /// Passing true blanks every label for the icon-only state. Passing false restores the
        /// labels without the leading spaces the designer gives them.
        /// </summary>
        private void SetButtonsText(bool bEmpty)
        {
            if (bEmpty)
            {
                buttonLivefeed.Text = "";
                buttonManageProfile.Text = "";
                buttonSettings.Text = "";
                buttonAbout.Text = "";
                buttonHelp.Text = "";
            }
            else
            {
                this.buttonLivefeed.Text = "Livefeed";
                this.buttonManageProfile.Text = "Manage Profile";
                this.buttonSettings.Text = "Settings";
                this.buttonAbout.Text = "About";
                this.buttonHelp.Text = "Help";
            }
        }

        /// <summary>
        /// Only one page lives in the panel at a time: the previous one is closed before the new
        /// one is added. TopLevel must be false before the form is added to Controls, since a
        /// top-level form cannot be a child control. Dock Fill sizes the page to the panel, and Tag
        /// points at the current page.
        /// </summary>
        private void OpenChildForm(Form childForm)
        {
            if (activeForm != null)
                activeForm.Close();
            activeForm = childForm;
            childForm.TopLevel = false;
            childForm.FormBorderStyle = FormBorderStyle.None;
            childForm.Dock = DockStyle.Fill;
            this.panelChildForm.Controls.Add(childForm);
            this.panelChildForm.Tag = childForm;
            childForm.BringToFront();
            childForm.Show();
        }

        private void buttonLivefeed_Click(object sender, EventArgs e)
        {
            this.OpenChildForm(new FormLivefeed());
            // The highlight colour marks the selected page. The other buttons go back to 64,64,64,
            // the menu panel's own background.
            buttonLivefeed.BackColor = Color.FromArgb(58, 152, 215);
            buttonManageProfile.BackColor = Color.FromArgb(64, 64, 64);
            buttonSettings.BackColor = Color.FromArgb(64, 64, 64);
            buttonAbout.BackColor = Color.FromArgb(64, 64, 64);
            buttonHelp.BackColor = Color.FromArgb(64, 64, 64);
        }

        private void buttonManageProfile_Click(object sender, EventArgs e)
        {
            this.OpenChildForm(new FormManageProfileList());
            buttonManageProfile.BackColor = Color.FromArgb(58, 152, 215);
            buttonLivefeed.BackColor = Color.FromArgb(64, 64, 64);
            buttonSettings.BackColor = Color.FromArgb(64, 64, 64);
            buttonAbout.BackColor = Color.FromArgb(64, 64, 64);
            buttonHelp.BackColor = Color.FromArgb(64, 64, 64);
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            this.OpenChildForm(new FormSettings());
            buttonSettings.BackColor = Color.FromArgb(58, 152, 215);
            buttonManageProfile.BackColor = Color.FromArgb(64, 64, 64);
            buttonLivefeed.BackColor = Color.FromArgb(64, 64, 64);
            buttonAbout.BackColor = Color.FromArgb(64, 64, 64);
            buttonHelp.BackColor = Color.FromArgb(64, 64, 64);
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            this.OpenChildForm(new About());
            buttonAbout.BackColor = Color.FromArgb(58, 152, 215);
            buttonManageProfile.BackColor = Color.FromArgb(64, 64, 64);
            buttonSettings.BackColor = Color.FromArgb(64, 64, 64);
            buttonLivefeed.BackColor = Color.FromArgb(64, 64, 64);
            buttonHelp.BackColor = Color.FromArgb(64, 64, 64);            
        }

        /// <summary>
        /// Help opens no page, so the previous page stays visible while Help is highlighted. The
        /// address is opened through the shell, which hands it to the default browser.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            buttonHelp.BackColor = Color.FromArgb(58, 152, 215);
            buttonManageProfile.BackColor = Color.FromArgb(64, 64, 64);
            buttonSettings.BackColor = Color.FromArgb(64, 64, 64);
            buttonAbout.BackColor = Color.FromArgb(64, 64, 64);
            buttonLivefeed.BackColor = Color.FromArgb(64, 64, 64);
            string targetURL = "http://www.vendor.example/auditor/mobile-app-faq.html";
            if (Type.GetType("Mono.Runtime") != null)
            {
                System.Diagnostics.Process.Start("xdg-open", targetURL);
            }
            else
            {
                System.Diagnostics.Process.Start(targetURL);            
            }
        }

        private void panelChildForm_Paint(object sender, PaintEventArgs e)
        {

        }

        private void buttonHome_Click(object sender, EventArgs e)
        {
        }

        private void buttonLivefeed_Enter(object sender, EventArgs e)
        {            
        }

        private void buttonLivefeed_Leave(object sender, EventArgs e)
        {
        }

        private void buttonManageProfile_Enter(object sender, EventArgs e)
        {
        }

        private void buttonManageProfile_Leave(object sender, EventArgs e)
        {
        }

        private void buttonSettings_Enter(object sender, EventArgs e)
        {
        }

        private void buttonSettings_Leave(object sender, EventArgs e)
        {
        }

        private void buttonAbout_Enter(object sender, EventArgs e)
        {}

        private void buttonAbout_Leave(object sender, EventArgs e)
        {
        }

        private void buttonHelp_Enter(object sender, EventArgs e)
        {
        }

        private void buttonHelp_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only a close started by the user is cancelled and turned into a hide. Closes for other
        /// reasons, such as a Windows shutdown or an application exit, go through, so the process
        /// can still end.
        /// </summary>
        private void FormMainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void FormMainUI_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
