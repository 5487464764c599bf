using System;
using System.Drawing;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Forms;
using Microsoft.WindowsCE.Forms;
using TorlaNix.Models;
using TorlaNix.Pages;

namespace TorlaNix
{
    /// <summary>
    /// The main window: it hosts one page at a time in pHolder, shows the page's caption in
    /// lblCaption and hands the keys to the current page.
    /// </summary>
    public class PageSwitcher : Form
    {
        public Panel pHolder;
        public Label lblCaption;
        private InputPanel inputPanel;
        private System.ComponentModel.IContainer components;
        private UserControl currentPage;
        private bool minimizing;

        public PageSwitcher()
        {
            components = new System.ComponentModel.Container();
            inputPanel = new InputPanel(components);
            lblCaption = new Label();
            pHolder = new Panel();
            SuspendLayout();
            lblCaption.Dock = DockStyle.Top;
            lblCaption.Height = 20;
            lblCaption.BackColor = Color.Navy;
            lblCaption.ForeColor = Color.White;
            lblCaption.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lblCaption.Name = "lblCaption";
            pHolder.Location = new Point(0, 20);
            pHolder.Size = new Size(315, 270);
            pHolder.Name = "pHolder";
            ClientSize = new Size(315, 290);
            Controls.Add(pHolder);
            Controls.Add(lblCaption);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            KeyPreview = true;
            Name = "PageSwitcher";
            Text = "TorlaNix";
            KeyDown += new KeyEventHandler(PageSwitcher_KeyDown);
            KeyPress += new KeyPressEventHandler(PageSwitcher_KeyPress);
            ResumeLayout(false);

            Switcher.pageSwitcher = this;
            AppSetings.LoadSettings();
            NavigateNew(new LoginForm(), null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        public bool isMinimizing()
        {
            return minimizing;
        }

        public InputPanel GetAppKeyboard()
        {
            return inputPanel;
        }

        public void SetAppSizeAndPos()
        {
        }

        public void Navigate(UserControl ControlToShow)
        {
            NavigateNew(ControlToShow, currentPage);
        }

        /// <summary>
        /// The overload that carries a parameter for the page being shown.
        /// </summary>
        public void Navigate(UserControl ControlToShow, Object parameter)
        {
            if (ControlToShow is IBase)
                (ControlToShow as IBase).UtilizeState(parameter);
            NavigateNew(ControlToShow, currentPage);
        }

        /// <summary>
        /// Puts newPage in place of the page on screen. The old page is disposed once the handler
        /// that switched away from it has returned.
        /// </summary>
        public void NavigateNew(UserControl newPage, UserControl currentPage)
        {
            UserControl oldPage = this.currentPage;
            this.currentPage = newPage;
            pHolder.Controls.Add(newPage);
            newPage.Location = new Point(0, 0);
            newPage.Size = pHolder.Size;
            newPage.BringToFront();
            foreach (UserControl page in new[] { oldPage, currentPage })
            {
                if (page != null && page != newPage && !page.IsDisposed)
                {
                    pHolder.Controls.Remove(page);
                    if (IsHandleCreated)
                        BeginInvoke(new MethodInvoker(page.Dispose));
                }
            }
            // The pages focus their field while they are built, before they are on screen, which
            // only the handheld keeps; here the focus goes to the first field in tab order, or to
            // the first control where the page has no field.
            Control field = newPage.GetNextControl(null, true);
            while (field != null && !(field is TextBox && field.CanFocus))
                field = newPage.GetNextControl(field, true);
            if (field == null)
            {
                newPage.SelectNextControl(null, true, true, true, true);
                field = newPage.ActiveControl;
            }
            if (field != null)
                field.Focus();
        }

        public void CloseIt()
        {
            Close();
        }

        public static void DeletingOldVersion()
        {
        }

        public void MinimizeIt(Control c)
        {
            minimizing = true;
            WindowState = FormWindowState.Minimized;
            minimizing = false;
        }

        private void PageSwitcher_KeyDown(object sender, KeyEventArgs e)
        {
            if (currentPage is IBase)
                (currentPage as IBase).OnKeyDown(sender, e);
        }

        private void PageSwitcher_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (currentPage is IBase)
                (currentPage as IBase).OnKeyPress(sender, e);
        }
    }

}
