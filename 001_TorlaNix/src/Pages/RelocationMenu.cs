/*
 * Menu page that leads to the relocation form, the location form or back to the main menu, by
 * button click or by the digit keys 1 to 3. Every click and key event funnels into protected
 * virtual methods, so a subclass can change a target. Each target is opened by passing a new form
 * and this page to Switcher.Switch.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using TorlaNix.Models;

namespace TorlaNix.Pages
{
    /// <summary>
    /// Меню перемещения: релокация, локация, возврат в главное меню
    /// </summary>
    public partial class RelocationMenu : fBase
    {
        public RelocationMenu()
        {
            InitializeComponent();
            // When LocalData.IsApplicationRunning is false, the constructor stops after building
            // controls, skipping form setup and focus.
            if (!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            // Focus goes to the hidden tbPoint so that typed digits reach its KeyPress handler.
            this.tbPoint.Focus();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            btnBackClick();
        }

        private void RelocationMenu_KeyPress(object sender, KeyPressEventArgs e)
        {
            RelocationMenuKeyPress(e.KeyChar);
        }
        #region OnClick Events
        private void btnReloc_Click(object sender, EventArgs e)
        {
            btnRelocClick();
        }

        private void btnLocation_Click(object sender, EventArgs e)
        {
            btnLocationClick();
        }
        #endregion
        private void tbPoint_KeyPress(object sender, KeyPressEventArgs e)
        {
            RelocationMenuKeyPress(e.KeyChar);
        }
        #region Virtual Methods
        //Virtual methods'

        private void RelocationMenu_Resize(object sender, EventArgs e)
        {

        }
        protected virtual void btnBackClick()
        {
            Switcher.Switch(new fMenu(), this);
        }

        /// <summary>
        /// Keys '1' to '3' match the numbers in the button captions; any other character is
        /// ignored.
        /// </summary>
        protected virtual void RelocationMenuKeyPress(char c)
        {
            switch (c)
            {
                case '1':
                    btnRelocClick();
                    break;
                case '2':
                    btnLocationClick();
                    break;
                case '3':
                    btnBackClick();
                    break;
            }
        }
        protected virtual void btnRelocClick()
        {
            Switcher.Switch(new fRelocationForm(), this);
        }
        protected virtual void btnLocationClick()
        {
            Switcher.Switch(new LocationForm(), this);
        }
        #endregion
    }
}
