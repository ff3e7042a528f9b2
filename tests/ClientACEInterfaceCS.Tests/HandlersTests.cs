/*
 * These tests check the handler rules the visitor tab depends on. VisitorHandler chooses between
 * adding and updating a person and searching for one, and refuses operations while no person has
 * been found. CardsHandler loads a card by id and builds the list of free visitor cards.
 * Authorization needs an id. Each test works on a fresh sample-site database, and some results are
 * checked directly in the tables through Site.Count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Entities;
using PelroVia.ClientACEInterfaceCS.Handlers;
using Xunit;

namespace ClientACEInterfaceCS.Tests
{
    /// <summary>
    /// The rules of VisitorHandler, CardsHandler and Authorization that the visitor tab rests on.
    /// </summary>
    public class HandlersTests
    {
        [Fact]
        public void SaveAddsAVisitorWithoutPersIdAndUpdatesItOnceItHasOne()
        {
            AccessEngine engine = Site.Start();
            using (VisitorHandler handler = new VisitorHandler(engine) { FirstName = "Ada", LastName = "Lovelace" })
            {
                // The first Save adds the person and gives the handler its new PersId.
                Assert.Equal(API_RETURN_CODES_CS.API_SUCCESS, handler.Save());
                string persId = handler.PersId;
                // Another handler keeps its own person id.
                new VisitorHandler(engine).Dispose();
                handler.LastName = "King";
                // The second Save updates the row it created, instead of adding a new one.
                Assert.Equal(API_RETURN_CODES_CS.API_SUCCESS, handler.Save());
                Assert.Equal(persId, handler.PersId);
                Assert.Equal(1, Site.Count("Persons", "1"));
                // There is still exactly one person, and it now carries the changed last name.
                Assert.Equal(1, Site.Count("Persons", "Lastname = 'King'"));
            }
        }

        [Fact]
        public void WithoutAPersonSearchDeleteGetCardAndOnAddAuthorizationsAreRefused()
        {
            using (VisitorHandler handler = new VisitorHandler(Site.Start()) { FirstName = "Nobody", LastName = "Here" })
            {
                // Each refusal has its own return code: search, delete, card lookup and adding
                // authorizations.
                Assert.Equal(API_RETURN_CODES_CS.API_ERROR_CARD_PERSID_INVALID, handler.SearchForPerson());
                Assert.Equal(API_RETURN_CODES_CS.API_ERROR_VISITOR_UNKNOWN, handler.Delete());
                string cardNo = "kept";
                Assert.Equal(API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID, handler.GetCard(ref cardNo));
                // The ref argument is left unchanged when GetCard refuses.
                Assert.Equal("kept", cardNo);
                Assert.Equal(API_RETURN_CODES_CS.API_ERROR_UNKNOWN_PERSON, handler.OnAddAuthorizations(new List<Authorization> { new Authorization("A000000000000001") }));
            }
        }

        [Fact]
        public void OnAddAuthorizationsAddsToTheFoundPersonAndReportsAnUnknownOne()
        {
            AccessEngine engine = Site.Start();
            // A first handler saves the person, and a second one with the same names has to find
            // it through SearchForPerson.
            new VisitorHandler(engine) { FirstName = "Ada", LastName = "Lovelace" }.Save();
            using (VisitorHandler handler = new VisitorHandler(engine) { FirstName = "Ada", LastName = "Lovelace" })
            {
                Assert.Equal(API_RETURN_CODES_CS.API_SUCCESS, handler.SearchForPerson());
                List<Authorization> auths = new List<Authorization> { new Authorization("A000000000000002", new DateTime(2027, 1, 1)), new Authorization("NO-SUCH-AUTH") };
                // One authorization exists and one does not. The call reports the unknown one, but
                // the known one is still stored with its valid-from day, as the next assert
                // checks.
                Assert.Equal(API_RETURN_CODES_CS.API_ERROR_PERSON_UNKNOWN_AUTHOR, handler.OnAddAuthorizations(auths));
                Assert.Equal(1, Site.Count("AuthPerVisitor", "PersId = '" + handler.PersId + "' AND AuthId = 'A000000000000002' AND ValidFrom = '2027-01-01'"));
            }
        }

        [Fact]
        public void GetCardRefusesAnEmptyOrUnknownIdAndKeepsNoCard()
        {
            using (CardsHandler handler = new CardsHandler(Site.Start()))
            {
                // An empty id is refused as invalid data before any lookup.
                Assert.Equal(API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA, handler.GetCard(""));
                Assert.Equal(API_RETURN_CODES_CS.API_SUCCESS, handler.GetCard("K000000000000001"));
                Assert.Equal("00001001", handler.CodeData);
                // A failed lookup after a successful one clears both CardNumber and LoadedCard.
                Assert.NotEqual(API_RETURN_CODES_CS.API_SUCCESS, handler.GetCard("NO-SUCH-CARD"));
                Assert.Null(handler.CardNumber);
                Assert.Null(handler.LoadedCard);
            }
        }

        [Fact]
        public void TheFreeCardListSkipsACardWithoutIdAndMarksOneWithoutNumber()
        {
            using (CardsHandler handler = new CardsHandler(Site.Start()))
            {
                // One new card has no card id and one has no card number.
                Site.Sql("INSERT INTO Cards (CardId, CardNo) VALUES (NULL, '2001'), ('K9', NULL)");
                ListView cards = new ListView();
                handler.AddAvailableVisitorCardsToList(ref cards);
                // Four rows are expected. The card without an id is left out, and K9 is shown with
                // the text "Invalid card number" in place of its number.
                Assert.Equal(4, cards.Items.Count);
                Assert.DoesNotContain("2001", Window.Column(cards, 1));
                Assert.Contains("Invalid card number", Window.Column(cards, 1));
            }
        }

        [Fact]
        public void AnAuthorizationNeedsAnId()
        {
            // An empty id is expected to throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => new Authorization(""));
        }
    }
}
