namespace CityWorksTest
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnIxsaTraParse = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.btnIxsaTraTest = new System.Windows.Forms.Button();
            this.btnGeoLocation = new System.Windows.Forms.Button();
            this.btnWebAPI = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnUpdateSR = new System.Windows.Forms.Button();
            this.txtProblemSID = new System.Windows.Forms.TextBox();
            this.btnNewSR = new System.Windows.Forms.Button();
            this.cboWOSearch = new System.Windows.Forms.ComboBox();
            this.txtTempId = new System.Windows.Forms.TextBox();
            this.btnSRSearch = new System.Windows.Forms.Button();
            this.btnGetSR = new System.Windows.Forms.Button();
            this.btnGetServiceStatuses = new System.Windows.Forms.Button();
            this.btnGetWO = new System.Windows.Forms.Button();
            this.btnOpenWO = new System.Windows.Forms.Button();
            this.btnGetWOStatuses = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.dtpExpiry = new System.Windows.Forms.DateTimePicker();
            this.lblExpDate = new System.Windows.Forms.Label();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.lblToken = new System.Windows.Forms.Label();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.lblURL = new System.Windows.Forms.Label();
            this.btnGetToken = new System.Windows.Forms.Button();
            this.lstView = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.button4);
            this.splitContainer1.Panel1.Controls.Add(this.button3);
            this.splitContainer1.Panel1.Controls.Add(this.button2);
            this.splitContainer1.Panel1.Controls.Add(this.btnIxsaTraParse);
            this.splitContainer1.Panel1.Controls.Add(this.textBox1);
            this.splitContainer1.Panel1.Controls.Add(this.textBox2);
            this.splitContainer1.Panel1.Controls.Add(this.btnIxsaTraTest);
            this.splitContainer1.Panel1.Controls.Add(this.btnGeoLocation);
            this.splitContainer1.Panel1.Controls.Add(this.btnWebAPI);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.btnUpdateSR);
            this.splitContainer1.Panel1.Controls.Add(this.txtProblemSID);
            this.splitContainer1.Panel1.Controls.Add(this.btnNewSR);
            this.splitContainer1.Panel1.Controls.Add(this.cboWOSearch);
            this.splitContainer1.Panel1.Controls.Add(this.txtTempId);
            this.splitContainer1.Panel1.Controls.Add(this.btnSRSearch);
            this.splitContainer1.Panel1.Controls.Add(this.btnGetSR);
            this.splitContainer1.Panel1.Controls.Add(this.btnGetServiceStatuses);
            this.splitContainer1.Panel1.Controls.Add(this.btnGetWO);
            this.splitContainer1.Panel1.Controls.Add(this.btnOpenWO);
            this.splitContainer1.Panel1.Controls.Add(this.btnGetWOStatuses);
            this.splitContainer1.Panel1.Controls.Add(this.lblPassword);
            this.splitContainer1.Panel1.Controls.Add(this.txtPassword);
            this.splitContainer1.Panel1.Controls.Add(this.lblUserName);
            this.splitContainer1.Panel1.Controls.Add(this.txtUserName);
            this.splitContainer1.Panel1.Controls.Add(this.dtpExpiry);
            this.splitContainer1.Panel1.Controls.Add(this.lblExpDate);
            this.splitContainer1.Panel1.Controls.Add(this.txtToken);
            this.splitContainer1.Panel1.Controls.Add(this.lblToken);
            this.splitContainer1.Panel1.Controls.Add(this.txtURL);
            this.splitContainer1.Panel1.Controls.Add(this.lblURL);
            this.splitContainer1.Panel1.Controls.Add(this.btnGetToken);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lstView);
            this.splitContainer1.Size = new System.Drawing.Size(738, 496);
            this.splitContainer1.SplitterDistance = 233;
            this.splitContainer1.TabIndex = 13;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(651, 10);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 46;
            this.button4.Text = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(651, 112);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 45;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(6, 166);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(64, 23);
            this.button2.TabIndex = 44;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnIxsaTraParse
            // 
            this.btnIxsaTraParse.Location = new System.Drawing.Point(651, 88);
            this.btnIxsaTraParse.Name = "btnIxsaTraParse";
            this.btnIxsaTraParse.Size = new System.Drawing.Size(75, 23);
            this.btnIxsaTraParse.TabIndex = 43;
            this.btnIxsaTraParse.Text = "IxsaTra Parse";
            this.btnIxsaTraParse.UseVisualStyleBackColor = true;
            this.btnIxsaTraParse.Click += new System.EventHandler(this.btnIxsaTraParse_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(329, 46);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(406, 36);
            this.textBox1.TabIndex = 42;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(0, 0);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 20);
            this.textBox2.TabIndex = 41;
            // 
            // btnIxsaTraTest
            // 
            this.btnIxsaTraTest.Location = new System.Drawing.Point(570, 88);
            this.btnIxsaTraTest.Name = "btnIxsaTraTest";
            this.btnIxsaTraTest.Size = new System.Drawing.Size(75, 23);
            this.btnIxsaTraTest.TabIndex = 40;
            this.btnIxsaTraTest.Text = "IxsaTra Test";
            this.btnIxsaTraTest.UseVisualStyleBackColor = true;
            this.btnIxsaTraTest.Click += new System.EventHandler(this.btnIxsaTraTest_Click);
            // 
            // btnGeoLocation
            // 
            this.btnGeoLocation.Location = new System.Drawing.Point(329, 131);
            this.btnGeoLocation.Name = "btnGeoLocation";
            this.btnGeoLocation.Size = new System.Drawing.Size(94, 23);
            this.btnGeoLocation.TabIndex = 39;
            this.btnGeoLocation.Text = "GEO Location";
            this.btnGeoLocation.UseVisualStyleBackColor = true;
            this.btnGeoLocation.Click += new System.EventHandler(this.btnGeoLocation_Click);
            // 
            // btnWebAPI
            // 
            this.btnWebAPI.Location = new System.Drawing.Point(570, 14);
            this.btnWebAPI.Name = "btnWebAPI";
            this.btnWebAPI.Size = new System.Drawing.Size(75, 23);
            this.btnWebAPI.TabIndex = 38;
            this.btnWebAPI.Text = "Web API";
            this.btnWebAPI.UseVisualStyleBackColor = true;
            this.btnWebAPI.Click += new System.EventHandler(this.btnWebAPI_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 141);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 23);
            this.button1.TabIndex = 37;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnUpdateSR
            // 
            this.btnUpdateSR.Location = new System.Drawing.Point(592, 186);
            this.btnUpdateSR.Name = "btnUpdateSR";
            this.btnUpdateSR.Size = new System.Drawing.Size(134, 23);
            this.btnUpdateSR.TabIndex = 36;
            this.btnUpdateSR.Text = "Update SR";
            this.btnUpdateSR.UseVisualStyleBackColor = true;
            this.btnUpdateSR.Click += new System.EventHandler(this.btnUpdateSR_Click);
            // 
            // txtProblemSID
            // 
            this.txtProblemSID.Location = new System.Drawing.Point(87, 198);
            this.txtProblemSID.Name = "txtProblemSID";
            this.txtProblemSID.Size = new System.Drawing.Size(86, 20);
            this.txtProblemSID.TabIndex = 35;
            // 
            // btnNewSR
            // 
            this.btnNewSR.Location = new System.Drawing.Point(12, 195);
            this.btnNewSR.Name = "btnNewSR";
            this.btnNewSR.Size = new System.Drawing.Size(69, 23);
            this.btnNewSR.TabIndex = 34;
            this.btnNewSR.Text = "New SR";
            this.btnNewSR.UseVisualStyleBackColor = true;
            this.btnNewSR.Click += new System.EventHandler(this.btnNewSR_Click);
            // 
            // cboWOSearch
            // 
            this.cboWOSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWOSearch.FormattingEnabled = true;
            this.cboWOSearch.Items.AddRange(new object[] {
            "Central",
            "North",
            "South East",
            "South West"});
            this.cboWOSearch.Location = new System.Drawing.Point(438, 159);
            this.cboWOSearch.Name = "cboWOSearch";
            this.cboWOSearch.Size = new System.Drawing.Size(99, 21);
            this.cboWOSearch.TabIndex = 33;
            // 
            // txtTempId
            // 
            this.txtTempId.Location = new System.Drawing.Point(438, 133);
            this.txtTempId.Name = "txtTempId";
            this.txtTempId.Size = new System.Drawing.Size(266, 20);
            this.txtTempId.TabIndex = 32;
            // 
            // btnSRSearch
            // 
            this.btnSRSearch.Location = new System.Drawing.Point(317, 195);
            this.btnSRSearch.Name = "btnSRSearch";
            this.btnSRSearch.Size = new System.Drawing.Size(115, 23);
            this.btnSRSearch.TabIndex = 30;
            this.btnSRSearch.Text = "SR Search";
            this.btnSRSearch.UseVisualStyleBackColor = true;
            this.btnSRSearch.Click += new System.EventHandler(this.btnSRSearch_Click);
            // 
            // btnGetSR
            // 
            this.btnGetSR.Location = new System.Drawing.Point(450, 195);
            this.btnGetSR.Name = "btnGetSR";
            this.btnGetSR.Size = new System.Drawing.Size(103, 23);
            this.btnGetSR.TabIndex = 29;
            this.btnGetSR.Text = "Get SR";
            this.btnGetSR.UseVisualStyleBackColor = true;
            this.btnGetSR.Click += new System.EventHandler(this.btnGetSR_Click);
            // 
            // btnGetServiceStatuses
            // 
            this.btnGetServiceStatuses.Location = new System.Drawing.Point(179, 195);
            this.btnGetServiceStatuses.Name = "btnGetServiceStatuses";
            this.btnGetServiceStatuses.Size = new System.Drawing.Size(120, 23);
            this.btnGetServiceStatuses.TabIndex = 28;
            this.btnGetServiceStatuses.Text = "Get SR Statuses";
            this.btnGetServiceStatuses.UseVisualStyleBackColor = true;
            this.btnGetServiceStatuses.Click += new System.EventHandler(this.btnGetServiceStatuses_Click);
            // 
            // btnGetWO
            // 
            this.btnGetWO.Location = new System.Drawing.Point(543, 157);
            this.btnGetWO.Name = "btnGetWO";
            this.btnGetWO.Size = new System.Drawing.Size(129, 23);
            this.btnGetWO.TabIndex = 27;
            this.btnGetWO.Text = "Get WO";
            this.btnGetWO.UseVisualStyleBackColor = true;
            this.btnGetWO.Click += new System.EventHandler(this.btnGetWO_Click_1);
            // 
            // btnOpenWO
            // 
            this.btnOpenWO.Location = new System.Drawing.Point(329, 157);
            this.btnOpenWO.Name = "btnOpenWO";
            this.btnOpenWO.Size = new System.Drawing.Size(103, 23);
            this.btnOpenWO.TabIndex = 26;
            this.btnOpenWO.Text = "Search WO\'s";
            this.btnOpenWO.UseVisualStyleBackColor = true;
            this.btnOpenWO.Click += new System.EventHandler(this.btnOpenWO_Click);
            // 
            // btnGetWOStatuses
            // 
            this.btnGetWOStatuses.Location = new System.Drawing.Point(179, 157);
            this.btnGetWOStatuses.Name = "btnGetWOStatuses";
            this.btnGetWOStatuses.Size = new System.Drawing.Size(120, 23);
            this.btnGetWOStatuses.TabIndex = 25;
            this.btnGetWOStatuses.Text = "Get WO Statuses";
            this.btnGetWOStatuses.UseVisualStyleBackColor = true;
            this.btnGetWOStatuses.Click += new System.EventHandler(this.btnGetWOStatuses_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(13, 72);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 23;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(76, 69);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(207, 20);
            this.txtPassword.TabIndex = 17;
            this.txtPassword.Text = "<password>";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(13, 46);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(57, 13);
            this.lblUserName.TabIndex = 22;
            this.lblUserName.Text = "UserName";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(76, 43);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(207, 20);
            this.txtUserName.TabIndex = 15;
            this.txtUserName.Text = "testuser";
            // 
            // dtpExpiry
            // 
            this.dtpExpiry.Location = new System.Drawing.Point(76, 121);
            this.dtpExpiry.Name = "dtpExpiry";
            this.dtpExpiry.Size = new System.Drawing.Size(200, 20);
            this.dtpExpiry.TabIndex = 20;
            // 
            // lblExpDate
            // 
            this.lblExpDate.AutoSize = true;
            this.lblExpDate.Location = new System.Drawing.Point(35, 125);
            this.lblExpDate.Name = "lblExpDate";
            this.lblExpDate.Size = new System.Drawing.Size(35, 13);
            this.lblExpDate.TabIndex = 18;
            this.lblExpDate.Text = "Expiry";
            // 
            // txtToken
            // 
            this.txtToken.Location = new System.Drawing.Point(76, 95);
            this.txtToken.Name = "txtToken";
            this.txtToken.Size = new System.Drawing.Size(475, 20);
            this.txtToken.TabIndex = 19;
            // 
            // lblToken
            // 
            this.lblToken.AutoSize = true;
            this.lblToken.Location = new System.Drawing.Point(32, 98);
            this.lblToken.Name = "lblToken";
            this.lblToken.Size = new System.Drawing.Size(38, 13);
            this.lblToken.TabIndex = 16;
            this.lblToken.Text = "Token";
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(76, 17);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(475, 20);
            this.txtURL.TabIndex = 14;
            this.txtURL.Text = "https://cityworks-dev.example";
            // 
            // lblURL
            // 
            this.lblURL.AutoSize = true;
            this.lblURL.Location = new System.Drawing.Point(41, 20);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(29, 13);
            this.lblURL.TabIndex = 13;
            this.lblURL.Text = "URL";
            // 
            // btnGetToken
            // 
            this.btnGetToken.Location = new System.Drawing.Point(76, 157);
            this.btnGetToken.Name = "btnGetToken";
            this.btnGetToken.Size = new System.Drawing.Size(75, 23);
            this.btnGetToken.TabIndex = 21;
            this.btnGetToken.Text = "Get Token";
            this.btnGetToken.UseVisualStyleBackColor = true;
            this.btnGetToken.Click += new System.EventHandler(this.btnGetToken_Click);
            // 
            // lstView
            // 
            this.lstView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstView.HideSelection = false;
            this.lstView.Location = new System.Drawing.Point(0, 0);
            this.lstView.Name = "lstView";
            this.lstView.Size = new System.Drawing.Size(738, 259);
            this.lstView.TabIndex = 0;
            this.lstView.UseCompatibleStateImageBehavior = false;
            this.lstView.View = System.Windows.Forms.View.Details;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 496);
            this.Controls.Add(this.splitContainer1);
            this.Name = "frmMain";
            this.Text = "CityWorks Test (v1.00)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnGetWOStatuses;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.DateTimePicker dtpExpiry;
        private System.Windows.Forms.Label lblExpDate;
        private System.Windows.Forms.Label lblToken;
        private System.Windows.Forms.Label lblURL;
        private System.Windows.Forms.Button btnGetToken;
        private System.Windows.Forms.ListView lstView;
        public System.Windows.Forms.TextBox txtPassword;
        public System.Windows.Forms.TextBox txtUserName;
        public System.Windows.Forms.TextBox txtURL;
        public System.Windows.Forms.TextBox txtToken;
        private System.Windows.Forms.Button btnOpenWO;
        private System.Windows.Forms.Button btnGetWO;
        private System.Windows.Forms.Button btnGetServiceStatuses;
        private System.Windows.Forms.Button btnGetSR;
        private System.Windows.Forms.Button btnSRSearch;
        private System.Windows.Forms.TextBox txtTempId;
        private System.Windows.Forms.ComboBox cboWOSearch;
        private System.Windows.Forms.TextBox txtProblemSID;
        private System.Windows.Forms.Button btnNewSR;
        private System.Windows.Forms.Button btnUpdateSR;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnWebAPI;
        private System.Windows.Forms.Button btnGeoLocation;
        private System.Windows.Forms.Button btnIxsaTraTest;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button btnIxsaTraParse;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
    }
}
