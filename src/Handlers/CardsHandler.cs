using PelroVia.ClientACEInterfaceCS.Extensions;
using PelroVia.ClientACEInterfaceCS.Logging;
using System;
using System.Windows.Forms;

namespace PelroVia.ClientACEInterfaceCS.Handlers {

    /// <summary>
    /// This class should be used for read the ACE's cards data.
    /// </summary>
    public class CardsHandler : IDisposable {

        private AccessEngine m_accessEngine;
        private ACECards m_aceCards;

        /// <summary>
        /// To get the loaded card number
        /// </summary>
        public string CardNumber { get; private set; }

        /// <summary>
        /// To get the loaded card code data
        /// </summary>
        public string CodeData { get; private set; }

        /// <summary>
        /// To get the loaded card
        /// </summary>
        public ACECards LoadedCard {
            get { return m_aceCards; }
        }

        /// <summary>
        /// The card handler constructor 
        /// </summary>
        /// <param name="ace">The object of the currently used AccessEngine connection.</param>
        public CardsHandler(AccessEngine ace) {
            if (ace == null) { throw new NullReferenceException("Missing Access Engine access object"); }
            m_accessEngine = ace;
            m_aceCards = null;
        }

        /// <summary>
        /// Method to get all available visitor cards.
        /// </summary>
        /// <param name="lvCards">The ListView where to fill the found cards data</param>
        public void AddAvailableVisitorCardsToList(ref ListView lvCards) {
            // Existing rows are dropped first, so the list only ever shows the cards found by this
            // call; on a failed query it stays empty.
            lvCards.Items.Clear();
            using (ACEQuery query = new ACEQuery(m_accessEngine)) {
                string strTableName = "Cards";
                string strColumnName = "Cardid, PersId, CardNo";
                // Only cards with no owner that are not soft-deleted count as available visitor
                // cards.
                string strWhereCondition = "PersId IS NULL and DateDeleted IS NULL";
                API_RETURN_CODES_CS retVal = query.Select(strColumnName, strTableName, strWhereCondition);
                APIRunLog.Add(retVal.ToString(), "Class: Cards; Function: FillCardList; Text: Fetch cardid, persid and cardno of all cards.");
                if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                    while (query.FetchNextRow()) {
                        string cardId = query.GetString("CardId");
                        // A row without an id cannot be chosen later, so it is skipped instead of
                        // being added with a blank first column.
                        if (string.IsNullOrEmpty(cardId)) {
                            APIRunLog.Add("Warning", "Visitor card with empty id found");
                            continue;
                        }
                        string cardNumber = query.GetString("CardNo");
                        if (string.IsNullOrEmpty(cardNumber)) {
                            APIRunLog.Add("Warning", "Visitor card with empty card number found");
                            // A missing card number still keeps the row, because the id in the
                            // first column is what identifies the card.
                            cardNumber = "Invalid card number";
                        }
                        // Column order is id, then number; callers that read the selection depend
                        // on this order.
                        lvCards.Items.Add(new ListViewItem(new string[] { cardId, cardNumber }));
                    }
                } else {
                    APIRunLog.Add("Warning", "No available visitor cards found");
                }
            }
        }

        /// <summary>
        /// Disposes the owned card object and resets the derived values, so no old data survives a
        /// new load.
        /// </summary>
        private void ClearCard() {
            if (m_aceCards != null) {
                m_aceCards.Dispose();
                m_aceCards = null;
            }
            CardNumber = null;
            CodeData = null;
        }

        /// <summary>
        /// Method to load a card with a card identifier.
        /// </summary>
        /// <param name="cardId">The card identifier (ClientId)</param>
        /// <returns>The appropiate function return code</returns>
        public API_RETURN_CODES_CS GetCard(string cardId) {
            // The previous card is released before validation, so even a failed or empty call
            // leaves the handler with no card loaded.
            ClearCard();
            if (string.IsNullOrEmpty(cardId)) {
                APIRunLog.Add("Warning", "No card id for loading a card");
                return API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA;
            }
            try {
                ACECards card = new ACECards(m_accessEngine);
                try {
                    API_RETURN_CODES_CS retVal = card.Get(cardId);
                    APIRunLog.Add(retVal.ToString(), "Class: Cards; Function: GetCard; Text: Fetch a card.");
                    if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                        // Ownership moves to the field, and the local is set to null so the
                        // finally block does not dispose the card that is now kept.
                        m_aceCards = card;
                        card = null;
                        CardNumber = m_aceCards.CARDNO;
                        CodeData = m_aceCards.CODEDATA;
                    }
                    return retVal;
                } finally {
                    // Only reached with a live object when Get failed or threw, so a card that was
                    // not kept is never leaked.
                    if (card != null) { card.Dispose(); }
                }
            } catch(Exception ex) {
                APIRunLog.Add("Exception", ex.ToString());
            }
            // Reached only after an exception; the handler then holds no card because ClearCard
            // already ran.
            return API_RETURN_CODES_CS.API_ERROR_BASE_OS;
        }

        public void Dispose() {
            ClearCard();
            m_accessEngine = null;
        }
    }
}
