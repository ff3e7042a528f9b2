using PelroVia.ClientACEInterfaceCS.Entities;
using PelroVia.ClientACEInterfaceCS.Extensions;
using PelroVia.ClientACEInterfaceCS.Logging;
using System;
using System.Collections.Generic;

namespace PelroVia.ClientACEInterfaceCS.Persistence {

    /// <summary>
    /// This class should be used for reading the ACE's clients.
    /// </summary>
    internal class ClientHandler : IDisposable {

        private AccessEngine m_accessEngine;

        /// <summary>
        /// The client handler constructor 
        /// </summary>
        /// <param name="ace">The object of the currently used AccessEngine connection.</param>
        public ClientHandler(AccessEngine ace) {
            // A null engine is refused here, so GetAllValidClients needs no null check of its own.
            if (ace == null) { throw new NullReferenceException("Missing Access Engine access object"); }
            m_accessEngine = ace;
        }

        /// <summary>
        /// Method to get all clients that are not deleted.
        /// </summary>
        public List<Client> GetAllValidClients() {
            List<Client> clients = new List<Client>();
            using (ACEQuery query = new ACEQuery(m_accessEngine)) {
                // Deleted clients are left out. The column names here must match the names read in
                // the loop below.
                API_RETURN_CODES_CS retVal = query.Select("ClientId, Name, Description, ExternalId, Type, ColorValue", "Clients", "DateDeleted IS NULL");
                APIRunLog.Add(retVal.ToString(), "Class: Clients; Function: GetAllValidClients; Text: Fetch all valid clients.");
                // A failed select is only logged; no exception reaches the caller.
                if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                    while (query.FetchNextRow()) {
                        clients.Add(new Client {
                            ClientId = query.GetString("ClientId"),
                            Name = query.GetString("Name"),
                            Description = query.GetString("Description"),
                            ExternalId = query.GetString("ExternalId"),
                            Type = query.GetAnyEnum("Type", ClientType.Unknown),
                            ColorValue = query.GetLong("ColorValue")
                        });
                    }
                }
            }
            // This list is empty both when there are no clients and when the select failed, so a
            // caller cannot tell the two apart.
            return clients;
        }

        public void Dispose() {
            m_accessEngine = null;
        }
    }
}
