/*
 * These tests check program start: login opens the main window with its three tabs and a log that
 * records the engine calls. An empty user name is refused with the engine's error text. A line
 * written through APIRunLog appears in the window, and buttonClearLog empties the log.
 */
using System.Linq;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS;
using PelroVia.ClientACEInterfaceCS.Logging;
using Xunit;

namespace ClientACEInterfaceCS.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginOpensTheMainWindowWithThreeTabsAndTheLog()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                TabControl tabs = Window.Get<TabControl>(window.Form, "tabControl");
                Assert.Equal(new[] { "Create Visitor", "Test MAC commands", "Test door command" }, tabs.TabPages.Cast<TabPage>().Select(x => x.Text));
                // Startup logs a line that names GetAllValidClients.
                Assert.Contains(Window.Get<ListBox>(window.Form, "listBoxLog").Items.Cast<string>(), x => x.Contains("GetAllValidClients"));
            }
        }

        [Fact]
        public void AnEmptyUserIsRefusedWithTheEnginesErrorText()
        {
            AccessEngine engine = new AccessEngine();
            // The flag starts as true, so the assert below shows that Login really returned false.
            bool loggedIn = true;
            // This engine is never started through Site, and the empty user name is refused with
            // the engine's invalid-data text.
            Assert.Equal(new[] { engine.GetErrorString(API_RETURN_CODES_CS.API_ERROR_BASE_INVALIDDATA) },
                Window.Messages(() => loggedIn = Program.Login(engine, "", "")));
            Assert.False(loggedIn);
        }

        [Fact]
        public void ALogLineReachesTheWindowAndClearLogEmptiesIt()
        {
            using (Window window = new Window(Site.Start(), 0))
            {
                ListBox log = Window.Get<ListBox>(window.Form, "listBoxLog");
                APIRunLog.Add("CODE_X", "a line");
                // The newest log line ends with the code, two spaces and then the text.
                Assert.EndsWith("CODE_X  a line", (string)log.Items[log.Items.Count - 1]);
                Window.Get<Button>(window.Form, "buttonClearLog").PerformClick();
                Assert.Empty(log.Items);
            }
        }
    }
}
