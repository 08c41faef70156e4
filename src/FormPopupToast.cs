/*
 * Shows m_strMessage in a borderless, topmost window. The window closes when its 3000 ms timer
 * first ticks, or at once when the message is clicked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TallaNo.WindowsDesktop
{
	/// <summary>
	/// A small borderless message shown in the screen corner. It closes itself after a few
	/// seconds, or at once when it is clicked.
	/// </summary>
	public class FormPopupToast : Form
	{
		/// <summary>
		/// Must be set before the form is shown; Load copies it into the label, so later changes
		/// are not displayed.
		/// </summary>
		public string m_strMessage = "";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Timer timerClose;

		public FormPopupToast()
		{
			this.InitializeComponent();
		}

		private void FormPopupToast_Load(object sender, System.EventArgs e)
		{
			labelMessage.Text = m_strMessage;
			timerClose.Start();
		}

		private void timerClose_Tick(object sender, System.EventArgs e)
		{
			// Stopping the timer first means it fires only once.
			timerClose.Stop();
			this.Close();
		}

		private void labelMessage_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Disposing components also disposes timerClose, because that timer was created with
		/// this.components as its container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelMessage = new System.Windows.Forms.Label();
			this.timerClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMessage.ForeColor = System.Drawing.Color.White;
			this.labelMessage.Location = new System.Drawing.Point(0, 0);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Padding = new System.Windows.Forms.Padding(10);
			this.labelMessage.Size = new System.Drawing.Size(300, 100);
			this.labelMessage.TabIndex = 0;
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelMessage.Click += new System.EventHandler(this.labelMessage_Click);
			// 
			// timerClose
			// 
			this.timerClose.Interval = 3000;
			this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
			// 
			// FormPopupToast
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.ClientSize = new System.Drawing.Size(300, 100);
			this.Controls.Add(this.labelMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormPopupToast";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Text = "FormPopupToast";
			this.Load += new System.EventHandler(this.FormPopupToast_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
