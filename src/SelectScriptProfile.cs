/*
 * Dialog that lists the stored profiles from the settings database and hands the chosen one to an
 * ExecuteScript object. The list is filled from TABLEColumsSettings rows when the form is built.
 * Select passes the selected row to ExecuteScript.SetProfile and closes the dialog, while Cancel
 * only closes it.
 */
using System;
using SQLite;
using System.Windows.Forms;
using System.Drawing;

namespace TallaNo.WindowsDesktop
{
	public class SelectScriptProfile : Form
	{
		/// <summary>
		/// A list row that also carries the profile fields, so the selected item can be cast back
		/// and passed on whole.
		/// </summary>
		public class VetCellManageProfile : ListViewItem
		{
			public string _strAppId { get; set; }
			public string _strUserName { get; set; }
			public string _strPassword { get; set; }
			private int _nImage { get; set; }
			public int _nId { get; set; }
			private string _strUID { get; set; }
			public VetCellManageProfile(string strAppId, string strUserName, string strPassword, int nImage, int id, string strUID)
			{
				this._strAppId = strAppId;
				this._strUserName = strUserName;
				this._strPassword = strPassword;
				this._nImage = nImage;
				this._nId = id;
				this._strUID = strUID;
			}
		}
		/// <summary>
		/// Receives the chosen profile, so it must be non-null when Select is clicked.
		/// </summary>
		private ExecuteScript   m_objExecuteScript = null;
		public bool m_bSelectProfile = false;
		/// <summary> Required designer variable.</summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonSelect;
		/// <summary>
		/// Initializes a new instance of the SelectScriptProfile class.
		/// </summary>
		public SelectScriptProfile(bool bSelectProfile, ExecuteScript objExecuteScript)
		{
			this.InitializeComponent();
			m_bSelectProfile = bSelectProfile;
			m_objExecuteScript = objExecuteScript;

			listView1.View = View.Details;
			listView1.GridLines = true;
			listView1.FullRowSelect = true;
			this.Text = "Select Profile";

			this.BackColor = Color.White;
			this.RefreshDataInList();
		}
		public void RefreshDataInList()
		{
			FillProfileList(this.listView1);
		}
		/// <summary>
		/// Clears items and columns, then adds two columns and one row per stored profile; if the
		/// database cannot be opened, only the column headers remain.
		/// </summary>
		public static void FillProfileList(ListView listView1)
		{
			listView1.Clear();
			listView1.Columns.Add("Application ID", 150);
			listView1.Columns.Add("User Id", 100);
			SQLDatabaseHandler objSqlHandler = new SQLDatabaseHandler();
			SQLiteConnection conn = objSqlHandler.GetConnection("SysazoDbSettings.db3");
			if (conn == null)
			{
				return;
			}
			TableQuery<TABLEColumsSettings> query = conn.Table<TABLEColumsSettings>();
			foreach (var objProfile in query)
			{
				string strAppId = objProfile._strAppId;
				string strUserName = objProfile._strUserName;
				string strPassword = objProfile._strPassword;
				int id = objProfile.Id;
				string strUID = objProfile._strUID;
				// The image is always passed as 0 here; the stored value is not read.
				VetCellManageProfile objVetCellManageProfile = new VetCellManageProfile(strAppId, strUserName, strPassword, 0,id,strUID);
				objVetCellManageProfile.Text = strAppId;
				objVetCellManageProfile.SubItems.Add(strUserName);
				listView1.Items.Add(objVetCellManageProfile);
			}
			conn.Close();
		}

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, a message is shown and the dialog stays open.
			if (this.listView1.SelectedItems.Count == 0)
			{
				CustomMessageBox objCustomMessageBox = new CustomMessageBox();
				objCustomMessageBox.SetIconImage("Information");
				objCustomMessageBox.SetText("Please select profile from list.");
				objCustomMessageBox.ShowDialog();
				return; 
			}
			ListViewItem vetCell = this.listView1.SelectedItems[0];
			// The cast holds because FillProfileList adds only VetCellManageProfile items; only
			// the first selected row is used.
			m_objExecuteScript.SetProfile((VetCellManageProfile)vetCell);
			this.Close();
        }

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::TallaNo.WindowsDesktop.SelectScriptProfile));
			this.listView1 = new System.Windows.Forms.ListView();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Location = new System.Drawing.Point(3, 3);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(292, 301);
			this.listView1.TabIndex = 4;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.Silver;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.button2.Location = new System.Drawing.Point(147, 328);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(102, 25);
			this.button2.TabIndex = 11;
			this.button2.Text = "Cancel";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// buttonSelect
			// 
			this.buttonSelect.BackColor = System.Drawing.Color.Silver;
			this.buttonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSelect.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonSelect.Location = new System.Drawing.Point(44, 328);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(97, 25);
			this.buttonSelect.TabIndex = 10;
			this.buttonSelect.Text = "Select";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// SelectScriptProfile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ClientSize = new System.Drawing.Size(297, 378);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.listView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectScriptProfile";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SelectScriptProfile";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
