/*
 * These tests drive the Create Visitor tab end to end. The helpers fill in the names, move
 * authorizations between the two list boxes, and activate rows of the card list. SaveAda chains
 * the helpers to save one complete visitor. The tests then save, search, update, delete and start
 * a new visitor through the buttons. The stored rows are checked in the Persons, Visitors,
 * AuthPerVisitor and Cards tables through Site. Each test starts a new database, so the three free
 * cards from the sample site, 1001, 1002 and 1003, begin unassigned.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Controls;
using Xunit;

namespace ClientACEInterfaceCS.Tests
{
    /// <summary>
    /// The jobs of the "Create Visitor" tab, through the main window, against the stand-in.
    /// </summary>
    public class VisitorTabTests
    {
        /// <summary>
        /// Search and save depend on both name boxes, as the last test shows.
        /// </summary>
        private static void Names(Window window, string first, string last)
        {
            window.Get<TextBox>("editFirstName").Text = first;
            window.Get<TextBox>("editLastName").Text = last;
        }

        /// <summary>
        /// This reads the Name column of the DataTable bound as DataSource, in its row order, not
        /// the items the list box displays.
        /// </summary>
        private static string[] Auths(Window window, string listBox) =>
            ((DataTable)window.Get<ListBox>(listBox).DataSource).Rows.Cast<DataRow>().Select(x => (string)x["Name"]).ToArray();

        /// <summary>
        /// Clearing the selection first means only the named authorization moves. An unknown name
        /// gives index -1, which SetSelected rejects.
        /// </summary>
        private static void Assign(Window window, string name)
        {
            ListBox available = window.Get<ListBox>("lbAvailAuth");
            available.ClearSelected();
            available.SetSelected(Auths(window, "lbAvailAuth").ToList().IndexOf(name), true);
            window.Click("btnAddSingle");
        }

        private static void ActivateCard(Window window, string cardNo)
        {
            window.Choose("lvCards", cardNo);
            // Choose only selects the row. OnItemActivate is raised through reflection, as a
            // double-click would raise it, and that is what copies the card number into
            // editCardNo.
            typeof(ListView).GetMethod("OnItemActivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window.Get<ListView>("lvCards"), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Saves Ada Lovelace, female, born 1990-12-10, with "Entrance" valid in 2027 and card 1001.
        /// </summary>
        private static string SaveAda(Window window)
        {
            Names(window, "Ada", "Lovelace");
            window.Get<CustomDatePicker>("dtpBirthday").Value = new DateTime(1990, 12, 10);
            // The value "1" is later shown as "female" and stored as Sex = 1.
            window.Get<ComboBox>("cmbSex").SelectedValue = "1";
            Assign(window, "Entrance");
            // The valid-from time is stored with its time of day, while the valid-until is stored
            // as the date only, as the Save test checks.
            window.Get<CustomDateTimePicker>("dtpValidFrom").Value = new DateTime(2027, 1, 1, 8, 0, 0);
            window.Get<CustomDateTimePicker>("dtpValidUntil").Value = new DateTime(2027, 12, 31, 18, 0, 0);
            ActivateCard(window, "1001");
            window.Click("btnSavePerson");
            // The person id appears in editPersonId only after a successful save.
            return window.Get<TextBox>("editPersonId").Text;
        }

        [Fact]
        public void TheCardListShowsTheFreeCardsAndActivatingOneFillsCardNo()
        {
            AccessEngine engine = Site.Start();
            // Card 1003 is linked to a person, so the list shows only the two still-free cards.
            Site.Sql("UPDATE Cards SET PersId = 'P1' WHERE CardNo = '1003'");
            using (Window window = new Window(engine, 0))
            {
                ListView cards = window.Get<ListView>("lvCards");
                Assert.Equal(new[] { "K000000000000001", "K000000000000002" }, Window.Column(cards, 0));
                Assert.Equal(new[] { "1001", "1002" }, Window.Column(cards, 1));
                // The list has two columns, card id and card number.
                Assert.Equal(2, cards.Columns.Count);
                ActivateCard(window, "1002");
                Assert.Equal("1002", window.Get<TextBox>("editCardNo").Text);
            }
        }

        [Fact]
        public void TheArrowButtonsMoveAuthorizationsBetweenTheLists()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                // The sample site's three authorizations start out available, in this order.
                Assert.Equal(new[] { "Entrance", "Car park", "Canteen" }, Auths(window, "lbAvailAuth"));
                Assign(window, "Car park");
                Assert.Equal(new[] { "Car park" }, Auths(window, "lbAssignAuth"));
                // Add all moves the two authorizations that were left.
                window.Click("btnAddAll");
                Assert.Empty(Auths(window, "lbAvailAuth"));
                window.Get<ListBox>("lbAssignAuth").ClearSelected();
                // Only the first assigned authorization is selected, so btnRemSingle moves back
                // just that one.
                window.Get<ListBox>("lbAssignAuth").SetSelected(0, true);
                window.Click("btnRemSingle");
                Assert.Equal(2, Auths(window, "lbAssignAuth").Length);
                window.Click("btnRemAll");
                Assert.Empty(Auths(window, "lbAssignAuth"));
                // Remove all returns both, so all three are available again.
                Assert.Equal(3, Auths(window, "lbAvailAuth").Length);
            }
        }

        [Fact]
        public void TheClientComboStartsOnTheCommonClientAndAChosenClientOwnsTheSavedVisitor()
        {
            AccessEngine engine = Site.Start();
            string persId;
            using (Window window = new Window(engine, 0))
            {
                ComboBox clients = window.Get<ComboBox>("cmbClients");
                // The combo starts on client C000000000000001.
                Assert.Equal("C000000000000001", clients.SelectedValue);
                clients.SelectedIndex = 1;
                Assert.Equal("Reception", clients.Text);
                persId = SaveAda(window);
                // The visitor is stored with the client chosen in the combo, not the default one.
                Assert.Equal("C000000000000002", Site.Sql("SELECT ClientId FROM Persons WHERE PersId = '" + persId + "'"));
            }

            // A visitor whose client is no longer listed is still shown.
            Site.Sql("UPDATE Clients SET DateDeleted = '2026-12-01' WHERE Name = 'Reception'");
            // A new window reloads the client list without the deleted client, but the search
            // still fills in the person id.
            using (Window window = new Window(engine, 0))
            {
                Names(window, "Ada", "Lovelace");
                window.Click("btnSearch");
                Assert.Equal(persId, window.Get<TextBox>("editPersonId").Text);
            }
        }

        [Fact]
        public void APickerGivenADateBeforeItIsOnAFormKeepsItWhenClosedUp()
        {
            DateTime date = new DateTime(2027, 1, 1, 8, 0, 0);
            // The value is set before the picker belongs to any form.
            CustomDateTimePicker picker = new CustomDateTimePicker { Value = date };
            using (Form form = new Form())
            {
                form.Controls.Add(picker);
                form.Show();
                // Raising OnCloseUp through reflection after the form is shown must leave that
                // value unchanged.
                typeof(DateTimePicker).GetMethod("OnCloseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { EventArgs.Empty });
                Assert.Equal(date, picker.Value);
            }
        }

        [Fact]
        public void SaveStoresTheVisitorWithItsAuthorizationAndCard()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                string persId = SaveAda(window);
                Assert.Equal(1, Site.Count("Persons", "PersId = '" + persId + "' AND Firstname = 'Ada' AND Sex = 1 AND DateOfBirth = '1990-12-10' AND Status = 1"));
                // AuthFrom keeps the time of the valid-from value.
                Assert.Equal(1, Site.Count("Visitors", "PersId = '" + persId + "' AND AuthFrom = '2027-01-01 08:00:00'"));
                Assert.Equal(1, Site.Count("AuthPerVisitor", "PersId = '" + persId + "' AND AuthId = 'A000000000000001' AND ValidUntil = '2027-12-31'"));
                Assert.Equal(persId, Site.Sql("SELECT PersId FROM Cards WHERE CardNo = '1001'"));
                // After a save, update and delete become enabled.
                Assert.True(window.Get<Button>("btnUpdatePerson").Enabled && window.Get<Button>("btnDeleteVisitor").Enabled);
                // The saved visitor's card is no longer offered as free.
                Assert.DoesNotContain("1001", Window.Column(window.Get<ListView>("lvCards"), 1));
            }
        }

        [Fact]
        public void SearchShowsTheStoredVisitorAndAnUnknownNameIsNotFound()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                string persId = SaveAda(window);
                // New empties the form, so the search below reloads everything from the database.
                window.Click("btnNew");
                Names(window, "Ada", "Lovelace");
                window.Click("btnSearch");
                Assert.Equal(persId, window.Get<TextBox>("editPersonId").Text);
                Assert.Equal(new DateTime(1990, 12, 10), window.Get<CustomDatePicker>("dtpBirthday").Value);
                Assert.Equal("female", window.Get<ComboBox>("cmbSex").Text);
                // The default client is shown, because SaveAda left the combo unchanged.
                Assert.Equal("C000000000000001", window.Get<ComboBox>("cmbClients").SelectedValue);
                Assert.Equal(new[] { "Entrance" }, Auths(window, "lbAssignAuth"));
                Assert.Equal(new DateTime(2027, 12, 31, 18, 0, 0), window.Get<CustomDateTimePicker>("dtpValidUntil").Value);
                Assert.Equal("1001", window.Get<TextBox>("editCardNo").Text);

                Names(window, "Grace", "Hopper");
                Assert.Equal(new[] { "Visitor not found" }, Window.Messages(() => window.Click("btnSearch")));
                // An unknown name shows the message but leaves the typed names in place.
                Assert.Equal("Grace", window.Get<TextBox>("editFirstName").Text);
                Assert.Equal("Hopper", window.Get<TextBox>("editLastName").Text);

                // A person who is no visitor is not found either, and Delete then keeps Ada.
                Site.Sql("INSERT INTO Persons (PersId, Lastname, Firstname, Status) VALUES ('P1', 'Hopper', 'Grace', 1)");
                Assert.Equal(new[] { "Visitor not found" }, Window.Messages(() => window.Click("btnSearch")));
                // Messages is used only to close any box that Delete opens.
                Window.Messages(() => window.Click("btnDeleteVisitor"));
                Assert.Equal(1, Site.Count("Visitors", "PersId = '" + persId + "'"));
            }
        }

        [Fact]
        public void UpdateStoresTheChangesAndAnEmptyCardNumberFreesTheCards()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                string persId = SaveAda(window);
                window.Get<TextBox>("editLastName").Text = "King";
                Assign(window, "Canteen");
                ActivateCard(window, "1002");
                window.Click("btnUpdatePerson");
                Assert.Equal(1, Site.Count("Persons", "PersId = '" + persId + "' AND Lastname = 'King'"));
                // The added authorization joins the stored one, giving two rows.
                Assert.Equal(2, Site.Count("AuthPerVisitor", "PersId = '" + persId + "'"));
                // The newly activated card is linked to the visitor.
                Assert.Equal(persId, Site.Sql("SELECT PersId FROM Cards WHERE CardNo = '1002'"));

                window.Get<TextBox>("editCardNo").Text = "";
                window.Click("btnUpdatePerson");
                // An empty card number unlinks every card of the visitor.
                Assert.Equal(0, Site.Count("Cards", "PersId = '" + persId + "'"));
                // The three free cards are listed again.
                Assert.Equal(3, window.Get<ListView>("lvCards").Items.Count);
            }
        }

        [Fact]
        public void DeleteFreesTheCardsRemovesTheVisitorAndClearsTheForm()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                string persId = SaveAda(window);
                window.Click("btnDeleteVisitor");
                // Delete removes the person, the visitor row and the authorization rows.
                Assert.Equal(0, Site.Count("Persons", "PersId = '" + persId + "'") + Site.Count("Visitors", "1") + Site.Count("AuthPerVisitor", "1"));
                // It also unlinks the card, so no card is linked to any person.
                Assert.Equal(0, Site.Count("Cards", "PersId IS NOT NULL"));
                Assert.Equal("", window.Get<TextBox>("editFirstName").Text + window.Get<TextBox>("editPersonId").Text);
                // Delete disables itself once the form is cleared.
                Assert.False(window.Get<Button>("btnDeleteVisitor").Enabled);
            }
        }

        [Fact]
        public void NewEmptiesTheFormForTheNextVisitor()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                SaveAda(window);
                window.Click("btnNew");
                Assert.Equal("", window.Get<TextBox>("editFirstName").Text + window.Get<TextBox>("editPersonId").Text + window.Get<TextBox>("editCardNo").Text);
                // The birthday picker can hold no value, and New sets it to null.
                Assert.Null(window.Get<CustomDatePicker>("dtpBirthday").Value);
                Assert.Empty(Auths(window, "lbAssignAuth"));
                Assert.False(window.Get<Button>("btnUpdatePerson").Enabled);

                // The next visitor saved takes her card off the free list too.
                Names(window, "Grace", "Hopper");
                ActivateCard(window, "1002");
                window.Click("btnSavePerson");
                // The first visitor holds 1001 and this one holds 1002, so only 1003 is still
                // free.
                Assert.Equal(new[] { "1003" }, Window.Column(window.Get<ListView>("lvCards"), 1));
            }
        }

        [Fact]
        public void SearchAndSaveNeedBothNames()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                Names(window, "Ada", "");
                // With the last name empty, both search and save stay disabled.
                Assert.False(window.Get<Button>("btnSearch").Enabled || window.Get<Button>("btnSavePerson").Enabled);
                Names(window, "Ada", "Lovelace");
                Assert.True(window.Get<Button>("btnSearch").Enabled && window.Get<Button>("btnSavePerson").Enabled);
            }
        }
    }
}
