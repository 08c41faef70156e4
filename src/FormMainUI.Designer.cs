namespace TallaNo.WindowsDesktop
{
    partial class FormMainUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainUI));
            this.panelSlideMenu = new System.Windows.Forms.Panel();
            this.buttonHome = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonManageProfile = new System.Windows.Forms.Button();
            this.buttonLivefeed = new System.Windows.Forms.Button();
            this.panelShowHide = new System.Windows.Forms.Panel();
            this.buttonShowHide = new System.Windows.Forms.Button();
            this.panelChildForm = new System.Windows.Forms.Panel();
            this.toolTipLivefeed = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipManageProfile = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipSettings = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipAbout = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipHelp = new System.Windows.Forms.ToolTip(this.components);
            this.panelSlideMenu.SuspendLayout();
            this.panelShowHide.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSlideMenu
            // 
            this.panelSlideMenu.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panelSlideMenu.Controls.Add(this.buttonHome);
            this.panelSlideMenu.Controls.Add(this.buttonHelp);
            this.panelSlideMenu.Controls.Add(this.buttonAbout);
            this.panelSlideMenu.Controls.Add(this.buttonSettings);
            this.panelSlideMenu.Controls.Add(this.buttonManageProfile);
            this.panelSlideMenu.Controls.Add(this.buttonLivefeed);
            this.panelSlideMenu.Controls.Add(this.panelShowHide);
            this.panelSlideMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSlideMenu.Location = new System.Drawing.Point(0, 0);
            this.panelSlideMenu.Name = "panelSlideMenu";
            this.panelSlideMenu.Size = new System.Drawing.Size(126, 475);
            this.panelSlideMenu.TabIndex = 0;
            // 
            // buttonHome
            // 
            this.buttonHome.Location = new System.Drawing.Point(0, 478);
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Size = new System.Drawing.Size(132, 23);
            this.buttonHome.TabIndex = 6;
            this.buttonHome.Text = "Home";
            this.buttonHome.UseVisualStyleBackColor = true;
            this.buttonHome.Visible = false;
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonHelp.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonHelp.FlatAppearance.BorderSize = 0;
            this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonHelp.ForeColor = System.Drawing.Color.FromArgb(151, 160, 148);
            this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonHelp.Location = new System.Drawing.Point(0, 210);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(126, 41);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.Text = "  Help";
            this.buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipHelp.SetToolTip(this.buttonHelp, "Help");
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.Enter += new System.EventHandler(this.buttonHelp_Enter);
            this.buttonHelp.Leave += new System.EventHandler(this.buttonHelp_Leave);
            // 
            // buttonAbout
            // 
            this.buttonAbout.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonAbout.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonAbout.FlatAppearance.BorderSize = 0;
            this.buttonAbout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAbout.ForeColor = System.Drawing.Color.FromArgb(151, 160, 148);
            this.buttonAbout.Image = ((System.Drawing.Image)(resources.GetObject("buttonAbout.Image")));
            this.buttonAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAbout.Location = new System.Drawing.Point(0, 169);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(126, 41);
            this.buttonAbout.TabIndex = 4;
            this.buttonAbout.Text = "  About";
            this.buttonAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipAbout.SetToolTip(this.buttonAbout, "About");
            this.buttonAbout.UseVisualStyleBackColor = false;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            this.buttonAbout.Enter += new System.EventHandler(this.buttonAbout_Enter);
            this.buttonAbout.Leave += new System.EventHandler(this.buttonAbout_Leave);
            // 
            // buttonSettings
            // 
            this.buttonSettings.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonSettings.FlatAppearance.BorderSize = 0;
            this.buttonSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSettings.ForeColor = System.Drawing.Color.FromArgb(151, 160, 148);
            this.buttonSettings.Image = ((System.Drawing.Image)(resources.GetObject("buttonSettings.Image")));
            this.buttonSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSettings.Location = new System.Drawing.Point(0, 128);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(126, 41);
            this.buttonSettings.TabIndex = 3;
            this.buttonSettings.Text = "  Settings";
            this.buttonSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipSettings.SetToolTip(this.buttonSettings, "Settings");
            this.buttonSettings.UseVisualStyleBackColor = false;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            this.buttonSettings.Enter += new System.EventHandler(this.buttonSettings_Enter);
            this.buttonSettings.Leave += new System.EventHandler(this.buttonSettings_Leave);
            // 
            // buttonManageProfile
            // 
            this.buttonManageProfile.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonManageProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonManageProfile.FlatAppearance.BorderSize = 0;
            this.buttonManageProfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonManageProfile.ForeColor = System.Drawing.Color.FromArgb(151, 160, 148);
            this.buttonManageProfile.Image = ((System.Drawing.Image)(resources.GetObject("buttonManageProfile.Image")));
            this.buttonManageProfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonManageProfile.Location = new System.Drawing.Point(0, 87);
            this.buttonManageProfile.Name = "buttonManageProfile";
            this.buttonManageProfile.Size = new System.Drawing.Size(126, 41);
            this.buttonManageProfile.TabIndex = 2;
            this.buttonManageProfile.Text = " Manage Profile";
            this.buttonManageProfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipManageProfile.SetToolTip(this.buttonManageProfile, "Manage Profile");
            this.buttonManageProfile.UseVisualStyleBackColor = false;
            this.buttonManageProfile.Click += new System.EventHandler(this.buttonManageProfile_Click);
            this.buttonManageProfile.Enter += new System.EventHandler(this.buttonManageProfile_Enter);
            this.buttonManageProfile.Leave += new System.EventHandler(this.buttonManageProfile_Leave);
            // 
            // buttonLivefeed
            // 
            this.buttonLivefeed.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonLivefeed.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonLivefeed.FlatAppearance.BorderSize = 0;
            this.buttonLivefeed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLivefeed.ForeColor = System.Drawing.Color.FromArgb(151, 160, 148);
            this.buttonLivefeed.Image = ((System.Drawing.Image)(resources.GetObject("buttonLivefeed.Image")));
            this.buttonLivefeed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLivefeed.Location = new System.Drawing.Point(0, 46);
            this.buttonLivefeed.Name = "buttonLivefeed";
            this.buttonLivefeed.Size = new System.Drawing.Size(126, 41);
            this.buttonLivefeed.TabIndex = 1;
            this.buttonLivefeed.Text = " Livefeed";
            this.buttonLivefeed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipLivefeed.SetToolTip(this.buttonLivefeed, "Livefeed");
            this.buttonLivefeed.UseVisualStyleBackColor = false;
            this.buttonLivefeed.Click += new System.EventHandler(this.buttonLivefeed_Click);
            this.buttonLivefeed.Enter += new System.EventHandler(this.buttonLivefeed_Enter);
            this.buttonLivefeed.Leave += new System.EventHandler(this.buttonLivefeed_Leave);
            // 
            // panelShowHide
            // 
            this.panelShowHide.Controls.Add(this.buttonShowHide);
            this.panelShowHide.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelShowHide.Location = new System.Drawing.Point(0, 0);
            this.panelShowHide.Name = "panelShowHide";
            this.panelShowHide.Size = new System.Drawing.Size(126, 46);
            this.panelShowHide.TabIndex = 0;
            // 
            // buttonShowHide
            // 
            this.buttonShowHide.FlatAppearance.BorderSize = 0;
            this.buttonShowHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonShowHide.ForeColor = System.Drawing.Color.FromArgb(151, 160, 148);
            this.buttonShowHide.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowHide.Image")));
            this.buttonShowHide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonShowHide.Location = new System.Drawing.Point(1, 5);
            this.buttonShowHide.Name = "buttonShowHide";
            this.buttonShowHide.Size = new System.Drawing.Size(42, 35);
            this.buttonShowHide.TabIndex = 0;
            this.buttonShowHide.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonShowHide.UseVisualStyleBackColor = true;
            this.buttonShowHide.Click += new System.EventHandler(this.buttonShowHide_Click);
            // 
            // panelChildForm
            // 
            this.panelChildForm.BackColor = System.Drawing.Color.White;
            this.panelChildForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChildForm.Location = new System.Drawing.Point(126, 0);
            this.panelChildForm.Name = "panelChildForm";
            this.panelChildForm.Size = new System.Drawing.Size(248, 475);
            this.panelChildForm.TabIndex = 1;
            this.panelChildForm.Paint += new System.Windows.Forms.PaintEventHandler(this.panelChildForm_Paint);
            // 
            // FormMainUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(374, 475);
            this.Controls.Add(this.panelChildForm);
            this.Controls.Add(this.panelSlideMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sysazo Windows App";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainUI_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMainUI_FormClosed);
            this.Load += new System.EventHandler(this.FormMainUI_Load);
            this.panelSlideMenu.ResumeLayout(false);
            this.panelShowHide.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelSlideMenu;
        private System.Windows.Forms.Button buttonHome;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonManageProfile;
        private System.Windows.Forms.Button buttonLivefeed;
        private System.Windows.Forms.Panel panelShowHide;
        private System.Windows.Forms.Button buttonShowHide;
        private System.Windows.Forms.Panel panelChildForm;
        private System.Windows.Forms.ToolTip toolTipLivefeed;
        private System.Windows.Forms.ToolTip toolTipManageProfile;
        private System.Windows.Forms.ToolTip toolTipSettings;
        private System.Windows.Forms.ToolTip toolTipHelp;
        private System.Windows.Forms.ToolTip toolTipAbout;
    }
}
