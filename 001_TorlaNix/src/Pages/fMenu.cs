/*
 * Shows a five-option main menu page in which each option can be chosen by clicking its button or
 * by typing its digit. Both routes end in the same protected virtual handler. That handler passes
 * control to Switcher, either with a number (options 1 and 2) or with a newly built page (options
 * 3 to 5). Logging out clears LocalData before the login page is created.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TorlaNix.Pages
{
    public class fMenu
        : fBase
    {
        public System.Windows.Forms.Button btnRelocation;
        public System.Windows.Forms.Button btnLogout;
        public System.Windows.Forms.Button btnRevision;
        public System.Windows.Forms.Button btnSendStocks;
        public System.Windows.Forms.Button btnGetStocks;
        public System.Windows.Forms.TextBox tbPoint;

        private System.ComponentModel.IContainer components = null;
        public fMenu()
        {
            this.InitializeComponent();
            // When LocalData.IsApplicationRunning is false, the form keeps only the controls built
            // above and skips both the WMSUtils setup and the focus call.
            if (!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            // A hidden tbPoint cannot hold the focus; the keypad digits reach MenuKeyPress through
            // the menu's own KeyPress, which the main window hands on whichever button has focus.
            this.tbPoint.Focus();
        }

        private void InitializeComponent()
        {
            this.btnRelocation = new System.Windows.Forms.Button();
            this.btnLogout = new System.Windows.Forms.Button();
            this.btnRevision = new System.Windows.Forms.Button();
            this.btnSendStocks = new System.Windows.Forms.Button();
            this.btnGetStocks = new System.Windows.Forms.Button();
            this.tbPoint = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnRelocation
            // 
            this.btnRelocation.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnRelocation.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnRelocation.Location = new System.Drawing.Point(58, 173);
            this.btnRelocation.Name = "btnRelocation";
            this.btnRelocation.Size = new System.Drawing.Size(199, 47);
            this.btnRelocation.TabIndex = 10;
            this.btnRelocation.Text = "(4) Локация";
            this.btnRelocation.Click += new System.EventHandler(this.btnRelocation_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnLogout.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnLogout.Location = new System.Drawing.Point(58, 226);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(199, 36);
            this.btnLogout.TabIndex = 9;
            this.btnLogout.Text = "(5) Изход";
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnRevision
            // 
            this.btnRevision.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnRevision.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnRevision.Location = new System.Drawing.Point(58, 120);
            this.btnRevision.Name = "btnRevision";
            this.btnRevision.Size = new System.Drawing.Size(199, 47);
            this.btnRevision.TabIndex = 8;
            this.btnRevision.Text = "(3) Ревизия";
            this.btnRevision.Click += new System.EventHandler(this.btnRevision_Click);
            // 
            // btnSendStocks
            // 
            this.btnSendStocks.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnSendStocks.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnSendStocks.Location = new System.Drawing.Point(58, 64);
            this.btnSendStocks.Name = "btnSendStocks";
            this.btnSendStocks.Size = new System.Drawing.Size(199, 50);
            this.btnSendStocks.TabIndex = 7;
            this.btnSendStocks.Text = "(2) Изписване";
            this.btnSendStocks.Click += new System.EventHandler(this.btnSendStocks_Click);
            // 
            // btnGetStocks
            // 
            this.btnGetStocks.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnGetStocks.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnGetStocks.Location = new System.Drawing.Point(58, 8);
            this.btnGetStocks.Name = "btnGetStocks";
            this.btnGetStocks.Size = new System.Drawing.Size(199, 50);
            this.btnGetStocks.TabIndex = 6;
            this.btnGetStocks.Text = "(1) Получаване";
            this.btnGetStocks.Click += new System.EventHandler(this.btnGetStocks_Click);
            // 
            // tbPoint
            // 
            this.tbPoint.Location = new System.Drawing.Point(3, 13);
            this.tbPoint.Name = "tbPoint";
            this.tbPoint.Size = new System.Drawing.Size(15, 23);
            this.tbPoint.TabIndex = 2;
            this.tbPoint.Visible = false;
            this.tbPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPoint_KeyPress);
            // 
            // fMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tbPoint);
            this.Controls.Add(this.btnRelocation);
            this.Controls.Add(this.btnLogout);
            this.Controls.Add(this.btnRevision);
            this.Controls.Add(this.btnSendStocks);
            this.Controls.Add(this.btnGetStocks);
            this.Name = "fMenu";
            this.Size = new System.Drawing.Size(315, 270);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Menu_KeyPress);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each click handler forwards to a protected virtual method, so an override in a derived
        /// page changes both the button and its matching digit key at once.
        /// </summary>
        private void btnGetStocks_Click(object sender, System.EventArgs e)
        {
            btnGetStocksClick();
        }

        private void Menu_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            this.MenuKeyPress(e.KeyChar);
        }


        private void btnSendStocks_Click(object sender, System.EventArgs e)
        {
            this.btnSendStockClick();
        }


        private void btnRevision_Click(object sender, System.EventArgs e)
        {
            this.btnRevisionClick();
        }

        private void btnRelocation_Click(object sender, System.EventArgs e)
        {
            this.btnRelocationClick();
        }

        private void btnLogout_Click(object sender, System.EventArgs e)
        {
            this.btnLogoutClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void tbPoint_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.MenuKeyPress(e.KeyChar);
        }

        #region Резолюция
        private void Menu_Resize(object sender, EventArgs e)
        {
        }
        #endregion

        #region [SnippetName(fMenu)]

            #region Button Handlers
        /// <summary>
        /// Switcher receives a number rather than a page here; what number 4 opens is decided
        /// inside Switcher.
        /// </summary>
        protected virtual void btnGetStocksClick()
        {
            Switcher.Switch(4, this);
        }

        /// <summary>
        /// The page's KeyPress and tbPoint's KeyPress both arrive here. The digits '1' to '5' match
        /// the numbers in the button labels, and any other character falls through the switch with
        /// no effect.
        /// </summary>
        protected virtual void MenuKeyPress(char c)
        {

            switch (c)
            {
                case '1':
                    this.btnGetStocksClick();
                    break;
                case '2':
                    this.btnSendStockClick();
                    break;
                case '3':
                    this.btnRevisionClick();
                    break;
                case '4':
                    this.btnRelocationClick();
                    break;
                case '5':
                    this.btnLogoutClick();
                    break;
            }
        }

        protected virtual void btnSendStockClick()
        {
            Switcher.Switch(5, this);
        }

        /// <summary>
        /// Every press constructs a fresh RevisionEntryForm instead of reusing an earlier one.
        /// </summary>
        protected virtual void btnRevisionClick()
        {
            Switcher.Switch(new RevisionEntryForm(), this);
        }

        protected virtual void btnRelocationClick()
        {
            Switcher.Switch(new RelocationMenu(), this);
        }
        protected virtual void btnLogoutClick()
        {

            // LocalData is cleared first, so the LoginForm constructor on the next line already
            // runs against the cleared data.
            LocalData.Clear();
            Switcher.Switch(new LoginForm(), this);
        }

            #endregion //Button Handlers


        #endregion //fMenu
    }
}
