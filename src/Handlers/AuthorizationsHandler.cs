using PelroVia.ClientACEInterfaceCS.Controls;
using PelroVia.ClientACEInterfaceCS.Entities;
using PelroVia.ClientACEInterfaceCS.Extensions;
using PelroVia.ClientACEInterfaceCS.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PelroVia.ClientACEInterfaceCS.Handlers {

    /// <summary>
    /// This class should be used for reading the ACE's authorizations and for moving them between
    /// the list boxes of the available and the assigned authorizations.
    /// </summary>
    public class AuthorizationsHandler : IDisposable {

        private AccessEngine m_accessEngine;

        /// <summary>
        /// The authorizations handler constructor 
        /// </summary>
        /// <param name="ace">The object of the currently used AccessEngine connection.</param>
        public AuthorizationsHandler(AccessEngine ace) {
            if (ace == null) { throw new NullReferenceException("Missing Access Engine access object"); }
            m_accessEngine = ace;
        }

        /// <summary>
        /// Fills the columns Name (the short name, as the visitor's authorizations are found by it)
        /// and AuthID of the given table with all authorizations.
        /// </summary>
        public void InitAuthList(DataTable authTable) {
            using (ACEQuery query = new ACEQuery(m_accessEngine)) {
                API_RETURN_CODES_CS retVal = query.Select("AuthId, ShortName", "Authorizations", "");
                APIRunLog.Add(retVal.ToString(), "Class: Authorizations; Function: InitAuthList; Text: Fetch authid and shortname of all authorizations.");
                if (retVal == API_RETURN_CODES_CS.API_SUCCESS) {
                    while (query.FetchNextRow()) {
                        DataRow row = authTable.NewRow();
                        row["Name"] = query.GetString("ShortName");
                        row["AuthID"] = query.GetString("AuthId");
                        authTable.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Returns one authorization for each row of the assigned list, valid between the two
        /// pickers' values.
        /// </summary>
        public List<Authorization> GetSelectedAuth(ListBox assigned, CustomDateTimePicker validFrom, CustomDateTimePicker validUntil) {
            return Rows(assigned)
                .Select(x => new Authorization(x["AuthID"].ToString(), validFrom.Value, validUntil.Value)).ToList();
        }

        /// <summary>
        /// Moves the selected rows from one list to the other.
        /// </summary>
        public void SwitchSelectedAuth(ListBox from, ListBox to) {
            MoveRows(from.SelectedItems.Cast<DataRowView>().Select(x => x.Row).ToList(), from, to);
        }

        /// <summary>
        /// Moves all rows from one list to the other.
        /// </summary>
        public void SwitchAllAuth(ListBox from, ListBox to) {
            MoveRows(Rows(from).ToList(), from, to);
        }

        /// <summary>
        /// Moves the authorizations with the given names into the assigned list.
        /// </summary>
        /// <returns>True if every name was found, so the visitor's authorizations are shown</returns>
        public bool DisplayAssignedAuthsByName(List<string> names, ListBox avail, ListBox assigned) {
            if (names == null) { return false; }
            List<DataRow> rows = Rows(avail).Where(x => names.Contains(x["Name"].ToString())).ToList();
            MoveRows(rows, avail, assigned);
            return rows.Count == names.Count;
        }

        /// <summary>
        /// The rows of the DataTable that the list box is bound to.
        /// </summary>
        private static IEnumerable<DataRow> Rows(ListBox listBox) {
            return ((DataTable)listBox.DataSource).Rows.Cast<DataRow>();
        }

        private static void MoveRows(List<DataRow> rows, ListBox from, ListBox to) {
            DataTable target = (DataTable)to.DataSource;
            foreach (DataRow row in rows) {
                target.ImportRow(row);
                row.Table.Rows.Remove(row);
            }
            from.ClearSelected();
        }

        public void Dispose() {
            m_accessEngine = null;
        }
    }
}
