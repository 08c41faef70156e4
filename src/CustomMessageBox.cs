/*
 * Shows a modal notice with an icon, a text and an OK button. Callers create it, choose the icon
 * with SetIconImage, set the text with SetText, then call ShowDialog, as ExecuteScript and
 * FormManageProfileList do.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TallaNo.WindowsDesktop
{
	/// <summary>
	/// A message dialog with an icon, a text and an OK button.
	/// </summary>
	public class CustomMessageBox : Form
	{
		private System.Windows.Forms.PictureBox pictureBoxIcon;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Button buttonOK;

		public CustomMessageBox()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// "Error" shows the error icon; any other name shows the information icon.
		/// </summary>
		public void SetIconImage(string strIconName)
		{
			// The match is exact and case-sensitive, so "error" or null fall through to the
			// information icon.
			if (strIconName == "Error")
			{
				pictureBoxIcon.Image = SystemIcons.Error.ToBitmap();
			}
			else
			{
				pictureBoxIcon.Image = SystemIcons.Information.ToBitmap();
			}
		}

		public void SetText(string strText)
		{
			labelText.Text = strText;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Pressing Enter also lands here, because buttonOK is the form's AcceptButton.
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.labelText = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxIcon.TabIndex = 0;
			this.pictureBoxIcon.TabStop = false;
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(54, 12);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(234, 90);
			this.labelText.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.Color.Silver;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonOK.Location = new System.Drawing.Point(105, 110);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 25);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// CustomMessageBox
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(300, 145);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.pictureBoxIcon);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sysazo Windows App";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
