/*
 * Displays a fixed product title and a version line read from Application.ProductVersion when the
 * form is built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TallaNo.WindowsDesktop
{
	/// <summary>
	/// Shows the app's name and version, as a page of the main window or as a dialog.
	/// </summary>
	public class About : Form
	{
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelVersion;

		public About()
		{
			this.InitializeComponent();
			// Must follow InitializeComponent, which creates labelVersion.
			labelVersion.Text = "Version " + Application.ProductVersion;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelName.ForeColor = System.Drawing.Color.FromArgb(58, 152, 215);
			this.labelName.Location = new System.Drawing.Point(8, 14);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(180, 24);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Sysazo Windows App";
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(10, 50);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(100, 13);
			this.labelVersion.TabIndex = 1;
			// 
			// About
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(314, 120);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
