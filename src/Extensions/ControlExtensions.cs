using System;
using System.Linq;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Interfaces;

namespace PelroVia.ClientACEInterfaceCS.Extensions {
    internal static class ControlExtensions {
        /// <summary>
        /// Checks the given button for its parent form and set the button as 
        /// the parents forms default button
        /// </summary>
        /// <param name="button">The button to set</param>
        /// <returns>True if the button can be defined to be the default button</returns>
        public static bool SetAsDefaultButton(this Button button) {
            Form parent = GetParentForm(button);

            if (parent != null) {
                parent.AcceptButton = button;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks in the given object for its parent, to get the parent form
        /// </summary>
        /// <param name="control">The control to check</param>
        /// <returns>the parent object of given type, or null if there is not parent</returns>
        public static Form GetParentForm(this Control control) {
            // The search starts at the parent, so a Form passed in itself is not returned.
            Control parent = control.Parent;
            while (parent != null) {
                Form form = parent as Form;
                if (form != null) {
                    return form;
                }
                parent = parent.Parent;
            }
            return null;
        }

        /// <summary>
        /// Mapping ListViewItem subitems column names with the given key names.
        /// This is useful if you are using a ListView with some column properties.
        /// </summary>
        /// <param name="listView">The list view to corect</param>
        /// <param name="keyNames">The key names you want to add</param>
        public static void SetSubitemKeys(this ListView listView, params string[] keyNames) {
            foreach (ListViewItem item in listView.Items) {
                int arrayCount = keyNames.Length;
                // Limited to the smaller of the two counts: for 3 keys on an item with 2 subitems,
                // only 2 names are set, avoiding an index error.
                if (keyNames.Length > item.SubItems.Count) {
                    arrayCount = item.SubItems.Count;      // subitem count should be the max
                }
                for(int i = 0; i < arrayCount; ++i) {
                    item.SubItems[i].Name = keyNames[i];
                }
            }
        }

        public static void HintResultToUser(this IACETabPage tab, API_RETURN_CODES_CS result, string success, string fail) {
            if (result != API_RETURN_CODES_CS.API_SUCCESS) {
                // A null fail text becomes empty so the message still starts with a new line
                // before the engine error.
                if (string.IsNullOrEmpty(fail)) { fail = string.Empty; }
                string strError = "";
                // Without an engine connection, only the caller's text is shown.
                if(tab.AccessEngine != null) { strError = tab.AccessEngine.GetErrorString(result); }
                MessageBox.Show(fail + Environment.NewLine + strError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!string.IsNullOrEmpty(success)) {
                MessageBox.Show(success);
            }
        }

        /// <summary>
        /// Enables or disables (by default enables) all controls in the given group box.
        /// </summary>
        /// <typeparam name="T">The control type to search for</typeparam>
        /// <param name="groupBox">The group box where to find the controls</param>
        /// <param name="enabled">True to enable all controls, False to disable</param>
        public static void EnableControl<T>(this GroupBox groupBox, bool enabled = true) where T : Control {
            // Only direct children of the group box are changed; controls nested in inner
            // containers keep their state.
            foreach (T control in groupBox.Controls.OfType<T>()) {
                control.Enabled = enabled;
            }
        }
    }
}
