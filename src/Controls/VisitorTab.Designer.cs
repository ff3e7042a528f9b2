namespace PelroVia.ClientACEInterfaceCS.Controls
{
    partial class VisitorTab
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pageIdCard = new System.Windows.Forms.Panel();
            this.btnDeleteVisitor = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.grbCards = new System.Windows.Forms.GroupBox();
            this.lvCards = new System.Windows.Forms.ListView();
            this.label3 = new System.Windows.Forms.Label();
            this.editCardNo = new System.Windows.Forms.TextBox();
            this.btnUpdatePerson = new System.Windows.Forms.Button();
            this.gbPanelAuth = new System.Windows.Forms.GroupBox();
            this.dtpValidUntil = new PelroVia.ClientACEInterfaceCS.Controls.CustomDateTimePicker();
            this.lblValidUntil = new System.Windows.Forms.Label();
            this.lblValidFrom = new System.Windows.Forms.Label();
            this.dtpValidFrom = new PelroVia.ClientACEInterfaceCS.Controls.CustomDateTimePicker();
            this.lblAvailAuth = new System.Windows.Forms.Label();
            this.lblAssignAuth = new System.Windows.Forms.Label();
            this.btnRemAll = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.btnRemSingle = new System.Windows.Forms.Button();
            this.btnAddSingle = new System.Windows.Forms.Button();
            this.lbAssignAuth = new System.Windows.Forms.ListBox();
            this.lbAvailAuth = new System.Windows.Forms.ListBox();
            this.editCustomerCode = new System.Windows.Forms.TextBox();
            this.lblCustomerCode = new System.Windows.Forms.Label();
            this.panelAuth = new System.Windows.Forms.Panel();
            this.btnSavePerson = new System.Windows.Forms.Button();
            this.grbPersons = new System.Windows.Forms.GroupBox();
            this.lblClientCombo = new System.Windows.Forms.Label();
            this.cmbClients = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            this.dtpBirthday = new PelroVia.ClientACEInterfaceCS.Controls.CustomDatePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.editPersonId = new System.Windows.Forms.TextBox();
            this.editLastName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.editFirstName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pageIdCard.SuspendLayout();
            this.grbCards.SuspendLayout();
            this.gbPanelAuth.SuspendLayout();
            this.grbPersons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageIdCard
            // 
            this.pageIdCard.AutoScroll = true;
            this.pageIdCard.AutoScrollMinSize = new System.Drawing.Size(1047, 757);
            this.pageIdCard.Controls.Add(this.btnDeleteVisitor);
            this.pageIdCard.Controls.Add(this.btnSearch);
            this.pageIdCard.Controls.Add(this.btnNew);
            this.pageIdCard.Controls.Add(this.grbCards);
            this.pageIdCard.Controls.Add(this.btnUpdatePerson);
            this.pageIdCard.Controls.Add(this.gbPanelAuth);
            this.pageIdCard.Controls.Add(this.btnSavePerson);
            this.pageIdCard.Controls.Add(this.grbPersons);
            this.pageIdCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageIdCard.Location = new System.Drawing.Point(0, 0);
            this.pageIdCard.MinimumSize = new System.Drawing.Size(1047, 757);
            this.pageIdCard.Name = "pageIdCard";
            this.pageIdCard.Size = new System.Drawing.Size(1047, 757);
            this.pageIdCard.TabIndex = 0;
            // 
            // btnDeleteVisitor
            // 
            this.btnDeleteVisitor.Enabled = false;
            this.btnDeleteVisitor.Location = new System.Drawing.Point(807, 180);
            this.btnDeleteVisitor.Name = "btnDeleteVisitor";
            this.btnDeleteVisitor.Size = new System.Drawing.Size(112, 23);
            this.btnDeleteVisitor.TabIndex = 7;
            this.btnDeleteVisitor.Text = "Delete";
            this.btnDeleteVisitor.UseVisualStyleBackColor = true;
            this.btnDeleteVisitor.Click += new System.EventHandler(this.OnBtnDelete);
            // 
            // btnSearch
            // 
            this.btnSearch.Enabled = false;
            this.btnSearch.Location = new System.Drawing.Point(808, 21);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(111, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.OnBtnSearch);
            // 
            // btnNew
            // 
            this.btnNew.Enabled = false;
            this.btnNew.Location = new System.Drawing.Point(808, 50);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(112, 23);
            this.btnNew.TabIndex = 4;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.OnBtnNew);
            // 
            // grbCards
            // 
            this.grbCards.AutoSize = true;
            this.grbCards.Controls.Add(this.lvCards);
            this.grbCards.Controls.Add(this.label3);
            this.grbCards.Controls.Add(this.editCardNo);
            this.grbCards.Location = new System.Drawing.Point(32, 520);
            this.grbCards.Name = "grbCards";
            this.grbCards.Size = new System.Drawing.Size(720, 227);
            this.grbCards.TabIndex = 2;
            this.grbCards.TabStop = false;
            this.grbCards.Text = "Card(s)";
            // 
            // lvCards
            // 
            this.lvCards.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lvCards.GridLines = true;
            this.lvCards.HideSelection = false;
            this.lvCards.Location = new System.Drawing.Point(392, 32);
            this.lvCards.Name = "lvCards";
            this.lvCards.Size = new System.Drawing.Size(281, 176);
            this.lvCards.TabIndex = 2;
            this.lvCards.UseCompatibleStateImageBehavior = false;
            this.lvCards.View = System.Windows.Forms.View.List;
            this.lvCards.ItemActivate += new System.EventHandler(this.lvCards_ItemActivate);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(130, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Card No. :";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // editCardNo
            // 
            this.editCardNo.Location = new System.Drawing.Point(187, 32);
            this.editCardNo.Name = "editCardNo";
            this.editCardNo.Size = new System.Drawing.Size(112, 20);
            this.editCardNo.TabIndex = 1;
            // 
            // btnUpdatePerson
            // 
            this.btnUpdatePerson.Enabled = false;
            this.btnUpdatePerson.Location = new System.Drawing.Point(808, 151);
            this.btnUpdatePerson.Name = "btnUpdatePerson";
            this.btnUpdatePerson.Size = new System.Drawing.Size(112, 23);
            this.btnUpdatePerson.TabIndex = 6;
            this.btnUpdatePerson.Text = "Update";
            this.btnUpdatePerson.UseVisualStyleBackColor = true;
            this.btnUpdatePerson.Click += new System.EventHandler(this.OnBtnUpdate);
            // 
            // gbPanelAuth
            // 
            this.gbPanelAuth.BackColor = System.Drawing.SystemColors.Control;
            this.gbPanelAuth.Controls.Add(this.dtpValidUntil);
            this.gbPanelAuth.Controls.Add(this.lblValidUntil);
            this.gbPanelAuth.Controls.Add(this.lblValidFrom);
            this.gbPanelAuth.Controls.Add(this.dtpValidFrom);
            this.gbPanelAuth.Controls.Add(this.lblAvailAuth);
            this.gbPanelAuth.Controls.Add(this.lblAssignAuth);
            this.gbPanelAuth.Controls.Add(this.btnRemAll);
            this.gbPanelAuth.Controls.Add(this.btnAddAll);
            this.gbPanelAuth.Controls.Add(this.btnRemSingle);
            this.gbPanelAuth.Controls.Add(this.btnAddSingle);
            this.gbPanelAuth.Controls.Add(this.lbAssignAuth);
            this.gbPanelAuth.Controls.Add(this.lbAvailAuth);
            this.gbPanelAuth.Controls.Add(this.editCustomerCode);
            this.gbPanelAuth.Controls.Add(this.lblCustomerCode);
            this.gbPanelAuth.Controls.Add(this.panelAuth);
            this.gbPanelAuth.Location = new System.Drawing.Point(32, 176);
            this.gbPanelAuth.Name = "gbPanelAuth";
            this.gbPanelAuth.Size = new System.Drawing.Size(720, 328);
            this.gbPanelAuth.TabIndex = 1;
            this.gbPanelAuth.TabStop = false;
            this.gbPanelAuth.Text = "Authorizations";
            // 
            // dtpValidUntil
            // 
            this.dtpValidUntil.Checked = false;
            this.dtpValidUntil.CustomFormat = " ";
            this.dtpValidUntil.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpValidUntil.Location = new System.Drawing.Point(483, 292);
            this.dtpValidUntil.Name = "dtpValidUntil";
            this.dtpValidUntil.Size = new System.Drawing.Size(190, 20);
            this.dtpValidUntil.TabIndex = 7;
            // 
            // lblValidUntil
            // 
            this.lblValidUntil.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblValidUntil.AutoSize = true;
            this.lblValidUntil.Location = new System.Drawing.Point(419, 296);
            this.lblValidUntil.Name = "lblValidUntil";
            this.lblValidUntil.Size = new System.Drawing.Size(58, 13);
            this.lblValidUntil.TabIndex = 8;
            this.lblValidUntil.Text = "Valid until :";
            // 
            // lblValidFrom
            // 
            this.lblValidFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValidFrom.AutoSize = true;
            this.lblValidFrom.Location = new System.Drawing.Point(64, 296);
            this.lblValidFrom.Name = "lblValidFrom";
            this.lblValidFrom.Size = new System.Drawing.Size(59, 13);
            this.lblValidFrom.TabIndex = 6;
            this.lblValidFrom.Text = "Valid from :";
            // 
            // dtpValidFrom
            // 
            this.dtpValidFrom.Checked = false;
            this.dtpValidFrom.CustomFormat = " ";
            this.dtpValidFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpValidFrom.Location = new System.Drawing.Point(127, 292);
            this.dtpValidFrom.Name = "dtpValidFrom";
            this.dtpValidFrom.Size = new System.Drawing.Size(172, 20);
            this.dtpValidFrom.TabIndex = 6;
            // 
            // lblAvailAuth
            // 
            this.lblAvailAuth.AutoSize = true;
            this.lblAvailAuth.Location = new System.Drawing.Point(392, 24);
            this.lblAvailAuth.Name = "lblAvailAuth";
            this.lblAvailAuth.Size = new System.Drawing.Size(163, 13);
            this.lblAvailAuth.TabIndex = 13;
            this.lblAvailAuth.Text = "Available Access Authorization(s)";
            // 
            // lblAssignAuth
            // 
            this.lblAssignAuth.AutoSize = true;
            this.lblAssignAuth.Location = new System.Drawing.Point(32, 24);
            this.lblAssignAuth.Name = "lblAssignAuth";
            this.lblAssignAuth.Size = new System.Drawing.Size(163, 13);
            this.lblAssignAuth.TabIndex = 12;
            this.lblAssignAuth.Text = "Assigned Access Authorization(s)";
            // 
            // btnRemAll
            // 
            this.btnRemAll.Location = new System.Drawing.Point(333, 208);
            this.btnRemAll.Name = "btnRemAll";
            this.btnRemAll.Size = new System.Drawing.Size(28, 23);
            this.btnRemAll.TabIndex = 5;
            this.btnRemAll.Text = ">>";
            this.btnRemAll.UseVisualStyleBackColor = true;
            this.btnRemAll.Click += new System.EventHandler(this.OnBtnRemoveAllAuthsClick);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(333, 179);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(28, 23);
            this.btnAddAll.TabIndex = 4;
            this.btnAddAll.Text = "<<";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.OnBtnAddAllAuthsClick);
            // 
            // btnRemSingle
            // 
            this.btnRemSingle.Location = new System.Drawing.Point(333, 110);
            this.btnRemSingle.Name = "btnRemSingle";
            this.btnRemSingle.Size = new System.Drawing.Size(28, 23);
            this.btnRemSingle.TabIndex = 3;
            this.btnRemSingle.Text = ">";
            this.btnRemSingle.UseVisualStyleBackColor = true;
            this.btnRemSingle.Click += new System.EventHandler(this.OnBtnRemoveSelectedAuthsClick);
            // 
            // btnAddSingle
            // 
            this.btnAddSingle.Location = new System.Drawing.Point(333, 81);
            this.btnAddSingle.Name = "btnAddSingle";
            this.btnAddSingle.Size = new System.Drawing.Size(28, 23);
            this.btnAddSingle.TabIndex = 2;
            this.btnAddSingle.Text = "<";
            this.btnAddSingle.UseVisualStyleBackColor = true;
            this.btnAddSingle.Click += new System.EventHandler(this.OnBtnAddSelectedAuthsClick);
            // 
            // lbAssignAuth
            // 
            this.lbAssignAuth.FormattingEnabled = true;
            this.lbAssignAuth.Location = new System.Drawing.Point(32, 48);
            this.lbAssignAuth.Name = "lbAssignAuth";
            this.lbAssignAuth.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbAssignAuth.Size = new System.Drawing.Size(267, 225);
            this.lbAssignAuth.TabIndex = 0;
            // 
            // lbAvailAuth
            // 
            this.lbAvailAuth.FormattingEnabled = true;
            this.lbAvailAuth.Location = new System.Drawing.Point(392, 48);
            this.lbAvailAuth.Name = "lbAvailAuth";
            this.lbAvailAuth.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbAvailAuth.Size = new System.Drawing.Size(281, 225);
            this.lbAvailAuth.TabIndex = 1;
            // 
            // editCustomerCode
            // 
            this.editCustomerCode.Location = new System.Drawing.Point(152, 448);
            this.editCustomerCode.Name = "editCustomerCode";
            this.editCustomerCode.Size = new System.Drawing.Size(56, 20);
            this.editCustomerCode.TabIndex = 11;
            // 
            // lblCustomerCode
            // 
            this.lblCustomerCode.AutoSize = true;
            this.lblCustomerCode.Location = new System.Drawing.Point(72, 452);
            this.lblCustomerCode.Name = "lblCustomerCode";
            this.lblCustomerCode.Size = new System.Drawing.Size(82, 13);
            this.lblCustomerCode.TabIndex = 10;
            this.lblCustomerCode.Text = "Customer Code:";
            this.lblCustomerCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelAuth
            // 
            this.panelAuth.AutoSize = true;
            this.panelAuth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelAuth.Location = new System.Drawing.Point(3, 16);
            this.panelAuth.Name = "panelAuth";
            this.panelAuth.Size = new System.Drawing.Size(0, 0);
            this.panelAuth.TabIndex = 0;
            // 
            // btnSavePerson
            // 
            this.btnSavePerson.Location = new System.Drawing.Point(808, 122);
            this.btnSavePerson.Name = "btnSavePerson";
            this.btnSavePerson.Size = new System.Drawing.Size(112, 23);
            this.btnSavePerson.TabIndex = 5;
            this.btnSavePerson.Text = "Save";
            this.btnSavePerson.UseVisualStyleBackColor = true;
            this.btnSavePerson.Click += new System.EventHandler(this.OnBtnSave);
            // 
            // grbPersons
            // 
            this.grbPersons.Controls.Add(this.lblClientCombo);
            this.grbPersons.Controls.Add(this.cmbClients);
            this.grbPersons.Controls.Add(this.label11);
            this.grbPersons.Controls.Add(this.cmbSex);
            this.grbPersons.Controls.Add(this.dtpBirthday);
            this.grbPersons.Controls.Add(this.label12);
            this.grbPersons.Controls.Add(this.label1);
            this.grbPersons.Controls.Add(this.editPersonId);
            this.grbPersons.Controls.Add(this.editLastName);
            this.grbPersons.Controls.Add(this.label9);
            this.grbPersons.Controls.Add(this.editFirstName);
            this.grbPersons.Controls.Add(this.label10);
            this.grbPersons.Location = new System.Drawing.Point(32, 16);
            this.grbPersons.Name = "grbPersons";
            this.grbPersons.Size = new System.Drawing.Size(720, 152);
            this.grbPersons.TabIndex = 0;
            this.grbPersons.TabStop = false;
            this.grbPersons.Text = "Visitor ";
            // 
            // lblClientCombo
            // 
            this.lblClientCombo.AutoSize = true;
            this.lblClientCombo.Location = new System.Drawing.Point(385, 109);
            this.lblClientCombo.Name = "lblClientCombo";
            this.lblClientCombo.Size = new System.Drawing.Size(41, 13);
            this.lblClientCombo.TabIndex = 8;
            this.lblClientCombo.Text = "Clients:";
            // 
            // cmbClients
            // 
            this.cmbClients.FormattingEnabled = true;
            this.cmbClients.Location = new System.Drawing.Point(429, 105);
            this.cmbClients.Name = "cmbClients";
            this.cmbClients.Size = new System.Drawing.Size(244, 21);
            this.cmbClients.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(381, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Gender:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbSex
            // 
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Location = new System.Drawing.Point(429, 52);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(104, 21);
            this.cmbSex.TabIndex = 7;
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.Checked = false;
            this.dtpBirthday.CustomFormat = " ";
            this.dtpBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBirthday.Location = new System.Drawing.Point(429, 26);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Size = new System.Drawing.Size(104, 20);
            this.dtpBirthday.TabIndex = 5;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(358, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(68, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "Date of birth:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Person Id:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // editPersonId
            // 
            this.editPersonId.Enabled = false;
            this.editPersonId.Location = new System.Drawing.Point(88, 106);
            this.editPersonId.Name = "editPersonId";
            this.editPersonId.Size = new System.Drawing.Size(128, 20);
            this.editPersonId.TabIndex = 10;
            // 
            // editLastName
            // 
            this.editLastName.Location = new System.Drawing.Point(88, 54);
            this.editLastName.Name = "editLastName";
            this.editLastName.Size = new System.Drawing.Size(200, 20);
            this.editLastName.TabIndex = 3;
            this.editLastName.TextChanged += new System.EventHandler(this.editNameEntries_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(48, 58);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Name:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // editFirstName
            // 
            this.editFirstName.Location = new System.Drawing.Point(88, 26);
            this.editFirstName.Name = "editFirstName";
            this.editFirstName.Size = new System.Drawing.Size(200, 20);
            this.editFirstName.TabIndex = 1;
            this.editFirstName.TextChanged += new System.EventHandler(this.editNameEntries_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "First name:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // VisitorTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pageIdCard);
            this.DoubleBuffered = true;
            this.Name = "VisitorTab";
            this.Size = new System.Drawing.Size(949, 757);
            this.pageIdCard.ResumeLayout(false);
            this.pageIdCard.PerformLayout();
            this.grbCards.ResumeLayout(false);
            this.grbCards.PerformLayout();
            this.gbPanelAuth.ResumeLayout(false);
            this.gbPanelAuth.PerformLayout();
            this.grbPersons.ResumeLayout(false);
            this.grbPersons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pageIdCard;
        private System.Windows.Forms.GroupBox gbPanelAuth;
        private System.Windows.Forms.Panel panelAuth;
        private System.Windows.Forms.GroupBox grbPersons;
        private System.Windows.Forms.Button btnSavePerson;
        public System.Windows.Forms.Button btnUpdatePerson;
        private System.Windows.Forms.TextBox editCustomerCode;
        private System.Windows.Forms.Label lblCustomerCode;
        private System.Windows.Forms.ListBox lbAvailAuth;
        private System.Windows.Forms.ListBox lbAssignAuth;
        private System.Windows.Forms.Button btnRemAll;
        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.Button btnRemSingle;
        private System.Windows.Forms.Button btnAddSingle;
        private System.Windows.Forms.Label lblAvailAuth;
        private System.Windows.Forms.Label lblAssignAuth;
        private CustomDateTimePicker dtpValidUntil;
        private System.Windows.Forms.Label lblValidUntil;
        private System.Windows.Forms.Label lblValidFrom;
        private CustomDateTimePicker dtpValidFrom;
        private System.Windows.Forms.ListView lvCards;
        private System.Windows.Forms.GroupBox grbCards;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox editCardNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbSex;
        private CustomDatePicker dtpBirthday;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox editPersonId;
        private System.Windows.Forms.TextBox editLastName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox editFirstName;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox cmbClients;
        private System.Windows.Forms.Label lblClientCombo;
        public System.Windows.Forms.Button btnDeleteVisitor;
    }
}
