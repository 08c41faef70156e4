/*
 * Maintains the profile rows in the settings table of SysazoDbSettings.db3, the same rows
 * BackGroundServiceSysazo polls. SelectScriptProfile.FillProfileList fills the list view at
 * construction and refills it after each successful add or delete. An add stores the three entered
 * fields together with a fresh GUID string. A delete removes the row by its id, then removes the
 * script names stored under that profile's application id.
 */
using System;
using SQLite;
using System.Windows.Forms;
using System.Drawing;

namespace TallaNo.WindowsDesktop
{
	/// <summary>
	/// Lists the stored profiles, adds one from its Application ID, User Id and Password, and
	/// deletes the selected one with its script names.
	/// </summary>
	public class FormManageProfileList : Form
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Label labelAppId;
		private System.Windows.Forms.TextBox textBoxAppId;
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDelete;

		public FormManageProfileList()
		{
			this.InitializeComponent();
			SelectScriptProfile.FillProfileList(listView1);
		}

		private void ShowMessage(string strText)
		{
			CustomMessageBox objCustomMessageBox = new CustomMessageBox();
			objCustomMessageBox.SetIconImage("Information");
			objCustomMessageBox.SetText(strText);
			objCustomMessageBox.ShowDialog();
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// All three fields must be non-empty; text made only of spaces passes this check.
			if (textBoxAppId.Text.Length == 0 || textBoxUserName.Text.Length == 0 || textBoxPassword.Text.Length == 0)
			{
				ShowMessage("Please enter Application ID, User Id and Password.");
				return;
			}
			SQLDatabaseHandler objSqlHandler = new SQLDatabaseHandler();
			// A new GUID string goes in as the last argument, so two adds with identical fields
			// still differ in that value.
			if (!objSqlHandler.AddRecordSetting(textBoxAppId.Text, textBoxUserName.Text, textBoxPassword.Text, 0, Guid.NewGuid().ToString()))
			{
				ShowMessage("Failed to save profile.");
				return;
			}
			// Fields are cleared only after a successful save, so a failed add keeps the input for
			// another try.
			textBoxAppId.Clear();
			textBoxUserName.Clear();
			textBoxPassword.Clear();
			SelectScriptProfile.FillProfileList(listView1);
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if (this.listView1.SelectedItems.Count == 0)
			{
				ShowMessage("Please select profile from list.");
				return;
			}
			// The cast relies on FillProfileList filling the list with VetCellManageProfile items,
			// or it throws; MultiSelect is off, so index 0 is the only selection.
			SelectScriptProfile.VetCellManageProfile vetCell = (SelectScriptProfile.VetCellManageProfile)this.listView1.SelectedItems[0];
			SQLDatabaseHandler objSqlHandler = new SQLDatabaseHandler();
			SQLiteConnection conn = objSqlHandler.GetConnection("SysazoDbSettings.db3");
			// Without a connection nothing is deleted and the list is left unchanged.
			if (conn == null)
			{
				return;
			}
			conn.Delete<TABLEColumsSettings>(vetCell._nId);
			conn.Close();
			// Script names are removed by application id after the connection above is closed.
			objSqlHandler.RemoveScriptsNamesFromAppID(vetCell._strAppId);
			SelectScriptProfile.FillProfileList(listView1);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.labelAppId = new System.Windows.Forms.Label();
			this.textBoxAppId = new System.Windows.Forms.TextBox();
			this.labelUserName = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(3, 3);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(292, 200);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// labelAppId
			// 
			this.labelAppId.AutoSize = true;
			this.labelAppId.Location = new System.Drawing.Point(3, 215);
			this.labelAppId.Name = "labelAppId";
			this.labelAppId.Size = new System.Drawing.Size(76, 13);
			this.labelAppId.TabIndex = 1;
			this.labelAppId.Text = "Application ID";
			// 
			// textBoxAppId
			// 
			this.textBoxAppId.Location = new System.Drawing.Point(100, 212);
			this.textBoxAppId.Name = "textBoxAppId";
			this.textBoxAppId.Size = new System.Drawing.Size(195, 20);
			this.textBoxAppId.TabIndex = 2;
			// 
			// labelUserName
			// 
			this.labelUserName.AutoSize = true;
			this.labelUserName.Location = new System.Drawing.Point(3, 241);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(43, 13);
			this.labelUserName.TabIndex = 3;
			this.labelUserName.Text = "User Id";
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Location = new System.Drawing.Point(100, 238);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(195, 20);
			this.textBoxUserName.TabIndex = 4;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(3, 267);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(53, 13);
			this.labelPassword.TabIndex = 5;
			this.labelPassword.Text = "Password";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(100, 264);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(195, 20);
			this.textBoxPassword.TabIndex = 6;
			// 
			// buttonAdd
			// 
			this.buttonAdd.BackColor = System.Drawing.Color.Silver;
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAdd.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonAdd.Location = new System.Drawing.Point(44, 297);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(97, 25);
			this.buttonAdd.TabIndex = 7;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.UseVisualStyleBackColor = false;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackColor = System.Drawing.Color.Silver;
			this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDelete.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonDelete.Location = new System.Drawing.Point(147, 297);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(102, 25);
			this.buttonDelete.TabIndex = 8;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// FormManageProfileList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(298, 335);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.labelUserName);
			this.Controls.Add(this.textBoxAppId);
			this.Controls.Add(this.labelAppId);
			this.Controls.Add(this.listView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormManageProfileList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Profile";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
