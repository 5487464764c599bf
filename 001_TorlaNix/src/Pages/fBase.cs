using System;
using System.Windows.Forms;
using Microsoft.CompactFramework.Design;

namespace TorlaNix.Pages
{
    /// <summary>
    /// Base for every page shown in the page switcher, so handlers declared here apply to all
    /// screens.
    /// </summary>
    [DesktopCompatible(true)]
    public class fBase : UserControl, IBase
    {
        protected override void Dispose(bool disposing)
        {          
            base.Dispose(disposing);
        }

        /// <summary>
        /// Not virtual: subclasses that declare their own UtilizeState hide this one, so a call
        /// through an fBase reference runs this body, not theirs.
        /// </summary>
        public void UtilizeState(Object parameter)
        {
        }

        /// <summary>
        /// Virtual so pages such as RelocationForm and fRelocationForm can take over key handling.
        /// </summary>
        public virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            // PageSwitcher hands every key here first; by default the page raises its own KeyDown,
            // which the pages that handle keys at page level listen to.
            base.OnKeyDown(e);
        }

        public virtual void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Runs after Switcher has put the page on screen.
        /// </summary>
        public virtual void DoShowForm()
        {
        }

    }
}
