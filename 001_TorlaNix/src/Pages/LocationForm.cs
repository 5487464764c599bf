using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using System.Xml;
using TorlaNix.Controlls;
using TorlaNix.Models;

namespace TorlaNix.Pages
{
    /// <summary>
    /// Локация: shows on which shelves an item lies and how much is on each. A code that matches
    /// several items opens a pick list first.
    /// </summary>
    public class LocationForm : fBase
    {
        public LocationForm()
        {
            InitializeComponent();
            if (!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            tbCode.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        /// <summary>
        /// Finds the items of a code (id, barcode or part of them): one is shown with its shelves,
        /// several go into the pick list.
        /// </summary>
        protected virtual void SearchItemsLoaction(String Code)
        {
            try
            {
                if (String.IsNullOrEmpty(Code))
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgEmptyCodeField", "LocationForm", "Не сте въвели код на артикул!"));
                    tbCode.Focus();
                    return;
                }

                Loading.Start();
                Application.DoEvents();
                XmlDocument items;
                int count = WMSUtils.RequestData(string.Format("{0}api/Document/GetItemByBarcode?itemId={1}&bgId={2}", WebAPI.UrlHost, Uri.EscapeDataString(Code), LocalData.BussinesGroup_Id), out items);
                LocationResult result = null;
                if (count == 1)
                {
                    result = WebAPI.CallForLocation(string.Format("{0}api/Relocation/CheckLocation?", WebAPI.UrlHost), new LocationRequest
                    {
                        itemId = items.DocumentElement.FirstChild.InnerText,
                        bgId = LocalData.BussinesGroup_Id
                    });
                }
                Loading.Close();

                if (count < 0)
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgConnectionError", "LocationForm", "Възникна грешка с базата или връзката бе изгубена!"));
                }
                else if (count > 1)
                {
                    pnItem.Visible = false;
                    // The first row is a prompt; choosing it closes the list.
                    List<string> list = new List<string>();
                    list.Add("Избери артикул");
                    foreach (XmlNode node in items.DocumentElement.ChildNodes)
                        list.Add(node.InnerText);
                    SystemSounds.Asterisk.Play();
                    lsbResult.DataSource = list;
                    lsbResult.Visible = true;
                    lsbResult.Focus();
                }
                else if (result != null)
                    ShowItem(result);
                else
                {
                    pnItem.Visible = false;
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNoSuchItem", "LocationForm", "В склада няма такъв артикул!"));
                    tbCode.SelectAll();
                    tbCode.Focus();
                }
            }
            catch (Exception ex)
            {
                Loading.Close();
                List<string> list = new List<string>();
                list.Add(Code);
                LogManager.WriteLog(ex, "SearchItemsLoaction/LocationForm", list);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgConnectionError", "LocationForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        /// <summary>
        /// Shows the item and one row per shelf holding it; the stock with no shelf is the row
        /// "Неподредени".
        /// </summary>
        protected virtual void ShowItem(Models.LocationResult result)
        {
            lsbResult.Visible = false;
            lblItemId.Text = string.Format("Артикул:{0}", result.ItemId);
            lblDescription.Text = string.Format("Описание:{0}", result.Description);
            lblFreeQty.Text = string.Format("Свободно количество:{0}", result.Quanty);

            List<string> list = new List<string>();
            if (result.Locations != null)
            {
                int i = 1;
                foreach (var shelf in result.Locations)
                {
                    list.Add(string.Format("{0}. {1} / Брой:{2}", i, shelf.ShelfCode == "$Unlocated" ? Constants.ItemsWithNoLocation : shelf.ShelfCode, shelf.Quanty));
                    i++;
                }
            }
            lsbLocations.DataSource = list;
            pnItem.Visible = true;

            SystemSounds.Asterisk.Play();
            // The next scan replaces the code.
            tbCode.SelectAll();
            tbCode.Focus();
        }

        protected virtual void btnMenuClick()
        {
            Switcher.Switch(new RelocationMenu(), this);
        }

        protected virtual void lsbResultKeyDownEnter()
        {
            if (lsbResult.SelectedIndex > 0)
            {
                tbCode.Text = (string)lsbResult.SelectedItem;
                SearchItemsLoaction(tbCode.Text);
            }
            else
            {
                lsbResult.Visible = false;
                tbCode.Text = "";
                tbCode.Focus();
            }
        }

        #region Events

        private void tbCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SearchItemsLoaction(tbCode.Text);
        }

        private void tbCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The scanner's code prefix starts a new code: it is not kept, and the old code is
            // replaced.
            if (e.KeyChar == WMSUtils.BarcodePrefix)
            {
                e.Handled = true;
                tbCode.SelectAll();
            }
        }

        private void lsbResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                lsbResultKeyDownEnter();
        }

        private void lsbResult_LostFocus(object sender, EventArgs e)
        {
            lsbResult.Visible = false;
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            btnMenuClick();
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox tbCode;
        public System.Windows.Forms.ListBox lsbResult;
        public System.Windows.Forms.Panel pnItem;
        public System.Windows.Forms.Label lblItemId;
        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.Label lblFreeQty;
        public System.Windows.Forms.ListBox lsbLocations;
        public System.Windows.Forms.Button btnMenu;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.lsbResult = new System.Windows.Forms.ListBox();
            this.pnItem = new System.Windows.Forms.Panel();
            this.lblItemId = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblFreeQty = new System.Windows.Forms.Label();
            this.lsbLocations = new System.Windows.Forms.ListBox();
            this.btnMenu = new System.Windows.Forms.Button();
            this.pnItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 23);
            this.label1.Text = "Код:";
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(51, 4);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(234, 23);
            this.tbCode.TabIndex = 1;
            this.tbCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCode_KeyDown);
            this.tbCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCode_KeyPress);
            // 
            // lsbResult
            // 
            this.lsbResult.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lsbResult.Location = new System.Drawing.Point(51, 26);
            this.lsbResult.Name = "lsbResult";
            this.lsbResult.Size = new System.Drawing.Size(234, 92);
            this.lsbResult.TabIndex = 2;
            this.lsbResult.Visible = false;
            this.lsbResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbResult_KeyDown);
            this.lsbResult.LostFocus += new System.EventHandler(this.lsbResult_LostFocus);
            // 
            // pnItem
            // 
            this.pnItem.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.pnItem.Controls.Add(this.lsbLocations);
            this.pnItem.Controls.Add(this.lblFreeQty);
            this.pnItem.Controls.Add(this.lblDescription);
            this.pnItem.Controls.Add(this.lblItemId);
            this.pnItem.Location = new System.Drawing.Point(0, 31);
            this.pnItem.Name = "pnItem";
            this.pnItem.Size = new System.Drawing.Size(315, 206);
            this.pnItem.Visible = false;
            // 
            // lblItemId
            // 
            this.lblItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblItemId.Location = new System.Drawing.Point(4, 4);
            this.lblItemId.Name = "lblItemId";
            this.lblItemId.Size = new System.Drawing.Size(303, 22);
            this.lblItemId.Text = "Артикул:";
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(4, 26);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(303, 35);
            this.lblDescription.Text = "Описание:";
            // 
            // lblFreeQty
            // 
            this.lblFreeQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblFreeQty.Location = new System.Drawing.Point(4, 61);
            this.lblFreeQty.Name = "lblFreeQty";
            this.lblFreeQty.Size = new System.Drawing.Size(303, 20);
            this.lblFreeQty.Text = "Свободно количество:";
            // 
            // lsbLocations
            // 
            this.lsbLocations.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lsbLocations.Location = new System.Drawing.Point(4, 84);
            this.lsbLocations.Name = "lsbLocations";
            this.lsbLocations.Size = new System.Drawing.Size(307, 118);
            this.lsbLocations.TabIndex = 3;
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnMenu.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnMenu.ForeColor = System.Drawing.Color.Black;
            this.btnMenu.Location = new System.Drawing.Point(6, 242);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(303, 25);
            this.btnMenu.TabIndex = 4;
            this.btnMenu.Text = "Меню";
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // LocationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lsbResult);
            this.Controls.Add(this.pnItem);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnMenu);
            this.Name = "LocationForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.pnItem.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
