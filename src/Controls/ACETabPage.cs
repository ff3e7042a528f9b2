/*
 * Hosts an IACETabPage inside a WinForms tab. The constructor adds the page's control and copies
 * its title, OnActivate forwards activation to it, and Dispose also disposes it when it is
 * IDisposable.
 */
using System;
using System.Windows.Forms;
using PelroVia.ClientACEInterfaceCS.Interfaces;

namespace PelroVia.ClientACEInterfaceCS.Controls;

public class ACETabPage : TabPage
{
    private IACETabPage m_tabPage;
    public ACETabPage(IACETabPage tabPage)
    {
        m_tabPage = tabPage;
        Controls.Add(tabPage.TabPageControl);
        Text = tabPage.Title;
    }

    public void OnActivate()
    {
        if (m_tabPage == null)
        {
            return;
        }

        m_tabPage.OnActivated();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && m_tabPage is IDisposable)
        {
            ((IDisposable)m_tabPage).Dispose();
        }

        base.Dispose(disposing);
    }
}
