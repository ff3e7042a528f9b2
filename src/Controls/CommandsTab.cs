/*
 * Provides a tab page for sending commands to access-control devices through three linked lists:
 * the Search MACs button fills the MAC list, picking a MAC fills the AMC list and enables the
 * threat-level buttons, and picking an AMC fills the list of reader devices whose ParentDevice is
 * that AMC. The selected IDs are held as strings, with an empty string meaning nothing is
 * selected. A person search by name stores a person id and a card id, and the two verification
 * buttons become usable once a reader and those ids are present. Each command handler checks the
 * command object and the ids it needs before calling ACECommands, then logs the return code and
 * reports the result to the user. Device and person queries are built as SQL filter strings, and
 * text from the name boxes has its single quotes doubled first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Extensions;
using System.Text;
using PelroVia.ClientACEInterfaceCS.Logging;
using PelroVia.ClientACEInterfaceCS.Interfaces;


namespace PelroVia.ClientACEInterfaceCS.Controls
{
    ////////////////////////////////////////////////////////////////////////////////
    public class CommandsTab : UserControl, IACETabPage
    {
        /// <summary>
        /// Created in Init from AccessEngine and disposed and set to null in Dispose; every command
        /// handler returns with a logged warning if it is null.
        /// </summary>
        private ACECommands m_ACECommands;

        /// <summary>
        /// Mirrors editLastname.Text on every change and is used as the last-name condition in the
        /// person search.
        /// </summary>
        private string m_strLastname;
        /// <summary>
        /// Mirrors editFirstname.Text; the person search adds it to the filter only when the
        /// first-name box is not empty.
        /// </summary>
        private string m_strFirstname;
        /// <summary>
        /// Person id from the first row of the last person search, or null after a name edit or a
        /// new search; it gates the request by person id.
        /// </summary>
        private string m_strPersID;
        /// <summary>
        /// Card id from the same row as m_strPersID and cleared at the same points; it gates the
        /// request by card id.
        /// </summary>
        private string m_strCardID;

        /// <summary>
        /// Cast to int and passed to ReaderCmd as the command code, so the member order fixes the
        /// numbers sent: AccessMonitoring 0, EntranceBlocked 1, EntranceManual 2. Reordering the
        /// members changes the commands sent.
        /// </summary>
        private enum eReaderCommand
        {
            AccessMonitoring,
            EntranceBlocked,
            EntranceManual
        }

        /// <summary>
        /// Cast to int as ReaderCmd's on/off argument, so OFF is 0 and ON is 1.
        /// </summary>
        private enum eCommandActivation
        {
            OFF,
            ON
        }

        /// <summary>
        /// Fixed caption for this page.
        /// </summary>
        public string Title { get; } = "Test MAC commands";

        #region Constructor
        ////////////////////////////////////////////////////////////////////////////
        public CommandsTab(AccessEngine accessEngine)
        {
            // Checked before any control is built, so a null engine leaves no half-made control
            // behind.
            if (accessEngine == null)
            {
                throw new NullReferenceException("Missing Access Engine access object");
            }

            // Must run before Init, because Init reads pageIdCommands and adds columns to the
            // three list views that this call creates.
            InitializeComponent();

            // Must be set before Init, which passes this engine to the ACECommands constructor.
            AccessEngine = accessEngine;

            Init();
        }
        #endregion

        #region Properties
        ////////////////////////////////////////////////////////////////////////////
        private string SelectedMACID { get; set; } // selected MAC

        ////////////////////////////////////////////////////////////////////////////
        private string SelectedAMCID { get; set; } // selected AMC

        ////////////////////////////////////////////////////////////////////////////
        private string SelectedReaderID { get; set; } // selected reader
        #endregion

        #region Public methods / functions
        ////////////////////////////////////////////////////////////////////////////
        public Panel TabPageControl { get; private set; }


        ////////////////////////////////////////////////////////////////////////////
        public AccessEngine AccessEngine {get; set;}

        ////////////////////////////////////////////////////////////////////////////
        public void OnActivated()
        {
            // Called each time the page is activated, so the MAC search button becomes the default
            // button again.
            buttonSearch.SetAsDefaultButton();
        }
        #endregion // Public methods / functions

        #region Initializing
        ////////////////////////////////////////////////////////////////////////////
        private void Init()
        {
            // Exposes the panel that holds all the controls of this page.
            TabPageControl = pageIdCommands;

            // Toplevel
            m_ACECommands = new ACECommands(AccessEngine);

            // MACs
            InitListOfMACsControl();

            // AMCS
            InitListOfAMCsControl();

            // Readers
            InitListOfReadersControl();

            // Puts the panel above any sibling controls within this control.
            TabPageControl.BringToFront();
        }

        ////////////////////////////////////////////////////////////////////////////
        private void InitListOfMACsControl()
        {
            // The column order has to match the order of the string arrays built in FillListOfMACs
            // and the key list passed to SetSubitemKeys there.
            listViewMACs.Columns.Add("Displaytext", 190);
            listViewMACs.Columns.Add("ID", 130);          
            listViewMACs.Columns.Add("Domain", 70);

            // An empty string marks "no MAC selected"; the handlers test it with IsNullOrEmpty.
            SelectedMACID = "";           
        }

        ////////////////////////////////////////////////////////////////////////////
        private void InitListOfAMCsControl()
        {
            // Two columns, matching the two-element rows added in FillListOfAMCs.
            listViewAMCs.Columns.Add("Displaytext", 190);
            listViewAMCs.Columns.Add("ID", 130);

            SelectedAMCID = "";
        }

        ////////////////////////////////////////////////////////////////////////////
        private void InitListOfReadersControl()
        {
            // Two columns, matching the two-element rows added in FillListOfReaders.
            listViewReaders.Columns.Add("Displaytext", 190);
            listViewReaders.Columns.Add("ID", 130);

            SelectedReaderID = "";
        }
        #endregion // Initializing

        ////////////////////////////////////////////////////////////////////////////
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, for
            // example a'b becomes a''b. Null passes through as null, and string.Format then writes
            // it as an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #region Filling lists
        ////////////////////////////////////////////////////////////////////////////
        public void FillListOfMACs()
        {
            // clear item views and variables
            listViewMACs.Items.Clear();

            // AMCs and readers depend on the MAC choice, so both lower lists and all three
            // selections are reset before the MAC list is reloaded.
            listViewAMCs.Items.Clear();

            listViewReaders.Items.Clear();

            SelectedMACID = "";

            SelectedAMCID = "";

            SelectedReaderID = "";

            // The query object is disposed when the using block ends, including when an exception
            // is thrown while rows are read.
            using (ACEQuery query = new ACEQuery(AccessEngine))
            {
                // Asks only for non-deleted devices of type MAC.
                API_RETURN_CODES_CS queryReturnCode = query.Select("Id, Displaytext, Domain", "Devices", "Type='MAC' AND Datedeleted IS NULL");

                // The return code is logged on both success and failure; failure adds a second
                // entry below.
                APIRunLog.Add(queryReturnCode.ToString(),
                    "Class: CommandsForm; Function: FillListOfMACs; Text: Fetch id, displaytext, domain of all MACs.");

                // On failure the MAC list stays empty, because it was cleared above.
                if (queryReturnCode == API_RETURN_CODES_CS.API_RC_OK)
                {
                    // Each fetched row becomes one list item: display text, id, then the Domain
                    // integer turned into text.
                    while (query.FetchNextRow())
                    {
                        listViewMACs.Items.Add(new ListViewItem(new string[]{
                            query.GetString("DisplayText"),
                            query.GetString("Id"),
                            query.GetInt("Domain").ToString()
                        }));
                    }

                    // Set the keys for sub items for simpler access to their value
                    listViewMACs.SetSubitemKeys(new[] { "DisplayText", "ID", "Domain"});
                }
                else
                {
                    APIRunLog.Add(queryReturnCode.ToString(),
                        "Class: CommandsForm; Function: FillListOfMACs; Text: Query for MACs failed.");
                }
                // No MAC is selected after a reload, so the threat-level buttons stay off until
                // the MAC selection handler turns them on again. This runs whether or not the
                // query succeeded.
                buttonActivateTL.Enabled   = false;              
                buttonDeactivateTL.Enabled = false;
                
            }
        }

        ////////////////////////////////////////////////////////////////////////////
        public void FillListOfAMCs()
        {
            // clear item views and variables
            listViewAMCs.Items.Clear();

            // Clearing readers and both selections keeps the reader list from showing devices
            // under an AMC that is no longer listed.
            listViewReaders.Items.Clear();

            SelectedAMCID = "";

            SelectedReaderID = "";

            // The query object is disposed when the using block ends.
            using (ACEQuery query = new ACEQuery(AccessEngine))
            {
                // The filter does not use SelectedMACID, so the list holds every non-deleted
                // device of either AMC type, whichever MAC is selected.
                API_RETURN_CODES_CS queryReturnCode = query.Select("Id, Displaytext", "Devices",
                    "(Type='AMC_4R4' OR Type='AMC_4W') AND DateDeleted IS NULL");

                APIRunLog.Add(queryReturnCode.ToString(),
                    "Class: CommandsForm; Function: FillListOfAMCs; Text: Fetch id, displaytext of all AMCs.");

                // On failure the AMC list stays empty, because it was cleared above.
                if (queryReturnCode == API_RETURN_CODES_CS.API_RC_OK)
                {
                    while (query.FetchNextRow())
                    {
                        // Rows hold only display text and id; the selection handler reads the id
                        // through the "ID" subitem key.
                        listViewAMCs.Items.Add(new ListViewItem(new string[]{
                            query.GetString("DisplayText"),
                            query.GetString("ID") }));
                    }

                    // Set the keys for sub items for simpler access to their value
                    listViewAMCs.SetSubitemKeys(new[] {"DisplayText" ,"ID"});
                }
                else
                {
                    APIRunLog.Add(queryReturnCode.ToString(),
                        "Class: CommandsForm; Function: FillListOfAMCs; Text: Query for AMCs failed.");
                }
            }
        }

        ////////////////////////////////////////////////////////////////////////////
        private void FillListOfReaders()
        { 
            // clear item views and variables
            listViewReaders.Items.Clear();

            // The reader selection is dropped because the list it came from is replaced.
            SelectedReaderID = "";

            // The query object is disposed when the using block ends.
            using (ACEQuery query = new ACEQuery(AccessEngine))
            {
                // Restricts the result to non-deleted children of the selected AMC whose type
                // belongs to the READER family in Devicetypes. For example, SelectedAMCID a'b
                // gives ParentDevice='a''b'.
                string strFilter = string.Format("ParentDevice='{0}' AND DateDeleted IS NULL AND TYPE IN (SELECT Type FROM Devicetypes WHERE Family='READER')", EscapeSqlLiteral(SelectedAMCID));
                API_RETURN_CODES_CS queryReturnCode = query.Select("Id, Displaytext", "Devices", strFilter);

                APIRunLog.Add(queryReturnCode.ToString(),
                    "Class: CommandsForm; Function: FillListOfReaders; Text: Fetch id, displaytext of all AMCs.");

                // On failure the reader list stays empty.
                if (queryReturnCode == API_RETURN_CODES_CS.API_RC_OK)
                {
                    while (query.FetchNextRow())
                    {
                        listViewReaders.Items.Add(new ListViewItem(new string[]{
                            query.GetString("DisplayText"),
                            query.GetString("ID") }));
                    }

                    // Set the keys for sub items for simpler access to their value
                    listViewReaders.SetSubitemKeys(new[] { "DisplayText", "ID" });

                    // Both verification buttons go off after a successful reload, since no reader
                    // is selected; EnableVerificationRequests turns them on again once a reader is
                    // picked.
                    buttonReqVerification.Enabled = false;
                    
                    buttonRequestVerificationByPersID.Enabled = false;
                  
                }
                else
                {
                    APIRunLog.Add(queryReturnCode.ToString(),
                        "Class: CommandsForm; Function: FillListOfReaders; Text: Query for readers failed.");
                }
            }
        }
        #endregion // Filling lists

        /// <summary>
        /// Drops the shown person details and both stored ids. The buttons are left as they are,
        /// but the verification click handlers check the ids before sending anything.
        /// </summary>
        private void ClearPersonData()
        {
            textBoxPersonData.Clear();
            m_strCardID = null;
            m_strPersID = null;
        }

        /// <summary>
        /// Changes nothing while no reader is selected. With a reader, each button follows its own
        /// id; for example, a found person whose card id is empty enables only the person-id
        /// button.
        /// </summary>
        private void EnableVerificationRequests()
        {
            if (!string.IsNullOrEmpty(SelectedReaderID))
            {
                buttonReqVerification.Enabled = !string.IsNullOrEmpty(m_strCardID);
                buttonRequestVerificationByPersID.Enabled = !string.IsNullOrEmpty(m_strPersID);
            }
        }

        #region Events
        ////////////////////////////////////////////////////////////////////////////
        private void listViewMACs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Check if MAC was selected
            ListView.SelectedListViewItemCollection selectedItems = listViewMACs.SelectedItems;

            // The list has MultiSelect turned off, so at most one item is selected and index 0 is
            // that item.
            if (selectedItems.Count > 0)
            {
                // Reads the value through the "ID" subitem key, so the key list set in
                // FillListOfMACs must keep that name.
                SelectedMACID = selectedItems[0].SubItems["ID"].Text;

                // Reloads the AMC list, which also clears the reader list and the AMC and reader
                // selections.
                FillListOfAMCs();

                // The threat-level buttons act on SelectedMACID alone, so a selected MAC is enough
                // to enable them.
                buttonActivateTL.Enabled   = true;               
                buttonDeactivateTL.Enabled = true;

                // Make AMCs list clickable
                listViewAMCs.Focus();

                // The selected id is written into the log text.
                APIRunLog.Add(API_RETURN_CODES_CS.API_RC_OK.ToString(),
                    "Class: CommandsForm; Function: listViewMACs_SelectedIndexChanged; Text: Selected MAC ID = '" + SelectedMACID + "'.");
            }
            else
            {
                // Deselecting clears the id, so the threat-level handlers send nothing even if
                // they are still called.
                SelectedMACID = "";
                buttonActivateTL.Enabled   = false;            
                buttonDeactivateTL.Enabled = false;

                APIRunLog.Add(API_RETURN_CODES_CS.API_RC_OK.ToString(),
                    "Class: CommandsForm; Function: listViewMACs_SelectedIndexChanged; Text: No MAC selected.");
            }
        }

        ////////////////////////////////////////////////////////////////////////////
        private void listViewAMCs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both verification buttons go off before anything else, because the reader list is
            // about to change or stay without a selection.
            buttonReqVerification.Enabled = false;
            buttonRequestVerificationByPersID.Enabled = false;

            // Check if AMC was selected
            ListView.SelectedListViewItemCollection selectedItems = listViewAMCs.SelectedItems;

            // The list has MultiSelect turned off, so index 0 is the only selected item.
            if (selectedItems.Count > 0)
            {
                // Reads the id through the "ID" key set in FillListOfAMCs.
                SelectedAMCID = selectedItems[0].SubItems["ID"].Text;

                // Loads the readers whose ParentDevice is the AMC just stored, so SelectedAMCID
                // must be set first.
                FillListOfReaders();

                // Until readers were not selected don't activate dependent commands
                if (listViewReaders.Items.Count > 0)
                {
                    // Focus moves only when there is a reader to pick; otherwise it stays on the
                    // AMC list.
                    listViewReaders.Focus();
                }

                APIRunLog.Add(API_RETURN_CODES_CS.API_RC_OK.ToString(),
                    "Class: CommandsForm; Function: listViewAMCs_SelectedIndexChanged; Text: Selected AMC ID = '" + SelectedAMCID + "'.");
            }
            else
            {
                // The reader list is not cleared here, so readers of the previous AMC can remain
                // visible.
                SelectedAMCID = "";
            }
        }

        ////////////////////////////////////////////////////////////////////////////
        protected void listViewReaders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first, so a deselection leaves no reader id behind.
            SelectedReaderID = "";

            // check if reader was selected
            ListView.SelectedListViewItemCollection selectedItems = listViewReaders.SelectedItems;

            if (selectedItems.Count > 0)
            {
                // Reads the id through the "ID" key set in FillListOfReaders.
                SelectedReaderID = selectedItems[0].SubItems["ID"].Text;

                APIRunLog.Add(API_RETURN_CODES_CS.API_RC_OK.ToString(),
                    "Class: CommandsForm; Function: listViewReaders_SelectedIndexChanged; Text: Selected reader ID = '" + SelectedReaderID + "'.");
            }

            // Runs on selection and deselection alike. With no reader selected it leaves the
            // buttons as they are, and the click handlers reject an empty reader id.
            EnableVerificationRequests();
        }

        ////////////////////////////////////////////////////////////////////////////
        private void editLastname_TextChanged(object sender, EventArgs e)
        {
            // Kept in step with the text box, so the search can use the field directly.
            m_strLastname = this.editLastname.Text;
            // The search needs a last name, so the button is enabled only while the box holds
            // text.
            this.buttonSearchPerson.Enabled = !string.IsNullOrEmpty(m_strLastname);
            if (this.buttonSearchPerson.Enabled)
            {
                // Makes Enter start the person search while a last name is present.
                this.buttonSearchPerson.SetAsDefaultButton();
            }

            // Any name edit makes the earlier search result stale, so the stored ids are dropped.
            this.ClearPersonData();
        }

        ////////////////////////////////////////////////////////////////////////////
        private void editFirstname_TextChanged(object sender, EventArgs e)
        {
            // Editing the first name also invalidates the last search result.
            m_strFirstname = this.editFirstname.Text;
            this.ClearPersonData();
        }

        #region Buttons        
        ////////////////////////////////////////////////////////////////////////////
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Reloads MACs and resets the AMC and reader lists and every selection.
            FillListOfMACs();

            // AcceptButin the search for MACS blocks the AcceptButton on other tabs since the property
            // will not set to NULL after leaving the tab. Only the property will be overwritten, if it
            // is a button on another tab.

            // Devive button that is the AcceptButton so currently on the search for MACS tab
            Form deviceForm = buttonSearch.GetParentForm();

            // If this form is not NULL
            if (deviceForm != null)
            {
                // set the AcceptButton to NULL
                deviceForm.AcceptButton = null;
            }
          
            // Puts focus on the fresh list so a MAC can be picked at once.
            listViewMACs.Focus();
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonActivateTL_Click(object sender, EventArgs e)
        {
            // Null once Dispose has run.
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            // If a MAC is selected
            if (!String.IsNullOrEmpty(SelectedMACID))
            {
                // Get numeric value of threat level numure up-down control
                int iThreatLevel = Decimal.ToInt32(this.numericUpDownTL.Value);

                // Activate threat level
                API_RETURN_CODES_CS eRet = m_ACECommands.ActivateThreatLevel(SelectedMACID, iThreatLevel);

                // The log entry records the level and the MAC id.
                APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonActivateTL_Click; Text: Activate " +
                    "threat level " + iThreatLevel + " in MAC ID = '" + SelectedMACID + "'");

                // Passes the return code with a success text and a failure text.
                this.HintResultToUser(eRet, "Threat level for MAC activated.", "Couldn't activate threat level for MAC.");
            }
        }

        ////////////////////////////////////////////////////////////////////////////
        public void buttonDeactivateTL_Click(object sender, EventArgs e)
        {
            // Same guard as for activation.
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            // If a MAC is selected
            if (!String.IsNullOrEmpty(SelectedMACID))
            {
                // Deactivate threat level
                API_RETURN_CODES_CS eRet = m_ACECommands.DeactivateThreatLevel(SelectedMACID);

                APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonDeactivateTL_Click; Text: " +
                    "Deactivate threat level in MAC ID = '" + SelectedMACID + "'");

                this.HintResultToUser(eRet, "Threat level for MAC deactivated.", "Couldn't deactivate threat level for MAC.");
            }
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonReqVerification_Click(object sender, EventArgs e)
        {
            // Three guards in order: command object, reader, card id. Each failure logs a warning
            // and sends nothing.
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (string.IsNullOrEmpty(SelectedReaderID))
            {
                APIRunLog.Add("Warning", "No reader selected");
                return;
            }

            if (string.IsNullOrEmpty(m_strCardID))
            {
                APIRunLog.Add("Warning", "No card id selected");
                return;
            }

            // Sends the card id found by the last person search to the selected reader.
            API_RETURN_CODES_CS eRet = m_ACECommands.RequestVerificationCardId(SelectedReaderID, m_strCardID);

            APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonReqVerification_Click; Text: " +
                "RequestVerificationCardIdReaderID = '" + SelectedReaderID + "'");

            // Passes the return code with a success text and a failure text.
            this.HintResultToUser(eRet, "Verification by card id started.", "Couldn't start verification by card id.");
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonSearchPerson_Click(object sender, EventArgs e)
        {
            // Reset before validation, so a rejected or empty search leaves no ids from an earlier
            // person.
            this.textBoxPersonData.Clear();
            m_strCardID = null;
            m_strPersID = null;

            // Validate data, we need at least a last name
            if (string.IsNullOrEmpty(editLastname.Text))
            {
                // Guards the case where the button is triggered with an empty box, for example
                // through the default button.
                MessageBox.Show("Last name of the person is required. ");
                return;
            }

            // Next step may take a while, set mouse pointer to hour glass
            this.Cursor = Cursors.WaitCursor;

            // Search for persons
            string filter = "Persons.Datedeleted IS NULL AND persons.status = 1";
            // Adds the quote-doubled last name. For example, a'b gives Persons.Lastname ='a''b'.
            filter += string.Format(" AND Persons.Lastname ='{0}'", EscapeSqlLiteral(m_strLastname));
            // Tests the text box, but the value used comes from m_strFirstname, which its
            // TextChanged handler keeps equal to that text.
            if (!string.IsNullOrEmpty(this.editFirstname.Text))
            {
                filter += string.Format(" AND Persons.firstname ='{0}'", EscapeSqlLiteral(m_strFirstname));
            }

            // The outer join keeps persons who have no matching card. Only cards that are not
            // deleted and have Status above 0 are joined.
            List<Dictionary<string, string>> rows = ACEDatabaseExtensions.GetTableData(AccessEngine,
                "Persons " +
                "LEFT OUTER JOIN Cards " +
                "ON (Cards.Persid = Persons.Persid " +
                "AND Cards.Datedeleted IS NULL " +
                "AND Cards.Status > 0)",
                "Persons.Persid, Persons.Lastname, Persons.Firstname, Persons.Dateofbirth, Cards.Cardid, Cards.Cardno",
                filter);

            // No row means no person; the ids stay null, so the verification buttons stay as they
            // are.
            if (rows.Count <= 0)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("No matching person found");
                return;
            }

            // Only the first row is shown and stored; further persons, or further cards of the
            // same person, are ignored.
            Dictionary<string, string> row = rows[0];
            StringBuilder strDetails = new StringBuilder();

            // Keys are looked up as upper-case table.column names such as PERSONS.PERSID; a
            // missing key throws from the dictionary indexer.
            strDetails.Append("Person Id:\t" + row["Persons.PersId".ToUpper()] + Environment.NewLine);
            strDetails.Append("Lastname:\t" + row["Persons.LastName".ToUpper()] + Environment.NewLine);
            strDetails.Append("Firstname:\t" + row["Persons.FirstName".ToUpper()] + Environment.NewLine);
            strDetails.Append("DateOfBirth:\t" + row["Persons.DateOfBirth".ToUpper()] + Environment.NewLine);

            strDetails.Append("Card Id:\t\t" + row["Cards.CardId".ToUpper()] + Environment.NewLine);
            strDetails.Append("Card number:\t" + row["Cards.CardNo".ToUpper()] + Environment.NewLine);

            // The ids come from the same row that is shown to the user.
            m_strCardID = row["Cards.CardId".ToUpper()];
            m_strPersID = row["Persons.PersId".ToUpper()];

            this.textBoxPersonData.Text = strDetails.ToString();

            // Called after both ids are set, so each button reflects the new values.
            this.EnableVerificationRequests();
            this.Cursor = Cursors.Default;
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonRequestVerificationViaPersNo_Click(object sender, EventArgs e)
        {
            // Same three-step guard as the card-id request, with the person id in place of the
            // card id.
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (string.IsNullOrEmpty(SelectedReaderID))
            {
                APIRunLog.Add("Warning", "No reader selected");
                return;
            }

            if (string.IsNullOrEmpty(m_strPersID))
            {
                APIRunLog.Add("Warning", "No person id selected");
                return;
            }

            // Sends the person id from the last search to the selected reader.
            API_RETURN_CODES_CS eRet = m_ACECommands.RequestVerificationPersId(SelectedReaderID, m_strPersID);

            APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonReqVerification_Click; Text: " +
                "RequestVerificationCardIdReaderID = '" + SelectedReaderID + "'" + "PersID = '" + m_strPersID + "'");

            this.HintResultToUser(eRet, "Verification by person id started.", "Couldn't start verification by person id.");
        }

        ////////////////////////////////////////////////////////////////////////////
        // AMC Commands
        ////////////////////////////////////////////////////////////////////////////
        private void buttonAccsmon_Click(object sender, EventArgs e)
        {
            // Every reader command handler checks the command object and then the reader id, and
            // sends nothing if either is missing.
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (string.IsNullOrEmpty(SelectedReaderID))
            {
                APIRunLog.Add("Warning", "No reader selected");
                return;
            }

            // ON with AccessMonitoring sends ReaderCmd(reader, 1, 0).
            API_RETURN_CODES_CS eRet = m_ACECommands.ReaderCmd(SelectedReaderID,
                (int)eCommandActivation.ON, (int)eReaderCommand.AccessMonitoring);
            APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonAccsmon_Click; Text: " +
                "ReaderCmdReaderID = '" + SelectedReaderID + " + ACCSMON ON");

            this.HintResultToUser(eRet, "Access monitoring activated.", "Couldn't activate access monitoring.");
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonAccsmonOff_Click(object sender, EventArgs e)
        {
            // Same guards as the ON handler.
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (string.IsNullOrEmpty(SelectedReaderID))
            {
                APIRunLog.Add("Warning", "No reader selected");
                return;
            }

            // OFF with AccessMonitoring sends ReaderCmd(reader, 0, 0).
            API_RETURN_CODES_CS eRet = m_ACECommands.ReaderCmd(SelectedReaderID,
                (int)eCommandActivation.OFF, (int)eReaderCommand.AccessMonitoring);
            APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonAccsmonOff_Click; Text: " +
                "ReaderCmdReaderID = '" + SelectedReaderID + " + ACCSMON OFF");

            this.HintResultToUser(eRet, "Access monitoring deactivated.", "Couldn't deactivate access monitoring.");
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonEntrblokOn_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (string.IsNullOrEmpty(SelectedReaderID))
            {
                APIRunLog.Add("Warning", "No reader selected");
                return;
            }

            // ON with EntranceBlocked sends ReaderCmd(reader, 1, 1).
            API_RETURN_CODES_CS eRet = m_ACECommands.ReaderCmd(SelectedReaderID,
                (int)eCommandActivation.ON, (int)eReaderCommand.EntranceBlocked);
            APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonEntrblokOn_Click; Text: " +
                "ReaderCmdReaderID = '" + SelectedReaderID + " + ENTRBLOK ON");

            this.HintResultToUser(eRet, "Entrance is blocked.", "Couldn't block entrance.");
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonEntrblokOff_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (string.IsNullOrEmpty(SelectedReaderID))
            {
                APIRunLog.Add("Warning", "No reader selected");
                return;
            }

            // OFF with EntranceBlocked sends ReaderCmd(reader, 0, 1).
            API_RETURN_CODES_CS eRet = m_ACECommands.ReaderCmd(SelectedReaderID,
                (int)eCommandActivation.OFF, (int)eReaderCommand.EntranceBlocked);
            APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonEntrblokOff_Click; Text: " +
                "ReaderCmdReaderID = '" + SelectedReaderID + " + ENTRBLOK OFF");

            this.HintResultToUser(eRet, "Entrance is unblocked.", "Couldn't unblock entrance.");
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonEntrmanlOn_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (string.IsNullOrEmpty(SelectedReaderID))
            {
                APIRunLog.Add("Warning", "No reader selected");
                return;
            }

            // ON with EntranceManual sends ReaderCmd(reader, 1, 2).
            API_RETURN_CODES_CS eRet = m_ACECommands.ReaderCmd(SelectedReaderID,
                (int)eCommandActivation.ON, (int)eReaderCommand.EntranceManual);
            APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonEntrmanlOn_Click; Text: " +
                "ReaderCmdReaderID = '" + SelectedReaderID + " + ENTRMANL ON");

            this.HintResultToUser(eRet, "Entrance is set to manual mode.", "Couldn't set entrance to manual mode.");
        }

        ////////////////////////////////////////////////////////////////////////////
        private void buttonEntrmanlOff_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (string.IsNullOrEmpty(SelectedReaderID))
            { 
                APIRunLog.Add("Warning", "No reader selected");
                return;
            }

            // OFF with EntranceManual sends ReaderCmd(reader, 0, 2).
            API_RETURN_CODES_CS eRet = m_ACECommands.ReaderCmd(SelectedReaderID,
                (int)eCommandActivation.OFF, (int)eReaderCommand.EntranceManual);
            APIRunLog.Add(eRet.ToString(), "Class: CommandsForm; Function: buttonEntrmanlOff_Click; Text: " +
                "ReaderCmdReaderID = '" + SelectedReaderID + " + ENTRMANL OFF");

            this.HintResultToUser(eRet, "Entrances manual mode is deactivated.", "Couldn't deactivate entrances manual mode.");
        }
        #endregion // Buttons
        #endregion // Events

        ////////////////////////////////////////////////////////////////////////////
        protected override void Dispose(bool disposing)
        {
            // If disposing equals true, dispose all managed resources.
            if (disposing)
            {
                // The command object was created by this control, so it is disposed here. Setting
                // it to null makes any later click handler return with a warning.
                if (m_ACECommands != null)
                {
                    m_ACECommands.Dispose();
                    m_ACECommands = null;
                }
                // The engine came from the constructor and is not disposed here; only this
                // control's reference to it is dropped.
                this.AccessEngine = null;
            }

            // Call Dispose on your base class.
            if (disposing && (components != null))
            {
                // Runs only when the container was assigned.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        ////////////////////////////////////////////////////////////////////////////
        private void InitializeComponent()
        {
            this.pageIdCommands = new System.Windows.Forms.Panel();
            this.grpReaders = new System.Windows.Forms.GroupBox();
            this.listViewReaders = new System.Windows.Forms.ListView();
            this.buttonAccsmon = new System.Windows.Forms.Button();
            this.grpPersonData = new System.Windows.Forms.GroupBox();
            this.buttonSearchPerson = new System.Windows.Forms.Button();
            this.editLastname = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRequestVerificationByPersID = new System.Windows.Forms.Button();
            this.editFirstname = new System.Windows.Forms.TextBox();
            this.buttonReqVerification = new System.Windows.Forms.Button();
            this.labelFirstname = new System.Windows.Forms.Label();
            this.textBoxPersonData = new System.Windows.Forms.TextBox();
            this.buttonAccsmonOff = new System.Windows.Forms.Button();
            this.buttonEntrmanlOff = new System.Windows.Forms.Button();
            this.buttonEntrblokOn = new System.Windows.Forms.Button();
            this.buttonEntrmanlOn = new System.Windows.Forms.Button();
            this.buttonEntrblokOff = new System.Windows.Forms.Button();
            this.grpAMCs = new System.Windows.Forms.GroupBox();
            this.listViewAMCs = new System.Windows.Forms.ListView();
            this.groupBoxMACs = new System.Windows.Forms.GroupBox();
            this.numericUpDownTL = new System.Windows.Forms.NumericUpDown();
            this.buttonDeactivateTL = new System.Windows.Forms.Button();
            this.buttonActivateTL = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.listViewMACs = new System.Windows.Forms.ListView();
            this.pageIdCommands.SuspendLayout();
            this.grpReaders.SuspendLayout();
            this.grpPersonData.SuspendLayout();
            this.grpAMCs.SuspendLayout();
            this.groupBoxMACs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTL)).BeginInit();
            this.SuspendLayout();
            // 
            // pageIdCommands
            // 
            this.pageIdCommands.AutoSize = true;
            this.pageIdCommands.Controls.Add(this.grpReaders);
            this.pageIdCommands.Controls.Add(this.grpAMCs);
            this.pageIdCommands.Controls.Add(this.groupBoxMACs);
            this.pageIdCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageIdCommands.Location = new System.Drawing.Point(0, 0);
            this.pageIdCommands.Name = "pageIdCommands";
            this.pageIdCommands.Size = new System.Drawing.Size(1055, 657);
            this.pageIdCommands.TabIndex = 0;
            // 
            // grpReaders
            // 
            this.grpReaders.Controls.Add(this.listViewReaders);
            this.grpReaders.Controls.Add(this.buttonAccsmon);
            this.grpReaders.Controls.Add(this.grpPersonData);
            this.grpReaders.Controls.Add(this.buttonAccsmonOff);
            this.grpReaders.Controls.Add(this.buttonEntrmanlOff);
            this.grpReaders.Controls.Add(this.buttonEntrblokOn);
            this.grpReaders.Controls.Add(this.buttonEntrmanlOn);
            this.grpReaders.Controls.Add(this.buttonEntrblokOff);
            this.grpReaders.Location = new System.Drawing.Point(32, 352);
            this.grpReaders.Name = "grpReaders";
            this.grpReaders.Size = new System.Drawing.Size(995, 293);
            this.grpReaders.TabIndex = 2;
            this.grpReaders.TabStop = false;
            this.grpReaders.Text = "Readers";
            // 
            // listViewReaders
            // 
            this.listViewReaders.FullRowSelect = true;
            this.listViewReaders.GridLines = true;
            this.listViewReaders.HideSelection = false;
            this.listViewReaders.Location = new System.Drawing.Point(24, 39);
            this.listViewReaders.Margin = new System.Windows.Forms.Padding(2);
            this.listViewReaders.MultiSelect = false;
            this.listViewReaders.Name = "listViewReaders";
            this.listViewReaders.Size = new System.Drawing.Size(384, 104);
            this.listViewReaders.TabIndex = 0;
            this.listViewReaders.UseCompatibleStateImageBehavior = false;
            this.listViewReaders.View = System.Windows.Forms.View.Details;
            this.listViewReaders.SelectedIndexChanged += new System.EventHandler(this.listViewReaders_SelectedIndexChanged);
            // 
            // buttonAccsmon
            // 
            this.buttonAccsmon.Location = new System.Drawing.Point(24, 162);
            this.buttonAccsmon.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAccsmon.Name = "buttonAccsmon";
            this.buttonAccsmon.Size = new System.Drawing.Size(115, 52);
            this.buttonAccsmon.TabIndex = 1;
            this.buttonAccsmon.Text = "Accessmonitoring ON";
            this.buttonAccsmon.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonAccsmon.UseVisualStyleBackColor = true;
            this.buttonAccsmon.Click += new System.EventHandler(this.buttonAccsmon_Click);
            // 
            // grpPersonData
            // 
            this.grpPersonData.Controls.Add(this.buttonSearchPerson);
            this.grpPersonData.Controls.Add(this.editLastname);
            this.grpPersonData.Controls.Add(this.label1);
            this.grpPersonData.Controls.Add(this.buttonRequestVerificationByPersID);
            this.grpPersonData.Controls.Add(this.editFirstname);
            this.grpPersonData.Controls.Add(this.buttonReqVerification);
            this.grpPersonData.Controls.Add(this.labelFirstname);
            this.grpPersonData.Controls.Add(this.textBoxPersonData);
            this.grpPersonData.Location = new System.Drawing.Point(438, 13);
            this.grpPersonData.Name = "grpPersonData";
            this.grpPersonData.Size = new System.Drawing.Size(536, 269);
            this.grpPersonData.TabIndex = 7;
            this.grpPersonData.TabStop = false;
            this.grpPersonData.Text = "Person data";
            // 
            // buttonSearchPerson
            // 
            this.buttonSearchPerson.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonSearchPerson.Enabled = false;
            this.buttonSearchPerson.Location = new System.Drawing.Point(12, 99);
            this.buttonSearchPerson.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSearchPerson.Name = "buttonSearchPerson";
            this.buttonSearchPerson.Size = new System.Drawing.Size(233, 27);
            this.buttonSearchPerson.TabIndex = 4;
            this.buttonSearchPerson.Text = "Search for person";
            this.buttonSearchPerson.UseVisualStyleBackColor = true;
            this.buttonSearchPerson.Click += new System.EventHandler(this.buttonSearchPerson_Click);
            // 
            // editLastname
            // 
            this.editLastname.Location = new System.Drawing.Point(106, 58);
            this.editLastname.Margin = new System.Windows.Forms.Padding(2);
            this.editLastname.Name = "editLastname";
            this.editLastname.Size = new System.Drawing.Size(139, 20);
            this.editLastname.TabIndex = 3;
            this.editLastname.TextChanged += new System.EventHandler(this.editLastname_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 61);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Person\'s lastname";
            // 
            // buttonRequestVerificationByPersID
            // 
            this.buttonRequestVerificationByPersID.AutoSize = true;
            this.buttonRequestVerificationByPersID.Enabled = false;
            this.buttonRequestVerificationByPersID.Location = new System.Drawing.Point(179, 209);
            this.buttonRequestVerificationByPersID.Name = "buttonRequestVerificationByPersID";
            this.buttonRequestVerificationByPersID.Size = new System.Drawing.Size(179, 52);
            this.buttonRequestVerificationByPersID.TabIndex = 6;
            this.buttonRequestVerificationByPersID.Text = "Request verification via persno";
            this.buttonRequestVerificationByPersID.UseVisualStyleBackColor = true;
            this.buttonRequestVerificationByPersID.Click += new System.EventHandler(this.buttonRequestVerificationViaPersNo_Click);
            // 
            // editFirstname
            // 
            this.editFirstname.Location = new System.Drawing.Point(106, 26);
            this.editFirstname.Margin = new System.Windows.Forms.Padding(2);
            this.editFirstname.Name = "editFirstname";
            this.editFirstname.Size = new System.Drawing.Size(139, 20);
            this.editFirstname.TabIndex = 1;
            this.editFirstname.TextChanged += new System.EventHandler(this.editFirstname_TextChanged);
            // 
            // buttonReqVerification
            // 
            this.buttonReqVerification.AutoSize = true;
            this.buttonReqVerification.Enabled = false;
            this.buttonReqVerification.Location = new System.Drawing.Point(179, 149);
            this.buttonReqVerification.Margin = new System.Windows.Forms.Padding(2);
            this.buttonReqVerification.Name = "buttonReqVerification";
            this.buttonReqVerification.Size = new System.Drawing.Size(179, 52);
            this.buttonReqVerification.TabIndex = 5;
            this.buttonReqVerification.Text = "Request verification via cardno";
            this.buttonReqVerification.UseVisualStyleBackColor = true;
            this.buttonReqVerification.Click += new System.EventHandler(this.buttonReqVerification_Click);
            // 
            // labelFirstname
            // 
            this.labelFirstname.AutoSize = true;
            this.labelFirstname.Location = new System.Drawing.Point(9, 29);
            this.labelFirstname.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelFirstname.Name = "labelFirstname";
            this.labelFirstname.Size = new System.Drawing.Size(92, 13);
            this.labelFirstname.TabIndex = 0;
            this.labelFirstname.Text = "Person\'s firstname";
            // 
            // textBoxPersonData
            // 
            this.textBoxPersonData.AcceptsReturn = true;
            this.textBoxPersonData.Location = new System.Drawing.Point(261, 26);
            this.textBoxPersonData.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxPersonData.Multiline = true;
            this.textBoxPersonData.Name = "textBoxPersonData";
            this.textBoxPersonData.ReadOnly = true;
            this.textBoxPersonData.Size = new System.Drawing.Size(259, 100);
            this.textBoxPersonData.TabIndex = 5;
            // 
            // buttonAccsmonOff
            // 
            this.buttonAccsmonOff.Location = new System.Drawing.Point(24, 224);
            this.buttonAccsmonOff.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAccsmonOff.Name = "buttonAccsmonOff";
            this.buttonAccsmonOff.Size = new System.Drawing.Size(115, 52);
            this.buttonAccsmonOff.TabIndex = 2;
            this.buttonAccsmonOff.Text = "Accessmonitoring OFF";
            this.buttonAccsmonOff.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonAccsmonOff.UseVisualStyleBackColor = true;
            this.buttonAccsmonOff.Click += new System.EventHandler(this.buttonAccsmonOff_Click);
            // 
            // buttonEntrmanlOff
            // 
            this.buttonEntrmanlOff.BackColor = System.Drawing.Color.Transparent;
            this.buttonEntrmanlOff.Location = new System.Drawing.Point(291, 224);
            this.buttonEntrmanlOff.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEntrmanlOff.Name = "buttonEntrmanlOff";
            this.buttonEntrmanlOff.Size = new System.Drawing.Size(117, 52);
            this.buttonEntrmanlOff.TabIndex = 6;
            this.buttonEntrmanlOff.Text = "Entrance manual OFF";
            this.buttonEntrmanlOff.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonEntrmanlOff.UseCompatibleTextRendering = true;
            this.buttonEntrmanlOff.UseVisualStyleBackColor = false;
            this.buttonEntrmanlOff.Click += new System.EventHandler(this.buttonEntrmanlOff_Click);
            // 
            // buttonEntrblokOn
            // 
            this.buttonEntrblokOn.BackColor = System.Drawing.Color.Transparent;
            this.buttonEntrblokOn.Location = new System.Drawing.Point(158, 162);
            this.buttonEntrblokOn.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEntrblokOn.Name = "buttonEntrblokOn";
            this.buttonEntrblokOn.Size = new System.Drawing.Size(115, 52);
            this.buttonEntrblokOn.TabIndex = 3;
            this.buttonEntrblokOn.Text = "Entrance blocked ON";
            this.buttonEntrblokOn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonEntrblokOn.UseCompatibleTextRendering = true;
            this.buttonEntrblokOn.UseVisualStyleBackColor = false;
            this.buttonEntrblokOn.Click += new System.EventHandler(this.buttonEntrblokOn_Click);
            // 
            // buttonEntrmanlOn
            // 
            this.buttonEntrmanlOn.BackColor = System.Drawing.Color.Transparent;
            this.buttonEntrmanlOn.Location = new System.Drawing.Point(291, 162);
            this.buttonEntrmanlOn.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEntrmanlOn.Name = "buttonEntrmanlOn";
            this.buttonEntrmanlOn.Size = new System.Drawing.Size(117, 52);
            this.buttonEntrmanlOn.TabIndex = 5;
            this.buttonEntrmanlOn.Text = "Entrance manual ON";
            this.buttonEntrmanlOn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonEntrmanlOn.UseCompatibleTextRendering = true;
            this.buttonEntrmanlOn.UseVisualStyleBackColor = false;
            this.buttonEntrmanlOn.Click += new System.EventHandler(this.buttonEntrmanlOn_Click);
            // 
            // buttonEntrblokOff
            // 
            this.buttonEntrblokOff.Location = new System.Drawing.Point(158, 224);
            this.buttonEntrblokOff.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEntrblokOff.Name = "buttonEntrblokOff";
            this.buttonEntrblokOff.Size = new System.Drawing.Size(115, 52);
            this.buttonEntrblokOff.TabIndex = 4;
            this.buttonEntrblokOff.Text = "Entrance blocked OFF";
            this.buttonEntrblokOff.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonEntrblokOff.UseCompatibleTextRendering = true;
            this.buttonEntrblokOff.UseVisualStyleBackColor = true;
            this.buttonEntrblokOff.Click += new System.EventHandler(this.buttonEntrblokOff_Click);
            // 
            // grpAMCs
            // 
            this.grpAMCs.Controls.Add(this.listViewAMCs);
            this.grpAMCs.Location = new System.Drawing.Point(32, 183);
            this.grpAMCs.Name = "grpAMCs";
            this.grpAMCs.Size = new System.Drawing.Size(427, 161);
            this.grpAMCs.TabIndex = 1;
            this.grpAMCs.TabStop = false;
            this.grpAMCs.Text = "AMCs";
            // 
            // listViewAMCs
            // 
            this.listViewAMCs.FullRowSelect = true;
            this.listViewAMCs.GridLines = true;
            this.listViewAMCs.HideSelection = false;
            this.listViewAMCs.Location = new System.Drawing.Point(24, 32);
            this.listViewAMCs.Margin = new System.Windows.Forms.Padding(2);
            this.listViewAMCs.MultiSelect = false;
            this.listViewAMCs.Name = "listViewAMCs";
            this.listViewAMCs.Size = new System.Drawing.Size(384, 104);
            this.listViewAMCs.TabIndex = 0;
            this.listViewAMCs.UseCompatibleStateImageBehavior = false;
            this.listViewAMCs.View = System.Windows.Forms.View.Details;
            this.listViewAMCs.SelectedIndexChanged += new System.EventHandler(this.listViewAMCs_SelectedIndexChanged);
            // 
            // groupBoxMACs
            // 
            this.groupBoxMACs.Controls.Add(this.numericUpDownTL);
            this.groupBoxMACs.Controls.Add(this.buttonDeactivateTL);
            this.groupBoxMACs.Controls.Add(this.buttonActivateTL);
            this.groupBoxMACs.Controls.Add(this.buttonSearch);
            this.groupBoxMACs.Controls.Add(this.listViewMACs);
            this.groupBoxMACs.Location = new System.Drawing.Point(32, 16);
            this.groupBoxMACs.Name = "groupBoxMACs";
            this.groupBoxMACs.Size = new System.Drawing.Size(730, 161);
            this.groupBoxMACs.TabIndex = 0;
            this.groupBoxMACs.TabStop = false;
            this.groupBoxMACs.Text = "MACs";
            // 
            // numericUpDownTL
            // 
            this.numericUpDownTL.Location = new System.Drawing.Point(592, 81);
            this.numericUpDownTL.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDownTL.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTL.Name = "numericUpDownTL";
            this.numericUpDownTL.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTL.TabIndex = 3;
            this.numericUpDownTL.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonDeactivateTL
            // 
            this.buttonDeactivateTL.Enabled = false;
            this.buttonDeactivateTL.Location = new System.Drawing.Point(448, 111);
            this.buttonDeactivateTL.Name = "buttonDeactivateTL";
            this.buttonDeactivateTL.Size = new System.Drawing.Size(136, 23);
            this.buttonDeactivateTL.TabIndex = 4;
            this.buttonDeactivateTL.Text = "Deactivate threat level";
            this.buttonDeactivateTL.UseVisualStyleBackColor = true;
            this.buttonDeactivateTL.Click += new System.EventHandler(this.buttonDeactivateTL_Click);
            // 
            // buttonActivateTL
            // 
            this.buttonActivateTL.Enabled = false;
            this.buttonActivateTL.Location = new System.Drawing.Point(448, 79);
            this.buttonActivateTL.Name = "buttonActivateTL";
            this.buttonActivateTL.Size = new System.Drawing.Size(136, 23);
            this.buttonActivateTL.TabIndex = 2;
            this.buttonActivateTL.Text = "Activate threat level";
            this.buttonActivateTL.UseVisualStyleBackColor = true;
            this.buttonActivateTL.Click += new System.EventHandler(this.buttonActivateTL_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(448, 32);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(136, 23);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "Search MACs";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // listViewMACs
            // 
            this.listViewMACs.FullRowSelect = true;
            this.listViewMACs.GridLines = true;
            this.listViewMACs.HideSelection = false;
            this.listViewMACs.Location = new System.Drawing.Point(24, 32);
            this.listViewMACs.MultiSelect = false;
            this.listViewMACs.Name = "listViewMACs";
            this.listViewMACs.Size = new System.Drawing.Size(384, 104);
            this.listViewMACs.TabIndex = 0;
            this.listViewMACs.UseCompatibleStateImageBehavior = false;
            this.listViewMACs.View = System.Windows.Forms.View.Details;
            this.listViewMACs.SelectedIndexChanged += new System.EventHandler(this.listViewMACs_SelectedIndexChanged);
            // 
            // CommandsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pageIdCommands);
            this.Name = "CommandsTab";
            this.Size = new System.Drawing.Size(1055, 657);
            this.pageIdCommands.ResumeLayout(false);
            this.grpReaders.ResumeLayout(false);
            this.grpPersonData.ResumeLayout(false);
            this.grpPersonData.PerformLayout();
            this.grpAMCs.ResumeLayout(false);
            this.groupBoxMACs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Checked for null in Dispose before it is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Returned through TabPageControl and docked to fill this control.
        /// </summary>
        private System.Windows.Forms.Panel pageIdCommands;
        private System.Windows.Forms.GroupBox groupBoxMACs;
        /// <summary>
        /// The top of the MAC, AMC, reader chain; its selection drives the AMC list and the
        /// threat-level buttons.
        /// </summary>
        private System.Windows.Forms.ListView listViewMACs;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Button buttonActivateTL;
        private System.Windows.Forms.Button buttonDeactivateTL;
        /// <summary>
        /// Limited to 1 to 15 and read only when a threat level is activated.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownTL;
        /// <summary>
        /// Filled on each MAC selection; its selection fills the reader list.
        /// </summary>
        private System.Windows.Forms.ListView listViewAMCs;
        /// <summary>
        /// Holds the readers under the selected AMC; its selection gates every reader command and
        /// both verification requests.
        /// </summary>
        private System.Windows.Forms.ListView listViewReaders;
        private System.Windows.Forms.Button buttonReqVerification;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox editLastname;
        private System.Windows.Forms.TextBox editFirstname;
        private System.Windows.Forms.Label labelFirstname;
        private System.Windows.Forms.Button buttonSearchPerson;
        /// <summary>
        /// Read-only output of the person search; cleared whenever a name changes or a new search
        /// starts.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPersonData;
        private System.Windows.Forms.Button buttonRequestVerificationByPersID;
        private System.Windows.Forms.Button buttonAccsmon;
        private System.Windows.Forms.Button buttonAccsmonOff;
        private System.Windows.Forms.Button buttonEntrblokOff;
        private System.Windows.Forms.Button buttonEntrblokOn;
        private System.Windows.Forms.Button buttonEntrmanlOff;
        private System.Windows.Forms.Button buttonEntrmanlOn;
        private System.Windows.Forms.GroupBox grpPersonData;
        private System.Windows.Forms.GroupBox grpReaders;
        private System.Windows.Forms.GroupBox grpAMCs;
        #endregion

       
    }
    ////////////////////////////////////////////////////////////////////////////
}
