using System;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Controls;
using PelroVia.ClientACEInterfaceCS.Logging;

namespace PelroVia.ClientACEInterfaceCS
{
    /// <summary>
    /// The main window: one tab page for each test tab, and the log of the engine's API calls below.
    /// </summary>
    public partial class MainForm : Form, ILogTarget
    {
        public MainForm(AccessEngine accessEngine)
        {
            InitializeComponent();

            // Bound before the tabs are created, so the lines of their first queries are shown.
            APIRunLog.DisplayLog += DisplayLogMessage;

            tabControl.TabPages.Add(new ACETabPage(new VisitorTab(accessEngine)));
            tabControl.TabPages.Add(new ACETabPage(new CommandsTab(accessEngine)));
            tabControl.TabPages.Add(new ACETabPage(new DoorCommandsTab(accessEngine)));
        }

        public void DisplayLogMessage(string logMessage)
        {
            listBoxLog.Items.Add(logMessage);
            listBoxLog.TopIndex = listBoxLog.Items.Count - 1;
        }

        public void Clear()
        {
            listBoxLog.Items.Clear();
        }

        /// <summary>
        /// Runs when the window is shown and on every tab change.
        /// </summary>
        private void OnActivateSelectedTab(object sender, EventArgs e)
        {
            (tabControl.SelectedTab as ACETabPage)?.OnActivate();
        }

        private void OnBtnClearLog(object sender, EventArgs e)
        {
            Clear();
        }
    }
}
