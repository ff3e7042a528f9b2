/*
 * Provides a tab page for creating, finding, updating and deleting a visitor, with assigned access
 * authorizations and a visitor card. Init builds three handlers on the shared AccessEngine:
 * AuthorizationsHandler moves rows between the two authorization list boxes, VisitorHandler
 * receives the form's values through SetVisitorsData before each Save or Update, and CardsHandler
 * fills the card list. Most of the state is which buttons are enabled. ClearAll turns every action
 * button off, typing both names enables Search and Save, and a successful save, search or
 * ReadyForUpdate event switches the page to edit mode. Init must run before ClearAll, because
 * ClearAll uses the authorization and card handlers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using PelroVia.ClientACEInterfaceCS.Interfaces;
using PelroVia.ClientACEInterfaceCS.Handlers;
using PelroVia.ClientACEInterfaceCS.Persistence;
using PelroVia.ClientACEInterfaceCS.Logging;
using PelroVia.ClientACEInterfaceCS.Entities;
using PelroVia.ClientACEInterfaceCS.Extensions;

namespace PelroVia.ClientACEInterfaceCS.Controls
{
    public partial class VisitorTab : UserControl, IACETabPage
    {
        public string Title { get; } = "Create Visitor";
        
        public VisitorTab(AccessEngine accessEngine)
        {
            // A null engine is rejected before any control or handler is created.
            if (accessEngine == null) { throw new NullReferenceException("Missing Access Engine access object"); }
            AccessEngine = accessEngine;
            // The controls must exist before Init binds data to them, and ClearAll must follow
            // Init because it uses m_AuthHandler and m_CardHandler.
            InitializeComponent();

            // The host shows this auto-scrolling panel as the page content.
            TabPageControl = pageIdCard;

            Init(accessEngine);
            ClearAll();

        }

        #region Properties

        public Panel TabPageControl { get; private set; }
        public AccessEngine AccessEngine { get; set; }

        #endregion

        public void OnActivated()
        {
            // The handler ignores sender and arguments, so nulls only make it recompute the Search
            // and Save states.
            editNameEntries_TextChanged(null, null);
            ClearAll();
            editFirstName.Focus();
        }

        #region Private Methods

        private void Init(AccessEngine ace)
        {
            InitGender();
            InitClientCombo();

            // Each handler shares the same engine; m_VisitorHandler is later replaced by OnBtnNew,
            // and the event must be subscribed again on each new instance.
            m_AuthHandler = new AuthorizationsHandler(ace);
            m_VisitorHandler = new VisitorHandler(ace);
            m_CardHandler = new CardsHandler(ace);
            m_VisitorHandler.ReadyForUpdate += m_VisitorHandler_ReadyForUpdate;

            // Load listbox
            DataTable dtbl = new DataTable("DTBL_ASGN_AUTH");
            // Both authorization tables have the same Name and AuthID columns, so rows can be
            // moved between the two list boxes. The assigned table starts empty.
            dtbl.Columns.Add("Name");
            dtbl.Columns.Add("AuthID");
            lbAssignAuth.DataSource = dtbl;
            // set value- and display-member
            lbAssignAuth.ValueMember = "AuthID";
            lbAssignAuth.DisplayMember = "Name";

            dtbl = new DataTable("DTBL_AVAIL_AUTH");
            dtbl.Columns.Add("Name");
            dtbl.Columns.Add("AuthID");
            // Only the available table is filled from the engine.
            m_AuthHandler.InitAuthList(dtbl);
            // load available authorization list
            lbAvailAuth.DataSource = dtbl;
            // set value- and display-member
            lbAvailAuth.ValueMember = "AuthID";
            lbAvailAuth.DisplayMember = "Name";


            dtpValidFrom.Value = null;
            dtpValidUntil.Value = null;
            // load list of cards
            InitListOfCards();

            // show the person personalization page
            pageIdCard.BringToFront();
        }

        /// <summary>
        /// Columns are cleared first because this runs again from ClearAll, OnUpdate and
        /// ReadyForUpdate; without that the columns would pile up. Details view replaces the List
        /// view set in the designer.
        /// </summary>
        private void InitListOfCards()
        {
            // add columns
            lvCards.Columns.Clear();
            // lvCards_ItemActivate reads the card id from the first column, so Cardid must stay
            // first.
            lvCards.Columns.Add("Cardid", 130);
            lvCards.Columns.Add("Cardno", 130);
            lvCards.GridLines = true;
            lvCards.AllowColumnReorder = true;
            lvCards.LabelEdit = true;
            lvCards.FullRowSelect = true;
            lvCards.Sorting = SortOrder.Ascending;
            lvCards.View = View.Details;

            m_CardHandler.AddAvailableVisitorCardsToList(ref lvCards);
        }

        /// <summary>
        /// Does nothing until Init has created the visitor handler.
        /// </summary>
        private void SetVisitorsData()
        {
            if (m_VisitorHandler != null)
            {
                m_VisitorHandler.FirstName = editFirstName.Text;
                m_VisitorHandler.LastName = editLastName.Text;
                // Only the date part of the birthday is kept; an empty picker stays null.
                m_VisitorHandler.DayOfBirth = dtpBirthday.Value?.Date;
                // SelectedValue is the number string from InitGender; with no gender chosen it is
                // null, and Convert.ToInt32 turns a null string into 0.
                m_VisitorHandler.Gender = Convert.ToInt32((string)cmbSex.SelectedValue);
                m_VisitorHandler.AuthFrom = dtpValidFrom.Value;
                m_VisitorHandler.AuthUntil = dtpValidUntil.Value;
                m_VisitorHandler.PersId = editPersonId.Text;
                m_VisitorHandler.CardNo = editCardNo.Text;
            }
        }

        #region Outsourced OnSave implementation.
        /// <summary>
        /// Save is handed the assigned authorizations together with the two validity dates.
        /// </summary>
        private void OnSave()
        {
            //copy all control data into object attributes
            SetVisitorsData();

            //save new cad with all its assigned data (person, auth, ...)
            API_RETURN_CODES_CS result = m_VisitorHandler.Save(m_AuthHandler.GetSelectedAuth(lbAssignAuth, dtpValidFrom, dtpValidUntil));

            //prefill again the field with the personid (if it was generated in the save operation)
            editPersonId.Text = m_VisitorHandler.PersId;
            //enable save/update(enabled with first new saved item)
            if (result == API_RETURN_CODES_CS.API_SUCCESS)
            {
                btnUpdatePerson.Enabled = true;
                btnDeleteVisitor.Enabled = true;
            }
        }

        #endregion

        #region Outsourced OnUpdate implementation.

        private void OnUpdate()
        {
            //copy all control data into object attributes
            SetVisitorsData();

            //update the visitor with all its assigned data (person, auth, ...)
            m_VisitorHandler.Update(m_AuthHandler.GetSelectedAuth(lbAssignAuth, dtpValidFrom, dtpValidUntil));
            // reinitialize the card list
            InitListOfCards();
        }

        #endregion

        private void DeleteVisitor()
        {
            if (m_VisitorHandler == null)
                return;

            // On success the whole form is reset; on failure the engine's error text is shown and
            // the form keeps its values.
            API_RETURN_CODES_CS ret = m_VisitorHandler.Delete();
            if (ret == API_RETURN_CODES_CS.API_SUCCESS)
            {
                ClearAll();
            }
            else
            {
                MessageBox.Show("Couldn't delete visitor." + Environment.NewLine + AccessEngine.GetErrorString(ret));
            }
        }

        /// <summary>
        /// Delete personal data: clear all data in GUI including the Person_id.
        /// Preset for new saving all the person data
        /// </summary>
        private void ClearAll()
        {
            foreach (System.Windows.Forms.Control ctrl in grbPersons.Controls)
            {
                if (ctrl is System.Windows.Forms.TextBox)
                    ctrl.Text = string.Empty;
                if (ctrl is CustomDateTimePicker)
                    (ctrl as CustomDateTimePicker).Value = null;
                // Any combo box found in the group resets the gender combo, so this runs once for
                // each combo in the group; the client combo is set separately below.
                if (ctrl is System.Windows.Forms.ComboBox)
                {
                    cmbSex.SelectedItem = null;
                    cmbSex.SelectedText = "";
                }
            }
            
            // Setting the client raises SelectedValueChanged, which also makes this the engine's
            // current client.
            cmbClients.SelectedValue = AccessEngine.GetCommonClientId();
            // Every assigned authorization is moved back to the available list.
            m_AuthHandler.SwitchAllAuth(lbAssignAuth, lbAvailAuth);

            dtpValidFrom.Value = null;
            dtpValidUntil.Value = null;
            editCardNo.Text = string.Empty;
            InitListOfCards();

            // These are set after the text boxes are cleared, because clearing fires TextChanged
            // handlers that would otherwise turn Search, Save and New back on.
            btnNew.Enabled = false;
            btnSavePerson.Enabled = false;
            btnUpdatePerson.Enabled = false;
            btnDeleteVisitor.Enabled = false;
            btnSearch.Enabled = false;
            
            // Any text change in the visitor group (typing or search results) enables New, so the
            // form can be reset after it has been touched.
            // The handler is removed first, so each control holds it once.
            foreach (System.Windows.Forms.Control ctrl in grbPersons.Controls)
            {
                ctrl.TextChanged -= grbPersonsControl_TextChanged;
                ctrl.TextChanged += grbPersonsControl_TextChanged;
            }
        }

        /// <summary>
        /// Any text change in the visitor group turns New on.
        /// </summary>
        private void grbPersonsControl_TextChanged(object sender, EventArgs e)
        {
            btnNew.Enabled = true;
        }

        private void InitGender() 
        {
            // Values are stored as strings of the enum numbers; SetVisitorsData parses them, and
            // OnBtnSearch selects by Gender.ToString().
            DataTable dtbl = new DataTable("SEX_TABLE");
            dtbl.Columns.Add("DisplayMember");
            dtbl.Columns.Add("ValueMember");
            // gender: male
            dtbl.Rows.Add("male", ((int)ACESexT.MALE).ToString());
            // gender: female
            dtbl.Rows.Add("female", ((int)ACESexT.FEMALE).ToString());
            // add data to combo box
            cmbSex.DataSource = dtbl;
            // set value- and display-member
            cmbSex.DisplayMember = "DisplayMember";
            cmbSex.ValueMember = "ValueMember";

            // The combo starts with no gender selected.
            cmbSex.SelectedItem = null;
            cmbSex.Text = string.Empty;
        }

        private void InitClientCombo()
        {
            // The client list is read while the handler is alive and kept after the handler is
            // disposed.
            using (var handler = new ClientHandler(AccessEngine))
            {
                List<Client> lst = handler.GetAllValidClients().OrderBy(x => x.Name).ToList();
                cmbClients.DataSource = lst;
                cmbClients.DisplayMember = "Name";
                cmbClients.ValueMember = "ClientId";
                // The handler is subscribed after DataSource is set, so the selection made while
                // binding is not pushed to the engine, while the index set below is.
                cmbClients.SelectedValueChanged += cmbClients_SelectedValueChanged;
                int index = lst.FindIndex(x => x.ClientId == AccessEngine.GetCommonClientId());
                // If the common client is not in the list, the combo keeps the item chosen while
                // binding.
                if (index >= 0)
                    cmbClients.SelectedIndex = index;
            }
        }

        #endregion

        #region Event handler
        /// <summary>
        /// Raised by the visitor handler; switches the page into edit mode for an existing visitor.
        /// </summary>
        private void m_VisitorHandler_ReadyForUpdate(object sender, EventArgs e)
        {
            btnUpdatePerson.Enabled = true;
            btnNew.Enabled = true;
            btnDeleteVisitor.Enabled = true;
            btnSavePerson.Enabled = false;
            InitListOfCards();
        }

        private void OnBtnSearch(object sender, EventArgs e)
        {
            // The names are stored in the handler before ClearAll empties the text boxes; PersId
            // is cleared so the search goes by name.
            m_VisitorHandler.PersId = "";
            m_VisitorHandler.LastName = editLastName.Text;
            m_VisitorHandler.FirstName = editFirstName.Text;

            ClearAll();
            // The lookup has two steps: SearchForPerson must produce a person id, then
            // GetVisitorByPersid loads the full record. On either failure the typed names are put
            // back.
            if ((m_VisitorHandler.SearchForPerson() != API_RETURN_CODES_CS.API_SUCCESS) || (String.IsNullOrEmpty(m_VisitorHandler.PersId)))
            {
                MessageBox.Show("Visitor not found");
                editLastName.Text = m_VisitorHandler.LastName;
                editFirstName.Text = m_VisitorHandler.FirstName;
                return;
            }

            if ((m_VisitorHandler.GetVisitorByPersid(m_VisitorHandler.PersId) != API_RETURN_CODES_CS.API_SUCCESS))
            {
                MessageBox.Show("Visitor not found");
                editLastName.Text = m_VisitorHandler.LastName;
                editFirstName.Text = m_VisitorHandler.FirstName;
                return;
            }
            editPersonId.Text = m_VisitorHandler.PersId;

            // Validity dates are shown only when the assigned authorizations could be displayed.
            if (m_AuthHandler.DisplayAssignedAuthsByName(m_VisitorHandler.m_AuthNames, lbAvailAuth, lbAssignAuth))
            {
                dtpValidFrom.Value = m_VisitorHandler.AuthFrom;
                dtpValidUntil.Value = m_VisitorHandler.AuthUntil;
            }

            editFirstName.Text = m_VisitorHandler.FirstName;
            editLastName.Text = m_VisitorHandler.LastName;
            dtpBirthday.Value = m_VisitorHandler.DayOfBirth;
            cmbSex.SelectedValue = m_VisitorHandler.Gender.ToString();
            cmbClients.SelectedValue = m_VisitorHandler.VisitorClientId;
            String cardNo = "";
            m_VisitorHandler.GetCard(ref cardNo);
            editCardNo.Text = cardNo;

            // Set last because the text assignments above fire TextChanged handlers that turn Save
            // on again; Save stays off while an existing visitor is loaded.
            btnUpdatePerson.Enabled = true;
            btnDeleteVisitor.Enabled = true;
            btnNew.Enabled = true;
            btnSavePerson.Enabled = false;
        }

        private void OnBtnSave(object sender, EventArgs e)
        {
            OnSave();
        }

        private void OnBtnUpdate(object sender, EventArgs e)
        {
            OnUpdate();
        }

        private void OnBtnDelete(object sender, EventArgs e)
        {
            DeleteVisitor();
        }

        /// <summary>
        /// ClearAll runs before the old handler is disposed; the new handler carries no id, card or
        /// code data from the previous visitor into the next save.
        /// </summary>
        private void OnBtnNew(object sender, EventArgs e)
        {
            btnUpdatePerson.Enabled = false;
            btnDeleteVisitor.Enabled = false;
            btnSavePerson.Enabled = false;
            ClearAll();
            m_VisitorHandler.Dispose();
            m_VisitorHandler = new VisitorHandler(AccessEngine);
            m_VisitorHandler.ReadyForUpdate += m_VisitorHandler_ReadyForUpdate;
        }

        /// <summary>
        /// The "&lt;" button moves the selected available authorizations to the assigned list;
        /// "&gt;" moves them back.
        /// </summary>
        private void OnBtnAddSelectedAuthsClick(object sender, EventArgs e)
        {
            m_AuthHandler.SwitchSelectedAuth(lbAvailAuth, lbAssignAuth);
        }

        private void OnBtnRemoveSelectedAuthsClick(object sender, EventArgs e)
        {
            m_AuthHandler.SwitchSelectedAuth(lbAssignAuth, lbAvailAuth);
        }

        /// <summary>
        /// "&lt;&lt;" and "&gt;&gt;" move every row in one direction.
        /// </summary>
        private void OnBtnAddAllAuthsClick(object sender, EventArgs e)
        {
            m_AuthHandler.SwitchAllAuth(lbAvailAuth, lbAssignAuth);
        }

        private void OnBtnRemoveAllAuthsClick(object sender, EventArgs e)
        {
            m_AuthHandler.SwitchAllAuth(lbAssignAuth, lbAvailAuth);
        }

        /// <summary>
        /// Activation needs a selected item, so SelectedItems[0] is the card that was activated.
        /// </summary>
        private void lvCards_ItemActivate(object sender, EventArgs e)
        {
            // get the selected item
            string cardid = lvCards.SelectedItems[0].SubItems[0].Text.Trim();

            // get the appropriate card data
            if (m_CardHandler.GetCard(cardid) == API_RETURN_CODES_CS.API_SUCCESS)
            {
                // show the card number on the screen
                editCardNo.Text = m_CardHandler.CardNumber;
                // copy all card data to the card object
                m_VisitorHandler.CardNo = m_CardHandler.CardNumber;
                // The card number and code data go to the visitor handler, so the next Save or
                // Update uses this card; if the card lookup fails nothing changes.
                m_VisitorHandler.CodeData = m_CardHandler.CodeData;
            }
        }

        private void cmbClients_SelectedValueChanged(object sender, EventArgs e)
        {
            // A client that the engine refuses is logged, and the combo keeps the new selection.
            // With no client selected the engine's current client stays.
            if (cmbClients.SelectedValue == null) { return; }
            if (!AccessEngine.SetCurClientId(cmbClients.SelectedValue.ToString()))
                APIRunLog.Add("Exception: Change client", cmbClients.SelectedValue.ToString());
        }

        private void editNameEntries_TextChanged(object sender, EventArgs e)
        {
            // Search and Save need both first and last name; either one empty turns both off.
            btnSearch.Enabled = !String.IsNullOrEmpty(editFirstName.Text) && !String.IsNullOrEmpty(editLastName.Text);
            btnSavePerson.Enabled = btnSearch.Enabled;
            //set Search button to default so that Enter = Search
            btnSearch.SetAsDefaultButton();
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// Each handler is disposed and its field cleared; the engine reference is only dropped,
        /// not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_CardHandler != null))
            {
                m_CardHandler.Dispose();
                m_CardHandler = null;
            }
            if (disposing && (m_VisitorHandler != null))
            {
                m_VisitorHandler.Dispose();
                m_VisitorHandler = null;
            }
            if (disposing && (m_AuthHandler != null))
            {
                m_AuthHandler.Dispose();
                m_AuthHandler = null;
            }
            // This runs even when disposing is false.
            AccessEngine = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        } 
        #endregion

        /// <summary>
        /// Created in Init and released in Dispose.
        /// </summary>
        AuthorizationsHandler m_AuthHandler;
        VisitorHandler m_VisitorHandler;
        CardsHandler m_CardHandler;
    }
}
