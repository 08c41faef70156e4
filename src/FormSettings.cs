/*
 * Loads three stored settings through Program.ReadValue when built and writes them back through
 * Program.WriteValue on Save. They are the app server text, trimmed before saving; the chosen date
 * format name; and the feed count, limited to 1 through 100000.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TallaNo.WindowsDesktop
{
	/// <summary>
	/// Shows and saves the settings that Program.ReadValue reads: the app server's address, the
	/// live feed's date format and the most feed items kept.
	/// </summary>
	public class FormSettings : Form
	{
		private System.Windows.Forms.Label labelAppServer;
		private System.Windows.Forms.TextBox textBoxAppServer;
		private System.Windows.Forms.Label labelDateTimeFormat;
		private System.Windows.Forms.ComboBox comboBoxDateTimeFormat;
		private System.Windows.Forms.Label labelMaxCountFeed;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxCountFeed;
		private System.Windows.Forms.Button buttonSave;

		public FormSettings()
		{
			this.InitializeComponent();
			textBoxAppServer.Text = Program.ReadValue("AppServer", "AppServer", "AppServer", "");
			// A stored string that matches none of the four items leaves SelectedIndex at -1,
			// which the next check turns into "Default".
			comboBoxDateTimeFormat.SelectedItem = Program.ReadValue("DateTimeFormat", "DateTimeFormat", "DateTimeFormat", "Default");
			if (comboBoxDateTimeFormat.SelectedIndex < 0)
			{
				comboBoxDateTimeFormat.SelectedIndex = 0;
			}
			try
			{
				// A stored value that is not an integer, or lies outside 1 to 100000, throws and
				// is ignored; for example "0" or "abc" both leave the designer default of 100.
				numericUpDownMaxCountFeed.Value = System.Convert.ToInt32(Program.ReadValue("MaxCountFeed", "MaxCountFeed", "MaxCountFeed", "100"));
			}
			catch (System.Exception)
			{
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			Program.WriteValue("AppServer", "AppServer", "AppServer", textBoxAppServer.Text.Trim());
			// The constructor ensures an item is selected, and DropDownList lets the user pick
			// only listed items.
			Program.WriteValue("DateTimeFormat", "DateTimeFormat", "DateTimeFormat", comboBoxDateTimeFormat.SelectedItem.ToString());
			Program.WriteValue("MaxCountFeed", "MaxCountFeed", "MaxCountFeed", numericUpDownMaxCountFeed.Value.ToString());
			// The form closes only when shown with ShowDialog; when shown modelessly, it stays
			// open after saving.
			if (this.Modal)
			{
				this.Close();
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelAppServer = new System.Windows.Forms.Label();
			this.textBoxAppServer = new System.Windows.Forms.TextBox();
			this.labelDateTimeFormat = new System.Windows.Forms.Label();
			this.comboBoxDateTimeFormat = new System.Windows.Forms.ComboBox();
			this.labelMaxCountFeed = new System.Windows.Forms.Label();
			this.numericUpDownMaxCountFeed = new System.Windows.Forms.NumericUpDown();
			this.buttonSave = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxCountFeed)).BeginInit();
			this.SuspendLayout();
			// 
			// labelAppServer
			// 
			this.labelAppServer.AutoSize = true;
			this.labelAppServer.Location = new System.Drawing.Point(10, 15);
			this.labelAppServer.Name = "labelAppServer";
			this.labelAppServer.Size = new System.Drawing.Size(60, 13);
			this.labelAppServer.TabIndex = 0;
			this.labelAppServer.Text = "App Server";
			// 
			// textBoxAppServer
			// 
			this.textBoxAppServer.Location = new System.Drawing.Point(13, 32);
			this.textBoxAppServer.Name = "textBoxAppServer";
			this.textBoxAppServer.Size = new System.Drawing.Size(200, 20);
			this.textBoxAppServer.TabIndex = 1;
			// 
			// labelDateTimeFormat
			// 
			this.labelDateTimeFormat.AutoSize = true;
			this.labelDateTimeFormat.Location = new System.Drawing.Point(10, 62);
			this.labelDateTimeFormat.Name = "labelDateTimeFormat";
			this.labelDateTimeFormat.Size = new System.Drawing.Size(90, 13);
			this.labelDateTimeFormat.TabIndex = 2;
			this.labelDateTimeFormat.Text = "Date Time Format";
			// 
			// comboBoxDateTimeFormat
			// 
			this.comboBoxDateTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDateTimeFormat.Items.AddRange(new object[] {
			"Default",
			"[YYYY]-[MM]-[DD]",
			"[MM]-[DD]-[YYYY]",
			"[DD]-[MM]-[YYYY]"});
			this.comboBoxDateTimeFormat.Location = new System.Drawing.Point(13, 79);
			this.comboBoxDateTimeFormat.Name = "comboBoxDateTimeFormat";
			this.comboBoxDateTimeFormat.Size = new System.Drawing.Size(200, 21);
			this.comboBoxDateTimeFormat.TabIndex = 3;
			// 
			// labelMaxCountFeed
			// 
			this.labelMaxCountFeed.AutoSize = true;
			this.labelMaxCountFeed.Location = new System.Drawing.Point(10, 110);
			this.labelMaxCountFeed.Name = "labelMaxCountFeed";
			this.labelMaxCountFeed.Size = new System.Drawing.Size(120, 13);
			this.labelMaxCountFeed.TabIndex = 4;
			this.labelMaxCountFeed.Text = "Live Feed items to keep";
			// 
			// numericUpDownMaxCountFeed
			// 
			this.numericUpDownMaxCountFeed.Location = new System.Drawing.Point(13, 127);
			this.numericUpDownMaxCountFeed.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
			this.numericUpDownMaxCountFeed.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownMaxCountFeed.Name = "numericUpDownMaxCountFeed";
			this.numericUpDownMaxCountFeed.Size = new System.Drawing.Size(100, 20);
			this.numericUpDownMaxCountFeed.TabIndex = 5;
			this.numericUpDownMaxCountFeed.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			// 
			// buttonSave
			// 
			this.buttonSave.BackColor = System.Drawing.Color.Silver;
			this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSave.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonSave.Location = new System.Drawing.Point(13, 165);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(97, 25);
			this.buttonSave.TabIndex = 6;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// FormSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(314, 210);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.numericUpDownMaxCountFeed);
			this.Controls.Add(this.labelMaxCountFeed);
			this.Controls.Add(this.comboBoxDateTimeFormat);
			this.Controls.Add(this.labelDateTimeFormat);
			this.Controls.Add(this.textBoxAppServer);
			this.Controls.Add(this.labelAppServer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxCountFeed)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
