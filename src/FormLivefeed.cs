/*
 * Shows a live feed of event cards in a borderless form. A worker thread polls a local SQLite feed
 * database once a second, collects the rows that are new since its last pass, and hands each one
 * to the UI thread through Invoke. On the UI thread, UpdateListInfo builds a card for each row
 * with CreateControls in a one-column TableLayoutPanel. ListItems keeps the row data, capped at
 * the configured maximum, and ListTableItems keeps the card controls for copying. The form height
 * grows or shrinks by one card per row, and the search box rebuilds the cards from ListItems.
 * Closing sets a volatile stop flag and pumps messages until the worker ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Runtime;
using System.Drawing;
using SQLite;
using TallaNo.WindowsDesktop.Properties;

namespace TallaNo.WindowsDesktop
{
    public class FormLivefeed : Form
    {

        /// <summary>
        /// Cancelable event. OnBar raises it one handler at a time and stops at the first handler
        /// that sets Cancel.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler Bar;
        /// <summary>
        /// Calls each subscriber in order through GetInvocationList. Handlers after a cancelling
        /// one are not called.
        /// </summary>
        protected void OnBar()
        {

            bool blnCancel = false;

            // Bar is null when nobody has subscribed, so nothing is raised.
            if (Bar != null)
            {

                // create the arguments and set the Cancel property to its default value, false.
                System.ComponentModel.CancelEventArgs args =
                    new System.ComponentModel.CancelEventArgs(blnCancel);

                // invoke all of the event handlers
                foreach (System.ComponentModel.CancelEventHandler handler in Bar.GetInvocationList())
                {

                    // call the event handler and watch for error
                    handler(this, args);

                    // if an event handler cancels the operation, break out of the loop
                    if (args.Cancel)
                    {
                        blnCancel = true;
                        break;
                    }

                }

            }

        }

        /// <summary>
        /// Worker thread running GetLiveDataIntoList. It is started from OnCreateControl and waited
        /// on in FormLivefeed_FormClosing.
        /// </summary>
        private Thread m_objThread;
        /// <summary>
        /// Holds one card panel per row in a single column. CreateControls adds the table to the
        /// form.
        /// </summary>
        TableLayoutPanel tableLayoutPanel1 = new TableLayoutPanel();
        /// <summary>
        /// Backdrop behind the table. Its height always follows m_nTableLayoutPanelHeight, together
        /// with the table and the form.
        /// </summary>
        private Panel panelTable = new Panel();
        /// <summary>
        /// Created and started once in the constructor.
        /// </summary>
        private BackGroundServiceSysazo m_objBackGroundServiceSysazo;
        
        /// <summary>
        /// Row data in insertion order, oldest first. UpdateListInfo drops index 0 when the count
        /// exceeds m_nMaxCount, and a search rebuild reads from this list.
        /// </summary>
        public List<cls_rowItem> ListItems;

        /// <summary>
        /// Running height of all cards. Each card adds nPanelSize + 6 = 117 pixels, so three cards
        /// give 351. The form, table and panelTable heights are all set from this value.
        /// </summary>
        int m_nTableLayoutPanelHeight = 0;
        
        /// <summary>
        /// Rows shown since the last rebuild. The copy handler does nothing when this is zero.
        /// </summary>
        int m_nRowCount = 0;
        int m_nTableLayoutPanelWidth = 316;
        int m_nLastRowInsertedIndex = 0;
        int m_nSearchCount = 0;
        /// <summary>
        /// Height of one card panel. The extra 6 per row is the spacing added to the running
        /// height.
        /// </summary>
        int nPanelSize = 111;

        /// <summary>
        /// Written on the UI thread when the form closes and read by the worker on every step. It
        /// is volatile so the worker's loops see the change without caching it.
        /// </summary>
        public volatile bool m_bstopThread;
        private int m_nPointY=3;
        /// <summary>
        /// True until the first UpdateListInfo call, which sizes the panels to the form width once.
        /// </summary>
        private bool m_bFirstCreate = true;
        /// <summary>
        /// Matches a string made only of ASCII digits.
        /// </summary>
        private System.Text.RegularExpressions.Regex rexnumber = new System.Text.RegularExpressions.Regex("^[0-9]+$", System.Text.RegularExpressions.RegexOptions.Compiled);

        private string m_somePref;
        /// <summary>
        /// Maximum rows kept in ListItems and in the table. RetrieveSettings sets it and defaults
        /// to 100.
        /// </summary>
        private int m_nMaxCount;
        /// <summary>
        /// "Default" keeps the stored date text as it is. The three bracketed keys in
        /// ConvertDateForView choose the order of the date parts.
        /// </summary>
        private string m_strDateTimeFormat;
        private ImageList objImageList;
        /// <summary>
        /// Set once the worker has been started, so OnCreateControl starts only one thread.
        /// </summary>
        private bool m_bRunning;

        /// <summary>
        /// Settings are read first so the row cap and date format are in place before any row
        /// arrives.
        /// </summary>
        public FormLivefeed()
        {
            InitializeComponent();
            Text = "Sysazo Windows App";

            RetrieveSettings();

            // Must not be null. The drawing and search code compare against it and lower-case text
            // to match it.
            m_strFilter = "";

            m_bRunning = false;

            objImageList = new ImageList();

            ListItems = new List<cls_rowItem>();
            
            objImageList.ImageSize = new Size(100, 100);
            // Right-clicking the card table offers Copy and Execute Script.
            tableLayoutPanel1.ContextMenuStrip = contextMenuStrip1;
            m_bstopThread = false;

            m_objBackGroundServiceSysazo = new BackGroundServiceSysazo();
            
            m_objBackGroundServiceSysazo.Start();

            // An empty default means "not configured" when the key is missing.
            string strServer = Program.ReadValue("AppServer", "AppServer", "AppServer", "");
            bool bShowServerWarning = false;
            // This one fixed address is treated the same as an empty setting, so it also triggers
            // the server warning.
            if (strServer == "203.0.113.10")
            {
                strServer = "";
            }
            if (strServer.Length == 0)
            {
                bShowServerWarning = true;
            }
            
           // ShowWarning shows its toasts with ShowDialog, so the constructor does not return
           // until the user dismisses them.
           ShowWarning( bShowServerWarning);


            
            // Must exist before the first card is built, because CreateControls appends to it.
            ListTableItems = new List<tbl_rowItem>();
            
          

        }

        /// <summary>
        /// Sets layout properties of the card table and its backdrop, which are created in code
        /// rather than in InitializeComponent.
        /// </summary>
        private void FormLivefeed_Load(object sender, EventArgs e)
        {

            panelTable.BackColor = Color.Aqua;
            panelTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;


            tableLayoutPanel1.Anchor = AnchorStyles.Top |  AnchorStyles.Left |  AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));

            // y = 82 places both just below the search panel, which starts at 56 and is 26 high.
            panelTable.Location = new Point(0, 82);
            tableLayoutPanel1.Location = new Point(0, 82);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.TabIndex = 0;

        }

        /// <summary>
        /// Shows a non-modal toast in the bottom-right corner of the primary screen's working area.
        /// </summary>
        public void ShowMessageInSystray(string strMessage)
        {
            FormPopupToast frm = new FormPopupToast();
            frm.m_strMessage = strMessage;
            frm.StartPosition = FormStartPosition.Manual;
            // The toast's own width and height are subtracted from the corner. For example, a
            // right edge of 1920 and a toast 300 wide give x = 1620.
            frm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - frm.Width,
                                  Screen.PrimaryScreen.WorkingArea.Bottom - frm.Height);
            frm.Show();


        }

        /// <summary>
        /// Makes the image list's images square, with both sides equal to height.
        /// </summary>
        private void SetHeight(int height)
        {
            objImageList.ImageSize = new Size(height, height);
        }
        /// <summary>
        /// Builds one card for the table: a bold title, a read-only description box and an icon on
        /// a stretched background. It appends the card as a new last row, records its controls in
        /// ListTableItems and grows the form by one card. It touches controls, so it must run on
        /// the UI thread.
        /// </summary>
        public void CreateControls(string strComponentName, string strDescription)
        {

            int nLength = strComponentName.Length;
            // Drops the first and last character, so "•Disk•" becomes "Disk". A name shorter than
            // two characters makes Substring throw.
            strComponentName = strComponentName.Substring(1, nLength - 2);

            Label label1 = new Label();
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(52, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(254, 17);
            label1.TabIndex = 2;
            label1.Text = strComponentName;

            RichTextBox richTextBox1 = new RichTextBox();
            richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
           
            richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            richTextBox1.Location = new System.Drawing.Point(57, 31);
            richTextBox1.Name = "richTextBox1";
            richTextBox1.Size = new System.Drawing.Size(245, 70);
            richTextBox1.TabIndex = 3;
            richTextBox1.Text = strDescription;
            richTextBox1.ReadOnly = true;
            richTextBox1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);

            string strColourItem = "";

            // The icon comes from the name when it mentions an anomaly, and otherwise from
            // keywords in the description. Here the description already has the alert name and
            // time prepended by UpdateListInfo.
            if (strComponentName.Contains("Anomaly Detected"))
            {
                strColourItem = "AnomalyAnalysis.png";
            }
            else
            {
               strColourItem = GetColour(strDescription);
            }

            PictureBox pictureBox1 = new PictureBox();
            // Maps the icon file name from GetColour to an embedded resource. Any name not listed
            // falls back to the Modify01 image.
            if (strColourItem == "notification.png")
            {
                
                pictureBox1.Image = Properties.Resources.notification;

            }
            else if (strColourItem == "Modify01.png")
            {
               
                pictureBox1.Image = Properties.Resources.Modify01;
             
            }
            else if (strColourItem == "accessdenied.png")
            {
               
                pictureBox1.Image = Properties.Resources.accessdenied;
             
            }
            else if (strColourItem == "FileRead.png")
            {
               
                pictureBox1.Image = Properties.Resources.FileRead;
             
            }
            else if (strColourItem == "Updated01.png")
            {
       
                pictureBox1.Image = Properties.Resources.Updated01;
             
            }
            else if (strColourItem == "Create.png")
            {
              
                pictureBox1.Image = Properties.Resources.Create;
             
            }
            else if (strColourItem == "Copied01.png")
            {
               
                pictureBox1.Image = Properties.Resources.Copied01;
             
            }
            else if (strColourItem == "Viwed01.png")
            {
                
                pictureBox1.Image = Properties.Resources.Viwed01;
             
            }
            else if (strColourItem == "Moved01.png")
            {
          
                pictureBox1.Image = Properties.Resources.Moved01;
            
            }
            else if (strColourItem == "Renamed01.png")
            {
             
                pictureBox1.Image = Properties.Resources.Renamed01;
          
            }
            else if (strColourItem == "Delete01.png")
            {
          
                pictureBox1.Image = Properties.Resources.Delete01;
             
            }
            else if (strColourItem == "AnomalyAnalysis.png")
            {
                
                pictureBox1.Image = Properties.Resources.AnomalyAnalysis;
             
            }
            else
            {
                pictureBox1.Image = Properties.Resources.Modify01;
              
            }


            pictureBox1.Location = new System.Drawing.Point(9, 44);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(40, 40);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;

            Panel panel1 = new Panel();


            PictureBox pictureBox2 = new PictureBox();
            
            pictureBox2.Location = new System.Drawing.Point(280, 31);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(10, 50);
            pictureBox2.TabIndex = 2;
            pictureBox2.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                            | AnchorStyles.Right)));
         
            
            panel1.Controls.Add(pictureBox1);
           
            panel1.Controls.Add(label1);
           
            panel1.Controls.Add(richTextBox1);
            
            // Fill docking makes the card take the size of its table cell.
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(309,nPanelSize);
            panel1.TabIndex = 0;

        richTextBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                            | AnchorStyles.Right)));

            panel1.BackgroundImage = Properties.Resources.Rectangle_8;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;

            // Grows the row count first so the new card lands in the last row. On an empty table,
            // RowCount goes from 0 to 1 and the card is placed in row 0.
            tableLayoutPanel1.RowCount = tableLayoutPanel1.RowCount + 1;

            tableLayoutPanel1.Controls.Add(panel1, 0, tableLayoutPanel1.RowCount - 1);

            tbl_rowItem rowItem=new FormLivefeed.tbl_rowItem (panel1, pictureBox1, label1, richTextBox1);
            ListTableItems.Add(rowItem);
            
            // Each card adds 117 pixels to the running height, and the form, table and backdrop
            // are all resized to it.
            m_nTableLayoutPanelHeight += nPanelSize + 6;
            this.Height = m_nTableLayoutPanelHeight;
            tableLayoutPanel1.Height = m_nTableLayoutPanelHeight;
            panelTable.Height = m_nTableLayoutPanelHeight;
            this.Controls.Add(tableLayoutPanel1);
       
            tableLayoutPanel1.ResumeLayout(false);
           
           
        }
        /// <summary>
        /// Runs on the UI thread, usually through Invoke from the worker. It shows one row and then
        /// keeps ListItems and the table within m_nMaxCount.
        /// </summary>
        public void UpdateListInfo(string strSoftwareName,string strComponentName, string strDescription, int nImage, string strDateTime, int nid, string strImageSource,string strAlertName )
        {

            // Combines the card text as alert name, time and description on separate lines. For
            // example, "A", "T" and "D" become "A\r\nT\r\nD". This combined text is what ListItems
            // stores.
            strDescription = strAlertName + "\r\n" + strDateTime+"\r\n"+strDescription;
            // Sizes the panels once, 2 pixels narrower than the form.
            if (m_bFirstCreate)
            {
                this.Height = m_nTableLayoutPanelHeight;
                panelTable.Width = this.Width - 2;
                panelTable.Height = m_nTableLayoutPanelHeight;
                tableLayoutPanel1.Width = this.Width - 2;
                tableLayoutPanel1.Height = m_nTableLayoutPanelHeight;
               

                m_bFirstCreate = false;
            }
            
               CreateControls(strComponentName, strDescription);
            
            // When the form is closing, the card is already built but the bookkeeping below is
            // skipped.
            if (m_bstopThread )
            {
                return;
            }
            
            m_nRowCount++;
            m_nLastRowInsertedIndex = m_nRowCount;
            ListItems.Add(new cls_rowItem(strSoftwareName,strComponentName, strDescription, nImage, strDateTime, nid,strImageSource,strAlertName));
            // With a cap of 100, adding the 101st row removes the oldest one at index 0.
            if (ListItems.Count > m_nMaxCount)
            {
                ListItems.RemoveAt(0);
            }
            // Controls[0] is the oldest card because cards are appended. Disposing it removes it
            // from the table. ListTableItems then drops its disposed entry, and the height shrinks
            // by 117.
            if (tableLayoutPanel1.Controls.Count > m_nMaxCount)
            {
                tableLayoutPanel1.Controls[0].Dispose();
                ListTableItems.RemoveAll(rowItem => rowItem.panel.IsDisposed);
                m_nTableLayoutPanelHeight -= nPanelSize + 6;
                this.Height = m_nTableLayoutPanelHeight;
                tableLayoutPanel1.Height = m_nTableLayoutPanelHeight;
                panelTable.Height = m_nTableLayoutPanelHeight;
            }
           
            m_nSearchCount++;

        }

        /// <summary>
        /// Hides the table during a batch of inserts so the cards appear together when ShowLayout
        /// runs.
        /// </summary>
        public void HideLayout()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            panelTable.Visible = false;
            tableLayoutPanel1.Visible = false;
        }
        /// <summary>
        /// Called through Invoke, so it runs on the UI thread. The one-second sleep holds the UI
        /// before the table is shown again.
        /// </summary>
        public void ShowLayout()
        {
            Thread.Sleep(1000);
            tableLayoutPanel1.Visible = true;
            panelTable.Visible = true;
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
        }
        /// <summary>
        /// Chooses an icon file name from keywords in the lower-cased text. Checks run in a fixed
        /// order and the first match wins. For example, "read: x deleted by y" returns FileRead.png
        /// because the "read:" group is tested first. Text matching nothing returns Modify01.png.
        /// </summary>
        private string GetColour(string strText)
        {
            strText = strText.ToLower();
            // Both phrases must be present for this summary notice to get the notification icon.
            if (strText.Contains("there are ") && strText.Contains("more events. please see the "))
            {
                return "notification.png";
            }
            if (strText.Contains("start time:") && strText.Contains("end time: "))
            {
                return "notification.png";
            }
            if (strText.Contains("file security change") || strText.Contains("folder security change"))
            {
                return "Modify01.png";
            }
            // These colon keywords are checked as one group, then split so each gets its own icon.
            if (strText.Contains("read:") ||
                strText.Contains("content view:") ||
                strText.Contains("created:") ||
                strText.Contains("deleted:") ||
                strText.Contains("removed:") ||
                strText.Contains("renamed:") ||
                strText.Contains("moved:") ||
                strText.Contains("change (permissions):") ||
                strText.Contains("modified:")
                )
            {
                if (strText.Contains("read:") ||
                strText.Contains("content view:"))
                {
                    return "FileRead.png";
                }
                if (strText.Contains("created:"))
                {
                    return "Create.png";
                }
                if (strText.Contains("deleted:")
                || strText.Contains("removed:"))
                {
                    return "Delete01.png";
                }
                if (strText.Contains("renamed:"))
                {
                    return "Renamed01.png";
                }
                if (strText.Contains("moved:"))
                {
                    return "Moved01.png";
                }
                if (strText.Contains("change (permissions):") ||
                strText.Contains("modified:"))
                {
                    return "Modify01.png";
                }
            }
            if (strText.Contains("(denied)"))
            {
                return "accessdenied.png";
            }
            if (strText.Contains("denied by"))
            {
                return "accessdenied.png";
            }
            if (strText.Contains("file read"))
            {
                return "FileRead.png";
            }
            if (strText.Contains("updated by "))
            {
                return "Updated01.png";
            }
            if (strText.Contains("created by " ) 
             || strText.Contains("added by ") 
             || strText.Contains("attached by ") 
             || strText.Contains("backup by ")
             || strText.Contains("bring by ")
             || strText.Contains("restored by ")
             || strText.Contains("inherited by ")
             || strText.Contains("granted by ")
                )
            {
                return "Create.png";
            }

            if (strText.Contains("copied by "))
            {
                return "Copied01.png";
            }
            if (strText.Contains("viewed by "))
            {
                return "Viwed01.png";
            }
            if (strText.Contains("changed by "))
            {
                return "Modify01.png";
            }
            if (strText.Contains("moved by "))
            {
                return "Moved01.png";
            }
            if (strText.Contains("renamed by "))
            {
                return "Renamed01.png";
            }
            // "movedtodeleteditems by " does not contain "moved by ", so such text reaches this
            // group and gets the delete icon.
            if (strText.Contains("deleted:") ||
                strText.Contains("deleted by ") 
             || strText.Contains("dropped by ") 
             || strText.Contains("discarded by ")
             || strText.Contains("failed by ")
             || strText.Contains("removed by ")
             || strText.Contains("disabled by ")
             || strText.Contains("detached by ")
             || strText.Contains("offline by ")
             || strText.Contains("inheritance by ")
             || strText.Contains("deleted by ")
             || strText.Contains("stopped by ")
             || strText.Contains("revoked by ")
             || strText.Contains("movedtodeleteditems by ")
                )
            {
                return "Delete01.png";
            }
            if (strText.Contains("modified by ") 
                 || strText.Contains("altered by "))
            {
                return "Modify01.png";
            }
            return "Modify01.png";
            
        }
        /// <summary>
        /// Rebuilds the date part of "date time" text in the configured order and keeps the
        /// original time text. The result is "invalid" when there is no space or the text does not
        /// parse in the current culture.
        /// </summary>
        private string ConvertDateForView(string strDate)
        {
            string strDateFormat = m_strDateTimeFormat;
            DateTime dt;
            if (strDate.IndexOf(" ") < 0 || !DateTime.TryParse(strDate, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat, System.Globalization.DateTimeStyles.None, out dt))
            {
                return "invalid";
            }
            // Takes everything from the first space on, leading space included, so the time is
            // appended exactly as stored.
            string strTime = strDate.Substring(strDate.IndexOf(" "), strDate.Length - strDate.IndexOf(" "));

            int year = dt.Year;
            int month = dt.Month;
            int day = dt.Day;

            string strYear = year.ToString();
            string strMonth = month.ToString();
            string strDay = day.ToString();


            if ((!rexnumber.IsMatch(strYear))
            || (!rexnumber.IsMatch(strYear))
            || (!rexnumber.IsMatch(strYear)))
            {
                return "invalid";
            }


            // Parts come from int.ToString and are not zero-padded. For example, month 3 and day 5
            // give "5/3/" plus the year for the day-first format.
            if (strDateFormat == "[YYYY]-[MM]-[DD]")
            {
                return (strYear + "/" + strMonth + "/" + strDay + strTime);
            }

            if (strDateFormat == "[MM]-[DD]-[YYYY]")
            {
                return (strMonth + "/" + strDay + "/" + strYear + strTime);
            }

            if (strDateFormat == "[DD]-[MM]-[YYYY]")
            {
                return (strDay + "/" + strMonth + "/" + strYear + strTime);
            }
            // "Default" and any unrecognised format return the input unchanged.
            return strDate;
        }

        /// <summary>
        /// Starts the polling worker. Threads are foreground by default, so the process stays alive
        /// until the worker exits.
        /// </summary>
        private void RefreshLiveDataInList()
        {
            

            m_objThread = new Thread(GetLiveDataIntoList);
            m_objThread.Start();

        }

        /// <summary>
        /// Reloads the date format and the row cap. Defaults are set before each try block, so a
        /// failed read or bad value keeps them. For example, a cap of "abc" throws FormatException
        /// and stays at 100. It is called again after each settings dialog, and a new cap takes
        /// effect at the next insert.
        /// </summary>
        public void RetrieveSettings()
        {
            m_somePref = "YES";
            m_strDateTimeFormat = "Default";
            try
            {
                string strDBDefaultValue =   Program.ReadValue("DateTimeFormat", "DateTimeFormat", "DateTimeFormat", "Default");
               
                m_strDateTimeFormat = strDBDefaultValue;

            }
            catch (Exception)
            {
            }

            m_nMaxCount = 100;
            try
            {
                string strMaxCount = Program.ReadValue("MaxCountFeed", "MaxCountFeed", "MaxCountFeed", "100");
               
                m_nMaxCount = Convert.ToInt32(strMaxCount);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the settings database, checks whether the profile table has at least one row,
        /// closes the connection, then shows up to two modal toasts. It shows the server notice
        /// when asked and the profile notice when no row exists. If no connection is returned,
        /// neither toast appears. Exceptions are swallowed.
        /// </summary>
        public static void ShowWarning(bool bShowServerWarning)
        {
            SQLDatabaseHandler sQLDatabaseHandler = new SQLDatabaseHandler();

            SQLiteConnection objConnection = sQLDatabaseHandler.GetConnection("SysazoDbSettings.db3");
            if (objConnection != null)
            {

                TableQuery<TABLEColumsSettings> objListTABLEColumsSettings = objConnection.Table<TABLEColumsSettings>();
                bool bProfileFound = false;
                try
                {
                    
                    FormPopupToast frm;
                    // The loop only detects whether a first row exists. It stops at that row.
                    foreach (var item in objListTABLEColumsSettings)
                    {
                        
                        bProfileFound = true;
                        break;
                    }
                    // Closed before the dialogs so the connection is not held while the user reads
                    // them.
                    objConnection.Close();
                    if (bShowServerWarning)
                    {
                        frm = new FormPopupToast();
                        frm.m_strMessage = "No App server configure, please provide App Server information using Settings option in menu.";
                        frm.StartPosition = FormStartPosition.Manual;
                        frm.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - frm.Width,
                                              Screen.PrimaryScreen.WorkingArea.Bottom - frm.Height);
                        frm.ShowDialog();
                    }
                    if (!bProfileFound)
                    {
                        FormPopupToast frmo = new FormPopupToast();
                        frmo.m_strMessage = "No Profile added, please add profile using Manage Profile option in menu.";
                        frmo.StartPosition = FormStartPosition.Manual;
                        frmo.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - frmo.Width,
                                              Screen.PrimaryScreen.WorkingArea.Bottom - frmo.Height);
                        frmo.ShowDialog();
                    }
                    
                }

                catch (Exception)
                {


                }
                
            }
        }

        /// <summary>
        /// Starts the worker once, when the form's control is first created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (!m_bRunning)
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                RefreshLiveDataInList();
            }
            m_bRunning = true;
        }

        private void FormLivefeed_Resize(object sender, EventArgs e)
        {
          
        }

        private void manageProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormManageProfileList objFormManageProfile = new FormManageProfileList();
            objFormManageProfile.ShowDialog();
        }

        /// <summary>
        /// Re-reads the settings after the dialog closes so changes apply to later rows.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSettings objCSettings = new FormSettings();
            objCSettings.ShowDialog();

            RetrieveSettings();
        }

        
        /// <summary>
        /// Stops the worker before the form goes away. Messages are pumped instead of blocking on
        /// the thread, because the worker uses Invoke on this UI thread and would otherwise wait
        /// forever.
        /// </summary>
        private void FormLivefeed_FormClosing(object sender, FormClosingEventArgs e)
        {

            m_bstopThread = true;
            do
            {
                Application.DoEvents();
            } while (m_objThread.IsAlive);
        }

        /// <summary>
        /// Owner-draws one list item as a card. The item must be a cls_rowItem. Drawing order is
        /// background, border, icon, then the title, alert, time and description text.
        /// </summary>
        private void vetlist_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int X = e.Item.Position.X;
            // Text rows are offset from Y. Title at Y+5, alert at Y+25, time at Y+35, and the
            // description box from Y+50.
            int Y = e.Item.Position.Y + 5;

            int ImageWidth = e.Item.Bounds.Width;
            // The description box is 80 narrower than the item and Bounds.Height − 65 high. That
            // is 30 taken here and 35 more below.
            int ImageHeight = e.Item.Bounds.Height - 30;

            cls_rowItem rowItem = (cls_rowItem)e.Item;
            string strImageSource;
            string strComponentName;
            string strDateTime;
            string strDescription;
            string strAlertName;

            strImageSource = rowItem.strImageSource;
            strComponentName = rowItem.strComponentName;
            strDateTime = rowItem.strDateTime;
            strDescription = rowItem.strDescription;
            strAlertName = rowItem.strAlertName;
            // An alert name containing "<NO>" is drawn as blank.
            if (strAlertName.Contains("<NO>"))
            {
                strAlertName = "";
            }
            
            // White background first. Selected items are then painted light gray over it.
            e.Graphics.FillRectangle(Brushes.White, e.Bounds);

            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
            }
            Pen objPen = new Pen(Color.LightGray);
            e.Graphics.DrawRectangle(objPen, e.Bounds);

            // Icon is 45×45 at X+7, Y+30. Unknown names draw Modify01.
            if (strImageSource == "notification.png")
            {
                e.Graphics.DrawImage(Properties.Resources.notification, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "Modify01.png")
            {
                e.Graphics.DrawImage(Properties.Resources.Modify01, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "accessdenied.png")
            {
                e.Graphics.DrawImage(Properties.Resources.accessdenied, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "FileRead.png")
            {
                e.Graphics.DrawImage(Properties.Resources.FileRead, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "Updated01.png")
            {
                e.Graphics.DrawImage(Properties.Resources.Updated01, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "Create.png")
            {
                e.Graphics.DrawImage(Properties.Resources.Create, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "Copied01.png")
            {
                e.Graphics.DrawImage(Properties.Resources.Copied01, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "Viwed01.png")
            {
                e.Graphics.DrawImage(Properties.Resources.Viwed01, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "Moved01.png")
            {
                e.Graphics.DrawImage(Properties.Resources.Moved01, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "Renamed01.png")
            {
                e.Graphics.DrawImage(Properties.Resources.Renamed01, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "Delete01.png")
            {
                e.Graphics.DrawImage(Properties.Resources.Delete01, X + 2 + 5, Y + 30, 45, 45);
            }
            else if (strImageSource == "AnomalyAnalysis.png")
            {
                e.Graphics.DrawImage(Properties.Resources.AnomalyAnalysis, X + 2 + 5, Y + 30, 45, 45);
            }
            else
            {
                e.Graphics.DrawImage(Properties.Resources.Modify01, X + 2 + 5, Y + 30, 45, 45);
            }


            Font myFont1 = new Font("Arial", 8);
            Font myFont2 = new Font("Arial", 8);
            Font myFont3 = new Font("Arial", 8);
            Font myFont4 = new Font("Arial", 8, FontStyle.Bold);
            SolidBrush blackBrush = new SolidBrush(Color.Black);

            SolidBrush grayBrush = new SolidBrush(System.Drawing.Color.Gray);
            SolidBrush redBrush = new SolidBrush(System.Drawing.Color.Red);

            // With a filter, each field that contains it is drawn in red and the rest in gray.
            // Without a filter, all fields are black. The filter is lower-case, so each field is
            // lower-cased before the test.
            if (m_strFilter != "")
            {
                string strComponentNameWithFilter = strComponentName.ToLower();
                string strAlertNameWithFilter = strAlertName.ToLower();
                string strDateTimeWithFilter = strDateTime.ToLower();
                string strDescriptionWithFilter = strDescription.ToLower();

                if (strComponentNameWithFilter.Contains(m_strFilter))
                {
                    e.Graphics.DrawString(strComponentName, myFont4, redBrush, new Point(X + 10 + 45 + 5, Y + 5));
                }
                else
                {
                    e.Graphics.DrawString(strComponentName, myFont4, grayBrush, new Point(X + 10 + 45 + 5, Y + 5));
                }

                if (strAlertNameWithFilter.Contains(m_strFilter))
                {
                    e.Graphics.DrawString(strAlertName, myFont3, redBrush, new Point(X + 10 + 45 + 5 + 5,
                                                                         Y + 5 + 15 + 5 + 0));
                }
                else
                {
                    e.Graphics.DrawString(strAlertName, myFont1, grayBrush, new Point(X + 10 + 45 + 5 + 5,
                                                                          Y + 5 + 15 + 5 + 0));
                }

                if (strDateTimeWithFilter.Contains(m_strFilter))
                {
                    e.Graphics.DrawString(strDateTime, myFont3, redBrush, new Point(X + 10 + 45 + 5 + 5,
                                                                         Y + 5 + 15 + 5 + 10));
                }
                else
                {
                    e.Graphics.DrawString(strDateTime, myFont1, grayBrush, new Point(X + 10 + 45 + 5 + 5,
                                                                          Y + 5 + 15 + 5 + 10));
                }

                if (strDescriptionWithFilter.Contains(m_strFilter))
                {
                    e.Graphics.DrawString(strDescription, myFont3, redBrush,
                    new Rectangle(X + 10 + 45 + 5 + 5,
                        Y + 5 + 15 + 15 + 5 + 5 + 5, ImageWidth - 50 - 30, ImageHeight - 35));

                }
                else
                {
                    e.Graphics.DrawString(strDescription, myFont2, grayBrush,
                   new Rectangle(X + 10 + 45 + 5 + 5,
                       Y + 5 + 15 + 15 + 5 + 5 + 5, ImageWidth - 50 - 30, ImageHeight - 35));

                }
            }
            else
            {
                e.Graphics.DrawString(strComponentName, myFont4, blackBrush, new Point(X + 10 + 45 + 5, Y + 5));

                e.Graphics.DrawString(strAlertName, myFont1, blackBrush, new Point(X + 10 + 45 + 5 + 5,
                                                                     Y + 5 + 15 + 5 + 0));
                e.Graphics.DrawString(strDateTime, myFont1, blackBrush, new Point(X + 10 + 45 + 5 + 5,
                                                                      Y + 5 + 15 + 5 + 10));

                e.Graphics.DrawString(strDescription, myFont2, blackBrush,
                    new Rectangle(X + 10 + 45 + 5 + 5,
                        Y + 5 + 15 + 15 + 5 + 5 + 5, ImageWidth - 50 - 30, ImageHeight - 35));
            }


        }

        /// <summary>
        /// Keeps the lower-cased filter and swaps the box icon. Typing text only changes the icon;
        /// filtering happens on Enter in textBox1_KeyDown.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            m_strFilter = textBox1.Text;
            m_strFilter = m_strFilter.ToLower();

            if (string.IsNullOrEmpty(m_strFilter))
            {
                pictureBox1.Image = Properties.Resources.Search;

                // Skips the rebuild when the text was the placeholder, for example when a click
                // cleared "Search....".
                if (m_strLastSearch != "Search....")
                {
                    try
                    {
                        HideLayout();

                        // Disposes from the end because each disposed card leaves the collection
                        // and shifts the later indices.
                        for (int i = tableLayoutPanel1.Controls.Count - 1; i >= 0; i--)
                        {
                            tableLayoutPanel1.Controls[i].Dispose();
                        }

                        tableLayoutPanel1.Controls.Clear();
                        // Resetting RowCount makes CreateControls start again at row 0.
                        // ListTableItems keeps the disposed entries, and the copy handler skips
                        // them by IsDisposed.
                        tableLayoutPanel1.RowCount = 0;
                        m_nRowCount = 0;
                        m_nLastRowInsertedIndex = 0;
                        m_nSearchCount = 0;

                        m_nTableLayoutPanelHeight = 0;

                        this.Height = m_nTableLayoutPanelHeight;
                        panelTable.Height = m_nTableLayoutPanelHeight;
                        tableLayoutPanel1.Height = m_nTableLayoutPanelHeight;

                        // With an empty filter, Contains("") is true for every field, so every
                        // stored row is rebuilt. This restores the full list.
                        foreach (cls_rowItem item in ListItems.Where(i => i._strComponentName.ToLower().Contains(m_strFilter)
                            || i._strDateTime.ToLower().Contains(m_strFilter)
                            || i._strDescription.ToLower().Contains(m_strFilter)
                            || i._strAlertName.ToLower().Contains(m_strFilter)))
                        {
                            CreateControls(item._strComponentName, item._strDescription);
                            m_nRowCount++;
                            m_nLastRowInsertedIndex = m_nRowCount;

                            m_nSearchCount++;
                        }
                        ShowLayout();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                pictureBox1.Image = Properties.Resources.Remove16x16;
            }
        }

        /// <summary>
        /// Polls the feed database until the stop flag is set. Each pass reads all rows newest
        /// first and collects those that pass the checks. It stops at the newest row of the
        /// previous pass, then replays the collected rows oldest first through UpdateListInfo. For
        /// example, rows C,B,A are all shown on the first pass. Later, with D,C,B,A, only D is
        /// shown because the scan stops at C.
        /// </summary>
        private void GetLiveDataIntoList()
        {
            // Holds the newest qualifying row of the last pass. It starts empty, so the first pass
            // scans the whole table.
            cls_rowItem prevRowItem = new cls_rowItem("", "", "", 0, "", 0, "","");
            while (!m_bstopThread)
            {
                SQLiteConnection objConnection = null;
                try
                {
                    SQLDatabaseHandler sQLDatabaseHandler = new SQLDatabaseHandler();
                    objConnection = sQLDatabaseHandler.GetConnection("SysazoDbLiveFeed.db3");
                    // With no connection, it waits 3 seconds instead of the usual 1 and tries
                    // again.
                    if (objConnection == null)
                    {
                        Thread.Sleep(3000);
                        continue;
                    }

                    // Ordered by the stored date text, newest first, so the scan can stop at the
                    // marker row.
                    TableQuery<TABLEColumsLiveFeeds> objListTABLEColumsLiveFeeds = objConnection.Table<TABLEColumsLiveFeeds>().OrderByDescending(x => x._strDateTime);
                    List<cls_rowItem> lstRowItems = new List<cls_rowItem>();

                    bool bFirstTime = true;
                    bool bFreshStart = false;

                    int RowImage = 0;
                    string RowComponentName = "";
                    string RowDateTime = "";
                    string RowDescription = "";
                    string RowSoftwareName = "";
                    string RowAlertName = "";

                    int RowNid = 0;

                    for (int j = 0; j < objListTABLEColumsLiveFeeds.Count(); j++)
                    {

                        if (m_bstopThread)
                        {
                            break;
                        }

                        TABLEColumsLiveFeeds cTABLEColumsLiveFeeds = objListTABLEColumsLiveFeeds.ElementAt(j);

                        int nImage = cTABLEColumsLiveFeeds._nImage;
                        string strComponentName = cTABLEColumsLiveFeeds._strComponentName;
                        string strDateTime = cTABLEColumsLiveFeeds._strDateTime;
                        string strDescription = cTABLEColumsLiveFeeds._strDIscription;
                        string strSoftwareName = cTABLEColumsLiveFeeds._strSoftwareName;
                        string strAlertName = cTABLEColumsLiveFeeds._strAlertName;
                        int nid = cTABLEColumsLiveFeeds.Id;

                        // Rows qualify only when the name begins or ends with a bullet, the
                        // description is non-empty and not "error", and the alert name is empty or
                        // begins with "Alert Name". The date must also convert without giving
                        // "invalid".
                        if ((strComponentName.StartsWith("•") ||
                            strComponentName.EndsWith("•")))
                        {
                         
                            if (!string.IsNullOrEmpty(strDescription) && strDescription != "error")
                            {

                                if (string.IsNullOrEmpty(strAlertName) ||
                                    strAlertName.StartsWith("Alert Name"))
                                {

                                    string strDateToView = ConvertDateForView(strDateTime);
                                    if (strDateToView != "invalid")
                                    {
                                        // With the "Default" format the stored text is shown as it
                                        // is, even though it still had to parse.
                                        if (m_strDateTimeFormat == "Default" )
                                        {
                                            strDateToView = strDateTime;
                                        }
                                        // The first qualifying row is the newest one. It becomes
                                        // the next pass's marker even when it equals the current
                                        // marker.
                                        if (bFirstTime)
                                        {
                                            bFirstTime = false;
                                            bFreshStart = true;

                                            RowImage = nImage;
                                            RowComponentName = strComponentName;
                                            RowDateTime = strDateTime;
                                            RowDescription = strDescription;
                                            RowSoftwareName = strSoftwareName;
                                            RowAlertName = strAlertName;

                                            RowNid = nid;
                                        }

                                        // All seven fields must match the marker. Everything from
                                        // here on is older and was already shown, so the scan
                                        // ends.
                                        if ((prevRowItem.nImage == nImage) &&
                                            (prevRowItem.strComponentName == strComponentName) &&
                                            (prevRowItem.strDateTime == strDateTime) &&
                                            (prevRowItem.strDescription == strDescription) &&
                                             (prevRowItem.strSoftwareName == strSoftwareName) &&
                                             (prevRowItem.strAlertName == strAlertName) &&
                                            (prevRowItem.nid == nid))
                                        {

                                            break;
                                        }
                                        string strImageColour = "";
                                        

                                        if (strComponentName.Contains("Anomaly Detected"))
                                        {
                                            strImageColour = "AnomalyAnalysis.png";
                                        }
                                        else
                                        {
                                            strImageColour = GetColour(strDescription);
                                        }
                                        // The row carries the converted date and an icon chosen
                                        // from the raw description.
                                        lstRowItems.Add(new cls_rowItem(strSoftwareName, strComponentName,
                                            strDescription, nImage, strDateToView, nid, strImageColour, strAlertName));
                                    }
                                }

                            }
                        }
                    }
                    // Closed before the UI work so the database is not held while rows are drawn.
                    objConnection.Close();

                    if (m_bstopThread)
                    {
                        break;
                    }
                    // The marker moves only when this pass saw at least one qualifying row.
                    if (bFreshStart)
                    {
                        prevRowItem.nImage = RowImage;
                        prevRowItem.strComponentName=RowComponentName;
                        prevRowItem.strDateTime=RowDateTime;
                        prevRowItem.strDescription=RowDescription;
                        prevRowItem.strSoftwareName=RowSoftwareName;
                        prevRowItem.strAlertName = RowAlertName;
                        prevRowItem.nid = RowNid;
                    }
                    bool bSomeRecordWritten = false;

                    if (lstRowItems.Count != 0)
                    {
                        // Counts down once per replayed row and reaches 0 only when every row was
                        // replayed. For example, 3 rows go 3→2→1→0. If a stop ends the loop early,
                        // ShowLayout is skipped.
                        int iIndex = lstRowItems.Count;

                        // On the worker thread InvokeRequired is true, so the call is marshalled
                        // and waits for the UI thread to finish.
                        if (this.InvokeRequired)
                        {
                            HideLayoutCallback d = new HideLayoutCallback(HideLayout);
                            this.Invoke(d);
                        }
                        else
                        {
                            HideLayout();
                        }

                        // Replays from the end of the list, so the oldest new row is appended
                        // first and the newest ends up last.
                        for (int j = lstRowItems.Count - 1; j >= 0; j--)
                        {
                            iIndex--;
                            if (m_bstopThread)
                            {
                                break;
                            }
                            cls_rowItem rowItemTmp = lstRowItems[j];

                            int nImage = rowItemTmp.nImage;
                            string strComponentName = rowItemTmp.strComponentName;
                            string strDateTime = rowItemTmp.strDateTime;
                            string strDescription = rowItemTmp.strDescription;
                            string strSoftwareName = rowItemTmp.strSoftwareName;
                            int nid = rowItemTmp.nid;
                            string strImageSource = rowItemTmp.strImageSource;
                            string strAlertName = rowItemTmp.strAlertName;

                            bSomeRecordWritten = true;
                            if (this.InvokeRequired)
                            {
                                UpdateListInfoCallback u = new UpdateListInfoCallback(UpdateListInfo);
                                this.Invoke(u, strSoftwareName, strComponentName, strDescription, nImage,
                                    strDateTime, nid, strImageSource,strAlertName);
                            }
                            else
                            {
                                UpdateListInfo(strSoftwareName, strComponentName, strDescription, nImage,
                                    strDateTime, nid, strImageSource,strAlertName);
                            }

                            
                        }
                        if (iIndex <= 0)
                        {
                            if (!m_bstopThread)
                            {
                                if (this.InvokeRequired)
                                {
                                    ShowLayoutCallback a = new ShowLayoutCallback(ShowLayout);
                                    this.Invoke(a);
                                }
                                else
                                {
                                    ShowLayout();
                                }
                            }
                        }
                       
                    }
                    // Runs only when this pass sent at least one row to the UI. Its errors are
                    // ignored so polling goes on.
                    if (bSomeRecordWritten)
                    {
                        try
                        {
                            SQLDatabaseHandler objSQLDatabaseHandler = new SQLDatabaseHandler();

                            objSQLDatabaseHandler.RemoveLastRecords();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (objConnection != null)
                    {
                        objConnection.Close();
                    }
                }
                // One-second pause between passes, skipped when stopping so the thread exits
                // promptly.
                if (!m_bstopThread)
                {
                    Thread.Sleep(1000);
                }
               
            }
          
        }

       
        /// <summary>
        /// Holds the controls of one card so the copy handler can read its title and description
        /// later.
        /// </summary>
        public class tbl_rowItem
        {
            private Panel _panel;
            private PictureBox _pictureBox;
            private Label _label;
            RichTextBox _richTextBox;

            public tbl_rowItem(Panel panel,PictureBox pictureBox,Label label,RichTextBox richEditBox)
            {
                _panel = panel;
                _pictureBox = pictureBox;
                _label = label;
                _richTextBox = richEditBox;
            }

            public Panel panel
            {
                get { return _panel; }
                set { _panel = value; }
            }
            
            public PictureBox pictureBox
            {
                get { return _pictureBox; }
                set { _pictureBox = value; }
            }
            
            public Label label
            {
                get { return _label; }
                set { _label = value; }
            }
           
            public RichTextBox richTextBox
            {
                get { return _richTextBox; }
                set { _richTextBox = value; }
            }

        }


        /// <summary>
        /// Delegate types used with Control.Invoke to run these methods on the UI thread from the
        /// worker.
        /// </summary>
        private delegate void HideLayoutCallback();
        private delegate void ShowLayoutCallback();

        private delegate void UpdateListInfoCallback(string strSoftwareName,
            string strComponentName, string strDescription, int nImage,
            string strDateTime, int nid, string strImageSource,string strAlertName);

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About objAbout = new About();
            objAbout.ShowDialog();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string targetURL = "http://www.vendor.example/help/mobile-app-faq.html";
            // Passes the address to the shell, which opens it with the system's default handler.
            System.Diagnostics.Process.Start(targetURL);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Clearing the box raises TextChanged with an empty filter.
            textBox1.Text = "";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            FormManageProfileList objFormManageProfile = new FormManageProfileList();
            objFormManageProfile.ShowDialog();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
            FormSettings objCSettings = new FormSettings();
            objCSettings.ShowDialog();

            RetrieveSettings();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            About objAbout = new About();
            objAbout.ShowDialog();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            string targetURL = "http://www.vendor.example/help/mobile-app-faq.html";
            System.Diagnostics.Process.Start(targetURL);
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
        /// <summary>
        /// Lower-cased search text. Empty means no filter.
        /// </summary>
        private string m_strFilter;
        /// <summary>
        /// Text of the box just before the last click or key press. TextChanged compares it with
        /// the placeholder to decide whether to rebuild.
        /// </summary>
        private string m_strLastSearch;
        private void exToolStripMenuItem_Click(object sender, EventArgs e)
        {

            ExecuteScript objExecuteScript = new ExecuteScript();
            objExecuteScript.ShowDialog();

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void FormLivefeed_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Records the text first, so that when the placeholder is cleared here TextChanged sees
        /// "Search...." and skips the rebuild.
        /// </summary>
        private void textBox1_Click(object sender, EventArgs e)
        {
            m_strLastSearch = textBox1.Text;
            if (textBox1.Text == "Search....")
            {
                textBox1.Clear();
            }
            
        }

        /// <summary>
        /// Records the current search first, so clearing the box makes TextChanged rebuild the full
        /// list.
        /// </summary>
        private void pictureBox1_Click_1(object sender, EventArgs e)
        {
            m_strLastSearch = textBox1.Text;
            textBox1.Text = "";

        }



        #region "contextMenuStrip1"

        /// <summary>
        /// Copies the title and description of each card still alive, with a blank line between
        /// cards. Cards removed by the cap or a rebuild are disposed, so they are skipped.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_nRowCount == 0)
            {
                return;
            }
            string strText = "";
            foreach (tbl_rowItem rowItem in ListTableItems)
            {
                if (!rowItem.panel.IsDisposed)
                {
                    strText = strText + rowItem.label.Text + "\r\n" + rowItem.richTextBox.Text + "\r\n\r\n";
                }
            }
            Clipboard.SetText(strText);
        }

        #endregion

        private void executeScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExecuteScript objExecuteScript = new ExecuteScript();
            objExecuteScript.ShowDialog();
        }

        /// <summary>
        /// Every key press records the current text. Enter applies the text as a filter and
        /// rebuilds the cards from ListItems, just as clearing the box does.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            m_strLastSearch = textBox1.Text;
            if (e.KeyCode == Keys.Return)
            {

          
            m_strFilter = textBox1.Text;
            m_strFilter = m_strFilter.ToLower();




            try
            {
                HideLayout();

                // Reverse order because each disposed card leaves the collection.
                for (int i = tableLayoutPanel1.Controls.Count - 1; i >= 0; i--)
                {
                    tableLayoutPanel1.Controls[i].Dispose();
                }

                tableLayoutPanel1.Controls.Clear();
                tableLayoutPanel1.RowCount = 0;
                m_nRowCount = 0;
                m_nLastRowInsertedIndex = 0;
                m_nSearchCount = 0;

                m_nTableLayoutPanelHeight = 0;

                this.Height = m_nTableLayoutPanelHeight;
                panelTable.Height = m_nTableLayoutPanelHeight;
                tableLayoutPanel1.Height = m_nTableLayoutPanelHeight;

                // Matches the filter against the stored name, time, description and alert name,
                // all lower-cased. Only the table is rebuilt; ListItems is unchanged.
                foreach (cls_rowItem i in ListItems.Where(i => i._strComponentName.ToLower().Contains(m_strFilter)
                    || i._strDateTime.ToLower().Contains(m_strFilter)
                    || i._strDescription.ToLower().Contains(m_strFilter)
                     || i._strAlertName.ToLower().Contains(m_strFilter)))
                {
                     CreateControls(i._strComponentName, i._strDescription);
                    m_nRowCount++;
                    m_nLastRowInsertedIndex = m_nRowCount;
                    
                    m_nSearchCount++;

                }
                ShowLayout();
            }
            catch (Exception)
            {
            }

            }
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the context menu, then the form
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer controls: a header panel at the top, a search panel at y 56 with the
        /// text box and its icon, and a context menu offering Copy and Execute Script.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLivefeed));
            this.panel2 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.executeScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.panel2.Controls.Add(this.label8);
            this.panel2.Location = new System.Drawing.Point(0, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(314, 41);
            this.panel2.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(152)))), ((int)(((byte)(215)))));
            this.label8.Location = new System.Drawing.Point(8, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 24);
            this.label8.TabIndex = 25;
            this.label8.Text = "Live Feed";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new System.Drawing.Point(3, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(309, 26);
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = Properties.Resources.Search;
            this.pictureBox1.Location = new System.Drawing.Point(273, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 19);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click_1);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Location = new System.Drawing.Point(5, 7);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(263, 13);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "Search....";
            this.textBox1.Click += new System.EventHandler(this.textBox1_Click);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(0, 0);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.executeScriptToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(156, 44);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copyToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(155, 20);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // executeScriptToolStripMenuItem
            // 
            this.executeScriptToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.executeScriptToolStripMenuItem.Name = "executeScriptToolStripMenuItem";
            this.executeScriptToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.executeScriptToolStripMenuItem.Size = new System.Drawing.Size(155, 20);
            this.executeScriptToolStripMenuItem.Text = "Execute Script";
            this.executeScriptToolStripMenuItem.Click += new System.EventHandler(this.executeScriptToolStripMenuItem_Click);
            // 
            // FormLivefeed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(314, 436);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormLivefeed";
            this.Text = "FormLivefeed";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLivefeed_FormClosing);
            this.Load += new System.EventHandler(this.FormLivefeed_Load);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.FormLivefeed_Scroll);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container for designer components such as the context menu, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel2;
        private Label label8;
        private Panel panel1;
        private PictureBox pictureBox1;
        private TextBox textBox1;
        /// <summary>
        /// Card controls in insertion order. The cap removes disposed entries, but a search rebuild
        /// leaves them in place.
        /// </summary>
        public List<FormLivefeed.tbl_rowItem> ListTableItems;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem executeScriptToolStripMenuItem;

    }
}
