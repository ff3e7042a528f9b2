/*
 * These tests drive the MAC-command tab (index 1) and the door-command tab (index 2) of the main
 * window against a fresh sample-site database. They check what the lists show, the texts of the
 * message boxes and the rows that reach the Commands table. Each test starts from Chosen, so the
 * MAC and the entrance AMC are already selected. Button clicks run inside Window.Messages, which
 * collects each message box and closes it so the test is not blocked. Site.Commands then returns
 * the recorded commands in the order they were inserted. Site.Start makes a new database file for
 * every test, so no test sees another test's commands.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Interfaces;
using Xunit;

namespace ClientACEInterfaceCS.Tests
{
    /// <summary>
    /// The jobs of the "Test MAC commands" and "Test door command" tabs, through the main window,
    /// against the stand-in holding the sample site.
    /// </summary>
    public class CommandTabsTests
    {
        /// <summary>
        /// These are device ids from the sample site. Reader is one of the entrance AMC's readers,
        /// and Door is the door listed once the car park AMC is chosen, as the door-tab tests show.
        /// </summary>
        private const string Mac = "D000000000000001";
        private const string Reader = "D000000000000111";
        private const string Door = "D000000000000221";

        /// <summary>
        /// The window on the tab, after "Search MACs" and the choice of the MAC and the first AMC.
        /// </summary>
        private static Window Chosen(int tab, string searchButton)
        {
            AccessEngine engine = Site.Start();
            // This adds person P1 and gives card 1002 to P1 with status 1. The person-search and
            // verification tests later read that card back as id K000000000000002.
            Site.Sql("INSERT INTO Persons (PersId, Lastname, Firstname, DateOfBirth, Status) VALUES ('P1', 'Lovelace', 'Ada', '1990-12-10', 1);" +
                "UPDATE Cards SET PersId = 'P1', Status = 1 WHERE CardNo = '1002'");
            // Tab 1 holds the MAC commands and tab 2 the door command, following the tab order
            // that StartTests asserts.
            Window window = new Window(engine, tab);
            // The search button has a different field name on each tab: buttonSearch on tab 1 and
            // buttonSearchMAC on tab 2.
            window.Click(searchButton);
            window.Choose("listViewMACs", Mac);
            // Choose matches the row by the text of any subitem, here the AMC's name. Selecting it
            // fills the dependent lists of readers or doors.
            window.Choose("listViewAMCs", "AMC entrance");
            return window;
        }

        [Fact]
        public void SearchMacsListsTheMacsTheirAmcsAndTheAmcsReaders()
        {
            using (Window window = Chosen(1, "buttonSearch"))
            {
                ListViewItem mac = window.Get<ListView>("listViewMACs").Items[0];
                // The first MAC row is expected to hold its name, its id and the text 1, in its
                // first three subitems.
                Assert.Equal(new[] { "MAC main building", Mac, "1" }, new[] { mac.SubItems[0].Text, mac.SubItems[1].Text, mac.SubItems[2].Text });
                // Both AMCs under the MAC are listed in this order. Only the chosen entrance AMC's
                // readers fill the reader list.
                Assert.Equal(new[] { "AMC entrance", "AMC car park" }, Window.Column(window.Get<ListView>("listViewAMCs"), 0));
                Assert.Equal(new[] { "Reader entrance in", "Reader entrance out" }, Window.Column(window.Get<ListView>("listViewReaders"), 0));
                // Filling the MAC list writes a log line that names FillListOfMACs.
                Assert.Contains(Window.Get<ListBox>(window.Form, "listBoxLog").Items.Cast<string>(), x => x.Contains("FillListOfMACs"));
            }
        }

        [Fact]
        public void ThreatLevelsReachTheChosenMac()
        {
            using (Window window = Chosen(1, "buttonSearch"))
            {
                window.Get<NumericUpDown>("numericUpDownTL").Value = 3;
                Assert.Equal(new[] { "Threat level for MAC activated.", "Threat level for MAC deactivated." },
                    Window.Messages(() => { window.Click("buttonActivateTL"); window.Click("buttonDeactivateTL"); }));
                // Site.Commands joins device, command and arguments with single spaces. Deactivate
                // sends empty arguments, so its row ends in a trailing space, while activate
                // carries the value 3 set above.
                Assert.Equal(new[] { Mac + " ActivateThreatLevel 3", Mac + " DeactivateThreatLevel " }, Site.Commands());
            }
        }

        [Fact]
        public void PersonSearchShowsThePersonOrSaysNoneMatches()
        {
            using (Window window = Chosen(1, "buttonSearch"))
            {
                window.Get<TextBox>("editFirstname").Text = "Ada";
                // The person search stays disabled while the last name is empty.
                Assert.False(window.Get<Button>("buttonSearchPerson").Enabled);
                // The name is lower case here, but the search is still expected to find the person
                // stored as "Lovelace".
                window.Get<TextBox>("editLastname").Text = "lovelace";
                window.Click("buttonSearchPerson");
                string shown = window.Get<TextBox>("textBoxPersonData").Text;
                // The shown data must include the person id, both names, the birth date, and the
                // card id and number linked in Chosen.
                foreach (string value in new[] { "P1", "Lovelace", "Ada", "1990-12-10", "K000000000000002", "1002" })
                {
                    Assert.Contains(value, shown);
                }

                window.Get<TextBox>("editFirstname").Text = "Grace";
                // A first name with no match brings up this message.
                Assert.Equal(new[] { "No matching person found" }, Window.Messages(() => window.Click("buttonSearchPerson")));
            }
        }

        [Fact]
        public void VerificationRequestsReachTheChosenReader()
        {
            using (Window window = Chosen(1, "buttonSearch"))
            {
                window.Choose("listViewReaders", Reader);
                window.Get<TextBox>("editLastname").Text = "Lovelace";
                // The person search has to run first, because the verification buttons use the
                // card id and person id it found.
                window.Click("buttonSearchPerson");
                Assert.Equal(new[] { "Verification by card id started.", "Verification by person id started." },
                    Window.Messages(() => { window.Click("buttonReqVerification"); window.Click("buttonRequestVerificationByPersID"); }));
                Assert.Equal(new[] { Reader + " RequestVerificationCardId K000000000000002", Reader + " RequestVerificationPersId P1" }, Site.Commands());
            }
        }

        [Fact]
        public void TheSixReaderCommandsSendTheirActivationAndCommandNumbers()
        {
            using (Window window = Chosen(1, "buttonSearch"))
            {
                window.Choose("listViewReaders", Reader);
                Window.Messages(() =>
                {
                    // The buttons come in on/off pairs for three reader functions, and they are
                    // clicked in this order.
                    foreach (string button in new[] { "buttonAccsmon", "buttonAccsmonOff", "buttonEntrblokOn", "buttonEntrblokOff", "buttonEntrmanlOn", "buttonEntrmanlOff" })
                    {
                        window.Click(button);
                    }
                });
                // Each command row has the form "<reader> ReaderCmd a,n", and this strips
                // everything before "a,n". So buttonEntrblokOn sends 1,1 and buttonEntrblokOff
                // sends 0,1. The first number is 1 for on and 0 for off; the second is 0, 1 or 2
                // for the three functions.
                Assert.Equal(new[] { "1,0", "0,0", "1,1", "0,1", "1,2", "0,2" }, Site.Commands().Select(x => x.Substring((Reader + " ReaderCmd ").Length)));
            }
        }

        [Fact]
        public void TheDoorTabListsTheDoorsOfTheChosenAmc()
        {
            using (Window window = Chosen(2, "buttonSearchMAC"))
            {
                Assert.Equal(new[] { "AMC entrance", "AMC car park" }, Window.Column(window.Get<ListView>("listViewAMCs"), 0));
                // With the entrance AMC chosen, only its own door is listed.
                Assert.Equal(new[] { "Door entrance" }, Window.Column(window.Get<ListView>("listViewDoors"), 0));
                window.Choose("listViewAMCs", "AMC car park");
                // Column 1 of the door list holds the door's device id.
                Assert.Equal(new[] { Door }, Window.Column(window.Get<ListView>("listViewDoors"), 1));
            }
        }

        [Fact]
        public void TheDoorTabsMacAndAmcCommandsReachTheirDevices()
        {
            using (Window window = Chosen(2, "buttonSearchMAC"))
            {
                // The door tab has its own threat-level control and buttons, but they send the
                // same MAC commands as tab 1.
                window.Get<NumericUpDown>("numericThreatLevel").Value = 5;
                Assert.Equal(new[] { "Threat level for MAC activated.", "Threat level for MAC deactivated.", "AMC restarted." },
                    Window.Messages(() => { window.Click("buttonActivateThreatLevel"); window.Click("buttonDeactivateThreatLevel"); window.Click("buttonColdStartAMC"); }));
                // The cold start goes to device D000000000000011 with argument 2, not to the MAC.
                Assert.Equal(new[] { Mac + " ActivateThreatLevel 5", Mac + " DeactivateThreatLevel ", "D000000000000011 RequestStartAMC 2" }, Site.Commands());
            }
        }

        [Fact]
        public void DoorCommandsReachTheChosenDoor()
        {
            using (Window window = Chosen(2, "buttonSearchMAC"))
            {
                window.Choose("listViewAMCs", "AMC car park");
                // The door has to be chosen after its AMC, because choosing the AMC refills the
                // door list.
                window.Choose("listViewDoors", Door);
                Assert.Equal(new[] { "Access granted.", "Door blocked.", "Normal state of door restored.", "Door opened permanently." },
                    Window.Messages(() => { window.Click("buttonGrantAccess"); window.Click("buttonBlockDoor"); window.Click("buttonDoorNormal"); window.Click("buttonDoorPermanentlyOpen"); }));
                // The rows follow the click order. Grant access uses RequestGrantDoorIn; block,
                // normal and permanently open send DoorCmd with 1,1, 0,0 and 1,0.
                Assert.Equal(new[] { Door + " RequestGrantDoorIn 1", Door + " DoorCmd 1,1", Door + " DoorCmd 0,0", Door + " DoorCmd 1,0" }, Site.Commands());
            }
        }

        [Fact]
        public void AnUnknownDeviceShowsTheFailTextWithTheEnginesError()
        {
            using (Window window = Chosen(2, "buttonSearchMAC"))
            {
                window.Choose("listViewDoors", "Door entrance");
                // Every device is marked deleted after the door was chosen. The door the tab still
                // holds therefore no longer resolves when the button is clicked.
                Site.Sql("UPDATE Devices SET DateDeleted = '2026-01-01'");
                // Window.Tab is an object, so it is cast to IACETabPage to reach the engine the
                // tab uses.
                string error = ((IACETabPage)window.Tab).AccessEngine.GetErrorString(API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA);
                // The message is the tab's fail text, a line break, and then the engine's text for
                // API_ERROR_BASE_INVALIDDATA. No command is recorded.
                Assert.Equal(new[] { "Couldn't grant access." + Environment.NewLine + error }, Window.Messages(() => window.Click("buttonGrantAccess")));
                Assert.Empty(Site.Commands());
            }
        }
    }
}
