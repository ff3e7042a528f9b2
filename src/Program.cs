using System;
using System.Configuration;
using System.Windows.Forms;

namespace PelroVia.ClientACEInterfaceCS
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Both calls must come before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AccessEngine accessEngine = new AccessEngine();
            // If the login fails, the program ends without opening a window; Login has already
            // shown the reason. A missing setting passes null.
            if (Login(accessEngine, ConfigurationManager.AppSettings["User"], ConfigurationManager.AppSettings["Password"]))
            {
                Application.Run(new MainForm(accessEngine));
            }
        }

        /// <summary>
        /// Logs in to the engine; a refused login shows the engine's error text.
        /// </summary>
        internal static bool Login(AccessEngine accessEngine, string user, string password)
        {
            API_RETURN_CODES_CS result = accessEngine.Login(user, password);
            if (result != API_RETURN_CODES_CS.API_SUCCESS)
            {
                MessageBox.Show(accessEngine.GetErrorString(result), "Login failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
    }
}
