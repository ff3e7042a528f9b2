/*
 * Describes a page that exposes a Windows Forms panel, a title, a settable AccessEngine and an
 * activation callback.
 */
using System.Windows.Forms;

namespace PelroVia.ClientACEInterfaceCS.Interfaces
{
    public interface IACETabPage
    {
        Panel TabPageControl { get; }

        string Title { get; }

        AccessEngine AccessEngine { get; set; }

        void OnActivated();

    }
}
