/*
 * Runs test commands against MAC, AMC and door devices through a three-step list cascade. The
 * search button fills the MAC list. Selecting a MAC fills the AMC list, and selecting an AMC fills
 * the door list with that AMC's child doors. The three selected IDs are kept in string properties,
 * where an empty string means nothing is selected, and they decide which buttons are enabled. Each
 * command handler checks the command object and the selection, sends the command through
 * ACECommands, logs the return code and reports it with HintResultToUser.
 */
using PelroVia.ClientACEInterfaceCS.Extensions;
using PelroVia.ClientACEInterfaceCS.Interfaces;
using PelroVia.ClientACEInterfaceCS.Logging;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PelroVia.ClientACEInterfaceCS.Controls
{
    public partial class DoorCommandsTab : UserControl, IACETabPage
    {
        /// <summary>
        /// Created in Init from AccessEngine, then disposed and set to null in Dispose; every
        /// command handler checks it for null and logs a warning instead of sending.
        /// </summary>
        private ACECommands m_ACECommands;

        public string Title { get; } = "Test door command";

        /// <summary>
        /// Empty string means no selection; the handlers and the enable logic test these with
        /// IsNullOrEmpty, and each Fill method resets the IDs at its own level and below.
        /// </summary>
        private string SelectedMACID { get; set; }
        private string SelectedAMCID { get; set; }
        private string SelectedDoorID { get; set; }

        /// <summary>
        /// Order matters: InitializeComponent must build the controls before Init adds list columns
        /// and reads doorPageIdCommands, and AccessEngine must be set before Init passes it to
        /// ACECommands.
        /// </summary>
        public DoorCommandsTab(AccessEngine accessEngine)
        {
            // Rejects a null engine before any control is created.
            if (accessEngine == null)
            {
                throw new NullReferenceException("Missing Access Engine access object");
            }

            InitializeComponent();

            AccessEngine = accessEngine;

            Init();
        }

        /// <summary>
        /// Assigned once in Init to the docked panel that holds all three group boxes.
        /// </summary>
        public Panel TabPageControl { get; private set; }
        public AccessEngine AccessEngine { get; set; }

        /// <summary>
        /// Called through IACETabPage; searchMAC_Click later clears the parent form's AcceptButton
        /// again.
        /// </summary>
        public void OnActivated()
        {
            buttonSearchMAC.SetAsDefaultButton();
        }

        protected void Init()
        {
            TabPageControl = this.doorPageIdCommands;

            // Init command object
            m_ACECommands = new ACECommands(AccessEngine);

            InitListOfMACsControl();
            InitListOfAMCsControl();
            InitListOfDoorsControl();

            // Brings the panel to the front so it sits above other controls in the user control.
            TabPageControl.BringToFront();
        }

        private void InitListOfMACsControl()
        {
            // Column order must match the arrays built in FillListOfMACs: display text, ID,
            // domain. The selection handler reads SubItems["ID"], which depends on the keys set by
            // SetSubitemKeys.
            listViewMACs.Columns.Add("Displaytext", 190);
            listViewMACs.Columns.Add("ID", 130);
            listViewMACs.Columns.Add("Domain", 70);
            SelectedMACID = "";
        }

        private void InitListOfAMCsControl()
        {
            listViewAMCs.Columns.Add("Displaytext", 190);
            listViewAMCs.Columns.Add("ID", 130);
            SelectedAMCID = "";
        }

        private void InitListOfDoorsControl()
        {
            listViewDoors.Columns.Add("DisplayText", 190);
            listViewDoors.Columns.Add("ID", 130);
            SelectedDoorID = "";
        }

        /// <summary>
        /// Starting over from the top of the cascade, this clears all three lists and IDs, then
        /// disables buttons in every group box, including the search button itself.
        /// </summary>
        public void FillListOfMACs()
        {
            listViewMACs.Items.Clear();

            listViewAMCs.Items.Clear();
            listViewDoors.Items.Clear();
            SelectedMACID = "";
            SelectedAMCID = "";
            SelectedDoorID = "";
            this.doorPageIdCommands.Controls.OfType<GroupBox>().ToList().ForEach(x => x.EnableControl<Button>(false));
            // The threat-level spinner is disabled separately here, next to the button-typed call
            // above.
            numericThreatLevel.Enabled = false;

            using (var q = new ACEQuery(AccessEngine))
            {
                // Only MAC devices with no deletion date are returned; the third column shows the
                // Domain value read as an int and turned into text.
                var result = q.Select("Id, Displaytext, Domain", "Devices", "Type='MAC' AND Datedeleted IS NULL");
                APIRunLog.Add(result.ToString(),
                    "Class: DoorCommandsForm; Function: FillListOfMACs; Text: Fetch id, displaytext, domain of all MACs.");

                // On failure the MAC list simply stays empty after the error is logged.
                if (result == API_RETURN_CODES_CS.API_SUCCESS)
                {
                    while (q.FetchNextRow())
                    {
                        listViewMACs.Items.Add(new ListViewItem(new[]
                        {
                            q.GetString("DisplayText"),
                            q.GetString("Id"),
                            q.GetInt("Domain").ToString()
                        }));
                    }
                }
                else
                {
                    APIRunLog.Add(result.ToString(), "Class: DoorCommandsForm; Function: FillListOfMACs; Text: Query for MACs failed.");
                }

                // Re-enabled because the call above disabled every button in groupBoxMACs, search
                // included; this runs on success and failure, so the user can retry.
                buttonSearchMAC.Enabled = true;
                // Runs after the rows are added; the keys follow the column order so that
                // SubItems["ID"] finds the second cell.
                listViewMACs.SetSubitemKeys(new[] { "DisplayText", "ID", "Domain" });
            }
        }

        /// <summary>
        /// Clears the AMC and door levels but keeps the MAC list and its selection. The query is
        /// not filtered by the selected MAC ID; it returns every undeleted device of either AMC
        /// type.
        /// </summary>
        public void FillListOfAMCs()
        {
            listViewAMCs.Items.Clear();

            listViewDoors.Items.Clear();
            SelectedAMCID = "";
            SelectedDoorID = "";


            using (var q = new ACEQuery(AccessEngine))
            {
                var result = q.Select("Id, Displaytext", "Devices", "(Type='AMC_4R4' OR Type='AMC_4W') AND DateDeleted IS NULL");
                APIRunLog.Add(result.ToString(), "Class: DoorCommandsForm; Function: FillListOfAMCs; Text: Fetch id, displaytext of all AMCs.");
                if (result == API_RETURN_CODES_CS.API_SUCCESS)
                {
                    while (q.FetchNextRow())
                    {
                        listViewAMCs.Items.Add(new ListViewItem(new[] { q.GetString("DisplayText"), q.GetString("ID") }));
                    }
                }
                else
                {
                    APIRunLog.Add(result.ToString(), "Class: DoorCommandsForm; Function: FillListOfAMCs; Text: Query for AMCs failed.");
                }
            }

            // Runs outside the using block, after the query is disposed, and also when the query
            // failed.
            listViewAMCs.SetSubitemKeys(new[] { "DisplayText", "ID" });
        }

        /// <summary>
        /// Lists the undeleted devices whose parent is the selected AMC and whose type belongs to
        /// the Door family in DEVICETYPES.
        /// </summary>
        protected void FillListOfDoors()
        {
            listViewDoors.Items.Clear();
            SelectedDoorID = "";

            // Single quotes are doubled so the ID stays one SQL string literal, for example O'X
            // becomes PARENTDEVICE='O''X'; a null ID is treated as empty.
            var escapedAMCID = (SelectedAMCID ?? String.Empty).Replace("'", "''");
            var doorFilter = $"PARENTDEVICE='{escapedAMCID}'" +
                             " AND datedeleted is null AND TYPE IN (select TYPE from DEVICETYPES where FAMILY='Door')";

            // The row values are read with upper-case keys, which differ in case from the field
            // names asked for.
            foreach (var door in AccessEngine.GetTableData("Devices", "Id, Displaytext", doorFilter))
            {
                listViewDoors.Items.Add(new ListViewItem(new[] { door["DISPLAYTEXT"], door["ID"] }));
            }

            listViewDoors.SetSubitemKeys(new[] { "DisplayText", "ID" });
        }

        #region Events
        /// <summary>
        /// On success a dialog is shown only when success text is given. On failure a dialog is
        /// always shown, with the fail text on the first line and AccessEngine's text for the code
        /// below it; empty fail text leaves the first line blank.
        /// </summary>
        private void HintResultToUser(API_RETURN_CODES_CS result, string success, string fail)
        {
            if (result == API_RETURN_CODES_CS.API_SUCCESS)
            {
                if (!String.IsNullOrEmpty(success))
                    MessageBox.Show(success);
            }
            else
            {
                if (String.IsNullOrEmpty(fail))
                    fail = String.Empty;

                MessageBox.Show(fail + Environment.NewLine + AccessEngine.GetErrorString(result),
                                String.Empty, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Uses the first selected item, refills the AMC list, which also clears doors and the AMC
        /// and door IDs, and moves focus to the AMC list.
        /// </summary>
        private void listViewMACs_SelectedIndexChanged(object sender, EventArgs e)
        {
            var itemCollection = listViewMACs.SelectedItems;

            if (itemCollection.Count > 0)
            {
                SelectedMACID = itemCollection[0].SubItems["ID"].Text;

                FillListOfAMCs();

                listViewAMCs.Focus();

                APIRunLog.Add(API_RETURN_CODES_CS.API_SUCCESS.ToString(), "Class: DoorCommandsTab; Function: listViewMACs_SelectedIndexChanged; Text: Selected MAC ID = '" + SelectedMACID + "'.");
            }
            else {
                SelectedMACID = String.Empty;
                APIRunLog.Add(API_RETURN_CODES_CS.API_SUCCESS.ToString(), "Class: DoorCommandsTab; Function: listViewMACs_SelectedIndexChanged; Text: No MAC selected.");
            }

            // Enables or disables every button in the MAC box together, so clearing the selection
            // also disables the search button.
            groupBoxMACs.EnableControl<Button>(!String.IsNullOrEmpty(SelectedMACID));
            groupBoxMACs.EnableControl<NumericUpDown>(!String.IsNullOrEmpty(SelectedMACID));
        }

        /// <summary>
        /// Refills the doors for the chosen AMC; focus moves to the door list only when it has
        /// rows, so an AMC without doors keeps focus.
        /// </summary>
        private void listViewAMCs_SelectedIndexChanged(object sender, EventArgs e)
        {
            var itemCollection = listViewAMCs.SelectedItems;

            if (itemCollection.Count > 0)
            {
                SelectedAMCID = itemCollection[0].SubItems["ID"].Text;

                FillListOfDoors();

                if (listViewDoors.Items.Count > 0)
                {
                    listViewDoors.Focus();
                }

                APIRunLog.Add(API_RETURN_CODES_CS.API_SUCCESS.ToString(), "Class: DoorCommandsForm; Function: listViewAMCs_SelectedIndexChanged; Text: Selected AMC ID = '" + SelectedAMCID + "'.");
            }
            else
                SelectedAMCID = String.Empty;

            // Only the cold-start button lives in this group box, so it follows the AMC selection
            // alone.
            groupBoxAMCs.EnableControl<Button>(!String.IsNullOrEmpty(SelectedAMCID));
        }

        private void listViewDoors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset first so that a cleared selection disables the door buttons below.
            SelectedDoorID = String.Empty;

            var itemCollection = listViewDoors.SelectedItems;

            if (itemCollection.Count > 0)
            {
                SelectedDoorID = itemCollection[0].SubItems["ID"].Text;

                APIRunLog.Add(API_RETURN_CODES_CS.API_SUCCESS.ToString(), "Class: CommandsForm; Function: listViewReaders_SelectedIndexChanged; Text: Selected door ID = '" + SelectedDoorID + "'.");
            }

            groupBoxDoors.EnableControl<Button>(!String.IsNullOrEmpty(SelectedDoorID));
        }

        /// <summary>
        /// Rebuilds the whole cascade from the MAC level.
        /// </summary>
        private void searchMAC_Click(object sender, EventArgs e)
        {
            FillListOfMACs();

            var frm = buttonSearchMAC.GetParentForm();
            if (frm != null)
            {
                // With no AcceptButton, Enter no longer triggers search once the results are
                // shown.
                frm.AcceptButton = null;
            }

            listViewMACs.Focus();
        }

        /// <summary>
        /// Unlike the other handlers, an empty MAC selection just returns here without a log entry.
        /// </summary>
        private void buttonActivateTL_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (!String.IsNullOrEmpty(SelectedMACID))
            {
                // The spinner allows 0 to 15 with step 1, so the cast keeps the whole value, for
                // example 3 stays 3.
                int threatlevel = (int)numericThreatLevel.Value;
                var result = m_ACECommands.ActivateThreatLevel(SelectedMACID, threatlevel);
                APIRunLog.Add(result.ToString(), "Class: CommandsForm; Function: buttonActivateTL_Click; Text: Activate threat level " + threatlevel.ToString() + " in MAC ID = '" + SelectedMACID + "'");

                HintResultToUser(result, "Threat level for MAC activated.", "Couldn't activate threat level for MAC.");
            }
        }

        /// <summary>
        /// Turns off the threat level on the selected MAC; it needs no level value.
        /// </summary>
        private void DeactivateTL_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (String.IsNullOrEmpty(SelectedMACID))
            {
                APIRunLog.Add("Warning", "No MAC selected");
                return;
            }

            var result = m_ACECommands.DeactivateThreatLevel(SelectedMACID);
            APIRunLog.Add(result.ToString(), "Class: CommandsForm; Function: buttonDeactivateTL_Click; Text: Deactivate threat level in MAC ID = '" + SelectedMACID + "'");

            HintResultToUser(result, "Threat level for MAC deactivated.", "Couldn't deactivate threat level for MAC.");
        }
        /// <summary>
        /// Passes the selected AMC ID and the constant 2 unchanged to RequestStartAMC.
        /// </summary>
        private void coldStartAMC_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (String.IsNullOrEmpty(SelectedAMCID))
            {
                APIRunLog.Add("Warning", "No AMC selected");
                return;
            }

            var result = m_ACECommands.RequestStartAMC(SelectedAMCID, 2);

            APIRunLog.Add(result.ToString(), "Class: DoorCommandsForm; Function: buttonDoorCommand_click; Text: Cold start the AMCAMCID = '" + SelectedAMCID + "'");

            HintResultToUser(result, "AMC restarted.", "Couldn't restart AMC.");
        }

        /// <summary>
        /// Sends RequestGrantDoorIn for the selected door with the constant 1.
        /// </summary>
        private void GrantAccess_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (String.IsNullOrEmpty(SelectedDoorID))
            {
                APIRunLog.Add("Warning", "No door selected");
                return;
            }

            var result = m_ACECommands.RequestGrantDoorIn(SelectedDoorID, 1);

            APIRunLog.Add(result.ToString(), "Class: CommandsForm; Function: GrantAccess_Click; Text: Request Grant AccessDoorID = '" + SelectedDoorID + "'");

            HintResultToUser(result, "Access granted.", "Couldn't grant access.");
        }


        /// <summary>
        /// The three door-state buttons differ only in the DoorCmd argument pair: 1,1 blocks, 0,0
        /// restores normal and 1,0 opens permanently.
        /// </summary>
        private void doorBlocked_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (String.IsNullOrEmpty(SelectedDoorID))
            {
                APIRunLog.Add("Warning", "No door selected");
                return;
            }

            var result = m_ACECommands.DoorCmd(SelectedDoorID, 1, 1);

            APIRunLog.Add(result.ToString(), "Class: DoorCommandsForm; Function: buttonDoorCommand_click; Text: Set door to blockDoorID = '" + SelectedDoorID + "'");

            HintResultToUser(result, "Door blocked.", "Couldn't block door.");
        }

        /// <summary>
        /// Same guards as the block handler; the pair 0,0 is sent.
        /// </summary>
        private void doorNormal_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (String.IsNullOrEmpty(SelectedDoorID))
            {
                APIRunLog.Add("Warning", "No door selected");
                return;
            }

            var result = m_ACECommands.DoorCmd(SelectedDoorID, 0, 0);

            APIRunLog.Add(result.ToString(), "Class: DoorCommandsForm; Function: buttonDoorCommand_click; Text: Set door to NormalDoorID = '" + SelectedDoorID + "'");

            HintResultToUser(result, "Normal state of door restored.", "Couldn't restore normal door state.");
        }

        /// <summary>
        /// Same guards as the block handler; the pair 1,0 is sent.
        /// </summary>
        private void doorPermanentlyOpen_Click(object sender, EventArgs e)
        {
            if (m_ACECommands == null)
            {
                APIRunLog.Add("Warning", "Invalid command object");
                return;
            }

            if (String.IsNullOrEmpty(SelectedDoorID))
            {
                APIRunLog.Add("Warning", "No door selected");
                return;
            }

            var result = m_ACECommands.DoorCmd(SelectedDoorID, 1, 0);

            APIRunLog.Add(result.ToString(), "Class: DoorCommandsForm; Function: buttonDoorCommand_click; Text: Set door to permanently openDoorID = '" + SelectedDoorID + "'");

            HintResultToUser(result, "Door opened permanently.", "Couldn't open door permanently.");
        }
        #endregion

        #region IDisposable Support
        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer and you should not reference 
        // other objects. Only unmanaged resources can be disposed.
        protected override void Dispose(bool disposing)
        {
            // Setting the field to null makes any later button click stop at the null check in the
            // handlers instead of using a disposed object.
            if (disposing && m_ACECommands != null)
            {
                m_ACECommands.Dispose();
                m_ACECommands = null;
            }

            if (disposing)
            {
                // Only the reference is dropped; the engine passed to the constructor is not
                // disposed here.
                AccessEngine = null;
            }

            if (disposing)
            {
                // Dispose managed resources.
                if (components != null) components.Dispose();
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }
        #endregion
    }
}
