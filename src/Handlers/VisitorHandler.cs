using PelroVia.ClientACEInterfaceCS.Entities;
using PelroVia.ClientACEInterfaceCS.Extensions;
using PelroVia.ClientACEInterfaceCS.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelroVia.ClientACEInterfaceCS.Handlers {

    /// <summary>
    /// This class should be used for adding, deleting and updating a visitor in ACE. 
    /// </summary>
    public class VisitorHandler : IDisposable {

        private AccessEngine m_accessEngine;
        private ACEPersons m_acePerson;
        private ACECards m_aceCard;
        public List<String> m_AuthNames = new List<String>();
        /// <summary>
        /// The current PersId of this handler; a new handler starts with none.
        /// </summary>
        private string m_strPersId;
        /// <summary>
        /// Usage type id passed to AddCard for every card assigned by this handler.
        /// </summary>
        private const string strDefaultCardUsageTypeId = "FF00011A00000001";


        // Public properties
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string CardNo { get; set; }
        public string CodeData { get; set; }
        public int Gender { get; set; }
        public DateTime? DayOfBirth { get; set; }
        public DateTime? AuthFrom { get; set; }
        public DateTime? AuthUntil { get; set; }
        /// <summary>
        /// Reads and writes this handler's current PersId.
        /// </summary>
        public string PersId { 
            get {return m_strPersId;}
            set {m_strPersId = value;}  
                
                } // used from backendinterface class
        private string VisitorId { get; set; }
        public string VisitorClientId { get; private set; }

        public event EventHandler ReadyForUpdate;

        /// <summary>
        /// The visitors ace handler constructor 
        /// </summary>
        /// <param name="ace">The object of the currently used AccessEngine connection.</param>
        public VisitorHandler(AccessEngine ace) {
            if (ace == null) { throw new NullReferenceException("Missing Access Engine access object"); }
            m_accessEngine = ace;
            // An empty PersId makes Save create a new visitor instead of updating one.
            m_strPersId = "";
            Init();
        }

        private bool IsCardDataAvail() {
            return !string.IsNullOrEmpty(CardNo);
        }

        /// <summary>
        /// Doubles single quotes so a value like O'Neil stays inside its quoted literal in the
        /// where clauses built below.
        /// </summary>
        private static string EscapeSqlValue(string value) {
            return value == null ? null : value.Replace("'", "''");
        }

        public API_RETURN_CODES_CS SearchForPerson() {
            using (ACEQuery query = new ACEQuery(m_accessEngine)) {
                // Exact match on both names among persons that are not soft-deleted; only the
                // first matching row is used.
                string strWhereCondition = string.Format("lastname='{0}' AND  firstname='{1}' and datedeleted is null", EscapeSqlValue(LastName), EscapeSqlValue(FirstName));

                API_RETURN_CODES_CS retCode = query.Select("PersId", "persons", strWhereCondition);
                APIRunLog.Add(retCode.ToString(), "Class: Persons; Function: SearchForPerson; Text: Execute query for person.");
                if (retCode == API_RETURN_CODES_CS.API_SUCCESS) {
                    // No matching row gives a person-id error rather than success, so callers can
                    // tell "not found" from a query failure.
                    if (!query.FetchNextRow()) { return API_RETURN_CODES_CS.API_ERROR_CARD_PERSID_INVALID; }
                    ACEColumnValue colValue = new ACEColumnValue();
                    query.GetRowData(0, colValue);
                    if (colValue.isNull) { return API_RETURN_CODES_CS.API_ERROR_CARD_PERSID_INVALID; }
                    m_strPersId = colValue.value;
                    if (!string.IsNullOrEmpty(m_strPersId)) {
                        // load the current visitor data only if we've whether found a visitor or we've created a new one
                        if(m_acePerson != null) { m_acePerson.Dispose(); }
                        // A fresh person object replaces the one from Init, so the fields read
                        // afterwards come from the found person.
                        m_acePerson = new ACEPersons(m_accessEngine);
                        m_acePerson.Get(m_strPersId);
                        ExtractPersonsData(m_acePerson);

                        // Raised only when a person was found and loaded, telling listeners the
                        // handler now holds data that can be updated.
                        ReadyForUpdate?.Invoke(this, new EventArgs());
                    }
                    return API_RETURN_CODES_CS.API_SUCCESS;
                }
            }
            // Reached only when the select itself failed.
            return API_RETURN_CODES_CS.API_ERROR_BASE_OS;
        }

        /// <summary>
        /// Method to add authorizations for a visitor.
        /// You must fill the loaded visitor with data first, to make sure the given authorizations 
        /// will be added. Otherwise you get an error return code.
        /// </summary>
        /// <param name="auths">A list with the authorizations to add for the loaded visitor</param>
        /// <returns>The appropiate function return code</returns>
        public API_RETURN_CODES_CS OnAddAuthorizations(List<Authorization> auths) {
            // Requires a loaded person; the object created in Init has no id until SearchForPerson
            // loads one.
            if (string.IsNullOrEmpty(m_acePerson.GetPersonId())) { return API_RETURN_CODES_CS.API_ERROR_UNKNOWN_PERSON; }
            API_RETURN_CODES_CS retVal = API_RETURN_CODES_CS.API_SUCCESS;
            foreach (Authorization authorization in auths) {
                API_RETURN_CODES_CS tmp = m_acePerson.AddAuthorization(authorization.AuthorizationId, authorization.ACEValidFromDate, authorization.ACEValidUntilDate);
                APIRunLog.Add(tmp.ToString(), "Class: Persons; Function: OnAddAuthorizations; Text: Add authorization.");
                // Keeps going after a failure and returns the last error code, so one bad
                // authorization does not stop the others.
                if (tmp != API_RETURN_CODES_CS.API_SUCCESS) { retVal = tmp; }
            }
            return retVal;
        }

        #region Method's Implementation
        /// <summary>
        /// Method that should be called from constructor to map
        /// all session objects to Visitor object of API.
        /// </summary>
        private void Init() {
            if (m_accessEngine == null) { throw new NullReferenceException("Missing access engine object"); }
            m_acePerson = new ACEPersons(m_accessEngine);
            m_aceCard = new ACECards(m_accessEngine);
        }

        /// <summary>
        /// This method saves or updates a new visitor. Authorizations can be added optionally.
        /// </summary>
        /// <param name="auths">The authorization list to add</param>
        /// <returns>The appropiate function return code</returns>
        public API_RETURN_CODES_CS Save(List<Authorization> auths = null) {
            try {
                API_RETURN_CODES_CS retVal;
                // The PersId decides the branch: empty adds a new visitor, set updates the
                // loaded one.
                if (string.IsNullOrEmpty(m_strPersId)) { 
                    retVal = SaveVisitor(auths); 
               }
                else {
                    retVal = UpdateVisitor(auths);
                }
                // Listeners are told only after a successful add or update.
                if(retVal == API_RETURN_CODES_CS.API_SUCCESS) { ReadyForUpdate?.Invoke(this, new EventArgs()); }
                return retVal;

            }catch(Exception ex) {
                APIRunLog.Add("Exception", ex.ToString());
            }
            return API_RETURN_CODES_CS.API_ERROR_BASE_RESERVED;
        }

        /// <summary>
        /// This method forces updating a visitor. Authorizations can be added optionally.
        /// </summary>
        /// <param name="auths">The authorization list to add</param>
        /// <returns>The appropiate function return code</returns>
        public API_RETURN_CODES_CS Update(List<Authorization> auths = null) {
            try {
                return UpdateVisitor(auths);
            } catch (Exception ex) {
                APIRunLog.Add("Exception", ex.ToString());
            }
            return API_RETURN_CODES_CS.API_ERROR_BASE_RESERVED;
        }

        /// <summary>
        /// This method deletes the current visitor
        /// </summary>
        /// <returns>The appropiate function return code</returns>
        public API_RETURN_CODES_CS Delete() {
            // VisitorId is set only by SaveVisitor or by loading a visitor, so a handler that only
            // ran SearchForPerson cannot delete.
            if (string.IsNullOrEmpty(VisitorId)) {
                APIRunLog.Add("Warning", "No visitor selected for deleting");
                return API_RETURN_CODES_CS.API_ERROR_VISITOR_UNKNOWN;
            }
            try {
                using (ACEVisitors visitor = new ACEVisitors(m_accessEngine)) {
                    // load the current visitor by id
                    API_RETURN_CODES_CS retVal = visitor.Get(VisitorId);
                    if (retVal != API_RETURN_CODES_CS.API_SUCCESS) {
                        APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: Delete; Text: Loading the current visitor for deleting.");
                        return retVal;
                    }
                    
                    // remove all cards from the current visitor
                    retVal = visitor.RemoveAllCards();
                    if (retVal != API_RETURN_CODES_CS.API_SUCCESS) {
                        APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: Delete; Text: Removing cards for the current visitor.");
                        return retVal;
                    }

                    // delete the visitor for real (ACE class function; Visitors cannot be undeleted)
                    retVal = visitor.Delete();
                    APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: Delete; Text: Deleted the current visitor.");
                    return retVal;
                }

            }
            catch (Exception ex) {
                APIRunLog.Add("Exception", ex.ToString());
            }
            return API_RETURN_CODES_CS.API_ERROR_BASE_DB_ERROR;
        }
        
        /// <summary>
        /// To fill this handler's visitor data with data from existing visitor
        /// </summary>
        /// <param name="personId">PersId</param>
        /// <returns>API_SUCCESS if visitor exist</returns>
        public API_RETURN_CODES_CS GetVisitorByPersid(string personId) {
            try {
                using (ACEQuery query = new ACEQuery(m_accessEngine)) {
                    string strColumnName = "VisId";
                    string strTableName = "Visitors";
                    string strWhereCondition = string.Format("Persid='{0}'", EscapeSqlValue(personId));

                    API_RETURN_CODES_CS retVal = query.Select(strColumnName, strTableName, strWhereCondition);
                    APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: GetVisitorByPersid; Text: Execute query for visitor id of a person.");
                    if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                        // The result of the fetch is not checked; with no row the visitor id read
                        // below can be empty and LoadVisitor reports the failure.
                        query.FetchNextRow();
                        ACEColumnValue ColValResult = new ACEColumnValue();
                        query.GetRowData("VisId", ColValResult);
                        retVal = LoadVisitor(ColValResult.value);
                        APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: GetVisitorByPersid; Text: GetVisitor.");
                        // A person who is no visitor leaves no earlier visitor loaded.
                        if (retVal != API_RETURN_CODES_CS.API_SUCCESS) { VisitorId = null; return retVal; }
                        
                        // The list is replaced before loading, so names from an earlier visitor do
                        // not pile up.
                        m_AuthNames = new List<string>();

                        retVal = GetVisitorAuthorizations();                                             
                        return retVal;  
                    }
                }
            }
            catch(Exception ex) {
                APIRunLog.Add("Exception", ex.ToString());
                return API_RETURN_CODES_CS.API_ERROR_BASE_OS;
            }
            // Reached only when the select failed.
            return API_RETURN_CODES_CS.API_ERROR_VISITOR_UNKNOWN;
        }
        
        private API_RETURN_CODES_CS LoadVisitor(string visitorId) {
            try {
                using (ACEVisitors visitor = new ACEVisitors(m_accessEngine)) {
                    API_RETURN_CODES_CS retVal = visitor.Get(visitorId);
                    APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: GetVisitor; Text: Fetch the data of a visitor.");
                    if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                        ExtractVisitorData(visitor);
                    }
                    return retVal;
                }
            }catch(Exception ex) {
                APIRunLog.Add("Exception", ex.ToString());
            }
            return API_RETURN_CODES_CS.API_ERROR_BASE_OS;
        }

        private API_RETURN_CODES_CS SaveVisitor(List<Authorization> auths = null) {
            using (ACEVisitors visitor = new ACEVisitors(m_accessEngine)) {
                SetVisitorData(visitor);

                // add the new visitor to database
                API_RETURN_CODES_CS retVal = visitor.Add();
                APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: SaveVisitor; Text: Save data of a new visitor.");
                if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {

                    // add the authorizations
                    if (auths != null && auths.Count > 0) {
                        // The three arrays are built in the same list order, so index i of each
                        // belongs to the same authorization.
                        retVal = visitor.SetAuthorizations(auths.Select(x => x.AuthorizationId).ToArray(), auths.Select(x => x.ACEValidFromDate).ToArray(), auths.Select(x => x.ACEValidUntilDate).ToArray());
                        // The authorizations are saved by the following Update call; a failed
                        // SetAuthorizations keeps its code and skips it.
                        if (retVal == API_RETURN_CODES_CS.API_SUCCESS) { retVal = visitor.Update(); }
                        APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: SaveVisitor; Text: Add authorizations to the current new created visitor.");
                    }

                    // add the card to the new visitor
                    if (IsCardDataAvail()) {
                        retVal = visitor.AddCard(CodeData, strDefaultCardUsageTypeId, CardNo);
                        APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: SaveVisitor; Text: Add card to the current new created visitor.");
                            // set the arrival date to today and DATELASTCARD to now :( !! 
                            // if you don't do it the access is not allowed
                            DateTime now = DateTime.Now;
                            // Per the existing note, access is refused unless these timestamps are
                            // set; the expected departure is six hours later, for example arrival
                            // 09:00 gives departure 15:00.
                            visitor.DATELASTCARD = now;
                            visitor.ARRIVALDATE = now;
                            visitor.DEPARTEXPECTED = now.AddHours(6);
                            // Its return code is not kept; retVal still holds the AddCard result.
                            visitor.Update();
                            APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: SaveVisitor; Text: Add some Timestamps to the new created visitor.");
                    }
                }

                // set the triggered session ids
                m_strPersId = visitor.GetPersonId();
                VisitorId = visitor.GetVisitorId();
                return retVal;
            }
        }

        private API_RETURN_CODES_CS UpdateVisitor(IEnumerable<Authorization> auths = null) {

            // check if there is a person loaded
            if (string.IsNullOrEmpty(m_strPersId)) { return API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID; }
            // Both ids are needed: PersId chooses the update path, and VisitorId loads the record.
            if (VisitorId == null) { return API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID; }

            using (ACEVisitors visitor = new ACEVisitors(m_accessEngine)) {

                // load the visitor data that should be saved
                if (visitor.Get(VisitorId) != API_RETURN_CODES_CS.API_SUCCESS) { return API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID; }
                // The handler values overwrite the stored record only after it loaded, so fields
                // the handler does not hold keep their stored values.
                SetVisitorData(visitor);

                // save the updated visitor in ACE
                API_RETURN_CODES_CS retVal = visitor.Update();
                APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: UpdateVisitor; Text: Updating the data of the current visitor.");
                if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {

                    // add the authorizations
                    if (auths != null && auths.Count() > 0) {
                        retVal = visitor.SetAuthorizations(auths.Select(x => x.AuthorizationId).ToArray(), auths.Select(x => x.ACEValidFromDate).ToArray(), auths.Select(x => x.ACEValidUntilDate).ToArray());
                        if (retVal == API_RETURN_CODES_CS.API_SUCCESS) { retVal = visitor.Update(); }
                        APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: UpdateVisitor; Text: Add authorizations to the current updated visitor.");
                    }

                    // set the card to the visitor if given, or remove all cards if not
                    if (IsCardDataAvail()) {
                        retVal = visitor.AddCard(CodeData, strDefaultCardUsageTypeId, CardNo);
                        APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: UpdateVisitor; Text: Add card to the current new created visitor.");
                    }
                    else {
                        // With no card number set, an update removes every card the visitor had,
                        // which is how a card gets unassigned.
                        retVal = visitor.RemoveAllCards();
                        APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: UpdateVisitor; Text: All visitor cards have been removed.");
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Copy visitor handler's data to ACE visitor object
        /// </summary>
        /// <param name="visitor">ACE visitor object</param>
        private void SetVisitorData(ACEVisitors visitor) {

            visitor.FIRSTNAME = FirstName; 
            visitor.LASTNAME = LastName; 
            // The stored int is cast straight to the ACE enum, so Gender has to use that enum's
            // numeric values.
            visitor.SEX = (ACESexT)this.Gender;

            if (DayOfBirth != null) {
                visitor.DATEOFBIRTH = DayOfBirth.ConvertDate();
            }
            else {
                // A null birthday clears the stored date, so an update can remove it.
                visitor.DATEOFBIRTH.Clear();
            }

            visitor.AUTHFROM = AuthFrom;  
            visitor.AUTHUNTIL = AuthUntil;  
        }

        /// <summary>
        /// Copy ACE visitor object to visitor handler's data to 
        /// </summary>
        /// <param name="visitor">ACE visitor object</param>
        private void ExtractVisitorData(ACEVisitors visitor) {
            FirstName = visitor.FIRSTNAME; 
            LastName = visitor.LASTNAME; 
            Gender = (int)visitor.SEX;
            // DayOfBirth is left unchanged when no date is set, unlike ExtractPersonsData,
            // which sets it to null.
            if (visitor.DATEOFBIRTH.IsSet()) {
                DayOfBirth = new DateTime(visitor.DATEOFBIRTH.m_iYear, visitor.DATEOFBIRTH.m_iMonth, visitor.DATEOFBIRTH.m_iDay);
            }
            AuthFrom = visitor.AUTHFROM;  
            AuthUntil = visitor.AUTHUNTIL;  
            VisitorId = visitor.GetVisitorId();
            VisitorClientId = visitor.CLIENTID;
        }

        #endregion

        private API_RETURN_CODES_CS GetVisitorAuthorizations() {
            if (string.IsNullOrEmpty(m_strPersId)) { return API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID; }
            using (ACEQuery query = new ACEQuery(m_accessEngine)) {
                string strColumnName = "a.shortname, a.name";
                string strTableName = "Authorizations a, AuthPerVisitor apv";
                // Joins each authorization assigned to the current person to read its names; only
                // shortname is collected.
                string strWhereCondition = string.Format(" apv.persid='{0}' AND a.authid=apv.authid", EscapeSqlValue(m_strPersId));

                API_RETURN_CODES_CS retVal = query.Select(strColumnName, strTableName, strWhereCondition);
                APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: GetVisitorAuthorizations; Text: Execute query for visitor authorizations.");
                if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                    ACEColumnValue ColValResult = new ACEColumnValue();

                    // Rows whose shortname cannot be read are skipped, and the method still
                    // returns success.
                    while (query.FetchNextRow()) {
                        retVal = query.GetRowData("shortname", ColValResult);
                        if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                            m_AuthNames.Add(ColValResult.value);
                        }
                    }
                    return API_RETURN_CODES_CS.API_SUCCESS;
                }
                return API_RETURN_CODES_CS.API_ERROR_PERSON_UNKNOWN_AUTHOR;
            }
        }


        private void ExtractPersonsData(ACEPersons person) {
            FirstName = person.FIRSTNAME; 
            LastName = person.LASTNAME; 
            Gender = (int)person.SEX;
            if (person.DATEOFBIRTH.IsSet()) {
                DayOfBirth = new DateTime(person.DATEOFBIRTH.m_iYear, person.DATEOFBIRTH.m_iMonth, person.DATEOFBIRTH.m_iDay);
            }
            else { DayOfBirth = null; }
        }

        /// <summary>
        /// Returns the first active card (status above zero, not deleted) of the current person;
        /// strCardNo stays unchanged on failure.
        /// </summary>
        public API_RETURN_CODES_CS GetCard(ref string strCardNo) {
            if (string.IsNullOrEmpty(m_strPersId)) { return API_RETURN_CODES_CS.API_ERROR_VISITOR_PERSID; }
            using (ACEQuery query = new ACEQuery(m_accessEngine)) {
                string strColumnName = "CardNo";
                string strTableName = "Cards";
                string strWhereCondition = string.Format("persid='{0}' AND datedeleted IS NULL and status>0", EscapeSqlValue(m_strPersId));

                API_RETURN_CODES_CS retVal = query.Select(strColumnName, strTableName, strWhereCondition);
                APIRunLog.Add(retVal.ToString(), "Class: Persons; Function: GetCard; Text: Execute query for person's card(s).");
                if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                    ACEColumnValue ColValResult = new ACEColumnValue();
                    if (query.FetchNextRow()) {
                        retVal = query.GetRowData("CardNo", ColValResult);
                        if (!ColValResult.isNull) {
                            strCardNo = ColValResult.value;
                            return API_RETURN_CODES_CS.API_SUCCESS;
                        }
                    }
                    return API_RETURN_CODES_CS.API_ERROR_PERSONS_CARD_NUMBER;
                }
                return API_RETURN_CODES_CS.API_ERROR_PERSONS_CARD_NUMBER;
            }
        }

        /// <summary>
        /// The engine connection is not disposed here; it stays owned by the caller.
        /// </summary>
        public void Dispose() {
            if(m_acePerson != null) { m_acePerson.Dispose(); m_acePerson = null; }
            if(m_aceCard != null) { m_aceCard.Dispose(); m_aceCard = null; }
        }

    }
}
