/*
 * Runs a server-side script for one stored profile. SetProfile stores the chosen profile and lists
 * the script names that the settings database holds for its application id. Execute sends an
 * ID_EXECUTE_SCRIPT request through BackGroundServiceSysazo.SendRequest, reads the single reply
 * string, and shows it in a CustomMessageBox. The icon depends on whether the server accepted the
 * request.
 */
using System;
using System.Linq;
using SQLite;
using System.Windows.Forms;
using System.Drawing;

namespace TallaNo.WindowsDesktop
{
	/// <summary>
	/// Picks a profile through SelectScriptProfile, lists that profile's script names, and asks
	/// the app server to run the chosen one, showing its answer.
	/// </summary>
	public class ExecuteScript : Form
	{
		/// <summary>
		/// Null until SetProfile runs; buttonExecute_Click refuses to contact the server while it
		/// is null.
		/// </summary>
		private SelectScriptProfile.VetCellManageProfile m_objProfile = null;
		private System.Windows.Forms.Button buttonSelectProfile;
		private System.Windows.Forms.Label labelProfile;
		private System.Windows.Forms.ListBox listBoxScripts;
		private System.Windows.Forms.Button buttonExecute;

		public ExecuteScript()
		{
			this.InitializeComponent();
		}

		public void SetProfile(SelectScriptProfile.VetCellManageProfile objProfile)
		{
			m_objProfile = objProfile;
			labelProfile.Text = objProfile._strAppId + " / " + objProfile._strUserName;
			listBoxScripts.Items.Clear();
			SQLDatabaseHandler objSqlHandler = new SQLDatabaseHandler();
			SQLiteConnection conn = objSqlHandler.GetConnection("SysazoDbSettings.db3");
			// If the database cannot be opened, the script list stays empty, but the profile is
			// already kept and shown in the label.
			if (conn == null)
			{
				return;
			}
			string strAppId = objProfile._strAppId;
			// Only script names stored under this profile's application id are listed.
			foreach (TABLEColumsScriptNames objScriptName in conn.Table<TABLEColumsScriptNames>().Where(v => v._strAppId == strAppId))
			{
				listBoxScripts.Items.Add(objScriptName._strScriptName);
			}
			conn.Close();
		}

		private void ShowMessage(string strIconName, string strText)
		{
			CustomMessageBox objCustomMessageBox = new CustomMessageBox();
			objCustomMessageBox.SetIconImage(strIconName);
			objCustomMessageBox.SetText(strText);
			objCustomMessageBox.ShowDialog();
		}

		private void buttonSelectProfile_Click(object sender, System.EventArgs e)
		{
			// The picker receives this form as its second argument.
			SelectScriptProfile objSelectScriptProfile = new SelectScriptProfile(true, this);
			objSelectScriptProfile.ShowDialog();
		}

		private void buttonExecute_Click(object sender, System.EventArgs e)
		{
			// Both a profile and a selected script are needed before any connection is opened.
			if (m_objProfile == null || listBoxScripts.SelectedItem == null)
			{
				ShowMessage("Information", "Please select profile and script.");
				return;
			}
			CSocketHandler objSocketHandler = new CSocketHandler();
			string strAnswer = "";
			bool bOk = false;
			bool bAnswered = false;
			try
			{
				// bOk is true only when the server answers ID_OK; a refused request is still
				// followed by a reply string.
				bOk = BackGroundServiceSysazo.SendRequest(objSocketHandler, BackGroundServiceSysazo.ID_EXECUTE_SCRIPT,
					m_objProfile._strAppId, m_objProfile._strUserName, m_objProfile._strPassword, listBoxScripts.SelectedItem.ToString());
				// The reply string is read after the answer tag, whether the server accepted or
				// refused; bAnswered stays false if that read fails or an exception is thrown
				// first.
				bAnswered = objSocketHandler.m_s != null && objSocketHandler.GetStringFromServer(ref strAnswer);
			}
			catch (System.Exception)
			{
			}
			// CloseSocket sits after the try block, so it runs even when SendRequest or the read
			// throws.
			string strError = objSocketHandler.GetError();
			objSocketHandler.CloseSocket();
			// No reply string means the exchange failed, so the socket's own error text is shown
			// instead of a server message.
			if (!bAnswered)
			{
				ShowMessage("Error", "Failed to connect server. " + strError);
				return;
			}
			// A refused request still shows the server's text, but under the error icon.
			ShowMessage(bOk ? "Information" : "Error", strAnswer);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.buttonSelectProfile = new System.Windows.Forms.Button();
			this.labelProfile = new System.Windows.Forms.Label();
			this.listBoxScripts = new System.Windows.Forms.ListBox();
			this.buttonExecute = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonSelectProfile
			// 
			this.buttonSelectProfile.BackColor = System.Drawing.Color.Silver;
			this.buttonSelectProfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSelectProfile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonSelectProfile.Location = new System.Drawing.Point(3, 8);
			this.buttonSelectProfile.Name = "buttonSelectProfile";
			this.buttonSelectProfile.Size = new System.Drawing.Size(97, 25);
			this.buttonSelectProfile.TabIndex = 0;
			this.buttonSelectProfile.Text = "Select Profile";
			this.buttonSelectProfile.UseVisualStyleBackColor = false;
			this.buttonSelectProfile.Click += new System.EventHandler(this.buttonSelectProfile_Click);
			// 
			// labelProfile
			// 
			this.labelProfile.Location = new System.Drawing.Point(106, 14);
			this.labelProfile.Name = "labelProfile";
			this.labelProfile.Size = new System.Drawing.Size(189, 13);
			this.labelProfile.TabIndex = 1;
			// 
			// listBoxScripts
			// 
			this.listBoxScripts.Location = new System.Drawing.Point(3, 41);
			this.listBoxScripts.Name = "listBoxScripts";
			this.listBoxScripts.Size = new System.Drawing.Size(292, 264);
			this.listBoxScripts.TabIndex = 2;
			// 
			// buttonExecute
			// 
			this.buttonExecute.BackColor = System.Drawing.Color.Silver;
			this.buttonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonExecute.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.buttonExecute.Location = new System.Drawing.Point(100, 318);
			this.buttonExecute.Name = "buttonExecute";
			this.buttonExecute.Size = new System.Drawing.Size(97, 25);
			this.buttonExecute.TabIndex = 3;
			this.buttonExecute.Text = "Execute";
			this.buttonExecute.UseVisualStyleBackColor = false;
			this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
			// 
			// ExecuteScript
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(298, 355);
			this.Controls.Add(this.buttonExecute);
			this.Controls.Add(this.listBoxScripts);
			this.Controls.Add(this.labelProfile);
			this.Controls.Add(this.buttonSelectProfile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExecuteScript";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Execute Script";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
