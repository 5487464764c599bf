/*
 * Shows, for the loaded document, a grid that compares each item's document quantity with the
 * Quantity the statistics service reports, along with their difference. LoadStatistic fetches the
 * lines as XML and parses them into DocumentLineItem objects. ControlLoad and the toggle button's
 * handler then map these to DocumentLineViewModel rows and bind them to the grid through a
 * BindingSource. The allItemsShowed flag flips after each successful load, so successive requests
 * alternate getAll between 0 and 1, and the button is relabelled to match. The back button picks
 * the next screen from the loaded document's type and action fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using TorlaNix.Controlls;
using TorlaNix.Models;
using TorlaNix.Models.Revision;
using System.Xml;

namespace TorlaNix.Pages
{
    public class StastisticsForm : fBase
    {
        protected System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
        protected System.Windows.Forms.Label lblFormDescription;
        protected System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        protected System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
        protected System.Windows.Forms.DataGrid dgStats;
        protected System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        protected System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        protected System.Windows.Forms.Button btnBack;
        protected System.Windows.Forms.Button btnGetAllStats;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.lblFormDescription = new System.Windows.Forms.Label();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgStats = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnGetAllStats = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Format = "0";
            this.dataGridTextBoxColumn5.FormatInfo = null;
            this.dataGridTextBoxColumn5.HeaderText = "Марк.";
            this.dataGridTextBoxColumn5.MappingName = "Total";
            this.dataGridTextBoxColumn5.Width = 40;
            // 
            // lblFormDescription
            // 
            this.lblFormDescription.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblFormDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(192)))));
            this.lblFormDescription.Location = new System.Drawing.Point(90, 7);
            this.lblFormDescription.Name = "lblFormDescription";
            this.lblFormDescription.Size = new System.Drawing.Size(146, 26);
            this.lblFormDescription.Text = "Статистика";
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "0";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Док.";
            this.dataGridTextBoxColumn2.MappingName = "DocumentQuantity";
            this.dataGridTextBoxColumn2.Width = 40;
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "0";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "Раз.";
            this.dataGridTextBoxColumn6.MappingName = "Difference";
            this.dataGridTextBoxColumn6.Width = 33;
            // 
            // dgStats
            // 
            this.dgStats.BackgroundColor = System.Drawing.Color.White;
            this.dgStats.Location = new System.Drawing.Point(1, 36);
            this.dgStats.Name = "dgStats";
            this.dgStats.RowHeadersVisible = false;
            this.dgStats.Size = new System.Drawing.Size(312, 192);
            this.dgStats.TabIndex = 1;
            this.dgStats.TableStyles.Add(this.dataGridTableStyle1);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn5);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn6);
            this.dataGridTableStyle1.MappingName = "DocumentLineViewModel";
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "Код";
            this.dataGridTextBoxColumn1.MappingName = "ItemId";
            this.dataGridTextBoxColumn1.Width = 105;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnBack.Location = new System.Drawing.Point(1, 234);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(112, 30);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "Назад";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnGetAllStats
            // 
            this.btnGetAllStats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnGetAllStats.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnGetAllStats.Location = new System.Drawing.Point(193, 234);
            this.btnGetAllStats.Name = "btnGetAllStats";
            this.btnGetAllStats.Size = new System.Drawing.Size(119, 29);
            this.btnGetAllStats.TabIndex = 6;
            this.btnGetAllStats.Text = "Всички";
            this.btnGetAllStats.Click += new System.EventHandler(this.btnGetAllStats_Click);
            // 
            // StastisticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnGetAllStats);
            this.Controls.Add(this.lblFormDescription);
            this.Controls.Add(this.dgStats);
            this.Controls.Add(this.btnBack);
            this.Name = "StastisticsForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.ResumeLayout(false);
            

        }

        #region Variables Declaration
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sent as getAll, starting at 0. LoadStatistic flips it between 0 and 1 only after a reply
        /// parses, so a load that throws leaves it unchanged.
        /// </summary>
        protected int allItemsShowed = 0;
        /// <summary>
        /// Sent as checkType. It stays 0 with the parameterless constructor; the other constructor
        /// sets it before ControlLoad, so the first request already carries it.
        /// </summary>
        private Int32 pblCheckType = 0;
        #endregion
        public StastisticsForm()
            : base()
        {
            this.InitializeComponent();
            // When the application is not running, only the layout is built: no form
            // initialization and no service call.
            if(!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            this.ControlLoad();
        }

        /// <summary>
        /// This constructor initializes and loads even when LocalData.IsApplicationRunning is
        /// false, unlike the parameterless one.
        /// </summary>
        public StastisticsForm(Int32 checkType)
            : base()
        {
            this.pblCheckType = checkType;
            this.InitializeComponent();
            WMSUtils.DoInitializeForm(this);
            this.ControlLoad();
        }

        /// <summary>
        /// Runs from the constructors, so the first service call happens during construction and
        /// without the Loading indicator.
        /// </summary>
        protected virtual void ControlLoad()
        {
            List<DocumentLineViewModel> documentLines = new List<DocumentLineViewModel>();

            // A failed call or reply leaves the grid empty.
            List<DocumentLineItem> documentLinesWS = new List<DocumentLineItem>();
            try
            {
                documentLinesWS = this.LoadStatistic();
            }
            catch (Exception)
            {
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }

            foreach(DocumentLineItem dItem in documentLinesWS)
            {
                // Total takes the service's Quantity, and Difference is Quantity minus
                // DocumentQuantity: Quantity 5 and DocumentQuantity 8 give -3. The columns' "0"
                // format shows 2.6 as 3. Object takes the line's Id, not its Object element.
                DocumentLineViewModel item = new DocumentLineViewModel()
                {
                    ItemId = dItem.ItemId,
                    DocumentQuantity = dItem.DocumentQuantity,
                    Total = dItem.Quantity,
                    Difference = dItem.Quantity - dItem.DocumentQuantity,
                    Object = dItem.Id
                };
                documentLines.Add(item);
            }
            BindingList<DocumentLineViewModel> docLines = new BindingList<DocumentLineViewModel>(documentLines);
            BindingSource bs = new BindingSource(docLines, null);
            this.dgStats.DataSource = bs;
            this.dgStats.Focus();
        }

        protected virtual List<DocumentLineItem> LoadStatistic()
        {
            List<DocumentLineItem> dli = new List<DocumentLineItem>();
            // Needs LoadedDocument.Document to be set. Its HeaderId, the current allItemsShowed
            // and pblCheckType fill the query.
            string url = string.Format("{0}api/Document/GetPendingLinesForStatistic?documentId={1}&getAll={2}&checkType={3}", WebAPI.UrlHost, LoadedDocument.Document.HeaderId, allItemsShowed, pblCheckType);
            string resXML = WebAPI.Call(url);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resXML);
            XmlNodeList lines = doc.DocumentElement.ChildNodes;
            // Each child of the root is one line. Sub-elements named in the switch fill it; any
            // other names, such as Description2 or FreeQty, are ignored, so those fields keep
            // their defaults.
            foreach (XmlNode line in lines)
            {
                XmlNodeList props = line.ChildNodes;
                DocumentLineItem item = new DocumentLineItem();
                foreach (XmlNode prop in props)
                {
                    switch (prop.Name)
                    {
                        case "Description":
                            item.Description = prop.InnerText;
                            break;
                        case "DocumentQuantity":
                            // The service writes quantities in the invariant form. decimal.Parse
                            // and bool.Parse throw on empty or malformed text, which aborts the
                            // whole load.
                            item.DocumentQuantity = decimal.Parse(prop.InnerText, CultureInfo.InvariantCulture);
                            break;
                        case "Id":
                            item.Id = prop.InnerText;
                            break;
                        case "ItemId":
                            item.ItemId = prop.InnerText;
                            break;
                        case "ItemTracking":
                            item.ItemTracking = bool.Parse(prop.InnerText);
                            break;
                        case "Quantity":
                            item.Quantity = decimal.Parse(prop.InnerText, CultureInfo.InvariantCulture);
                            break;
                        case "UseShelfs":
                            item.UseShelfs = bool.Parse(prop.InnerText);
                            break;
                        case "Object":
                            item.Object = prop.InnerText;
                            break;
                    }
                }
                dli.Add(item);
            }
            // The first load sends getAll=0, sets the flag to 1 and gives the button the
            // "btnGetAllStatsAll" text. The next load sends getAll=1, sets the flag back to 0 and
            // uses "btnGetAllStatsUncomplate", so the label changes with every successful load.
            if (this.allItemsShowed == 0)
            {
                this.allItemsShowed = 1;
                btnGetAllStats.Text = ResourceManager.GetResource("btnGetAllStatsAll", "StastisticsForm", "Всички");
            }
            else
            {
                this.allItemsShowed = 0;
                btnGetAllStats.Text = ResourceManager.GetResource("btnGetAllStatsUncomplate", "StastisticsForm", "Разлика");
            }
            return dli;
        }

        /// <summary>
        /// Column indexes 0 to 3 follow the order in which InitializeComponent added the styles:
        /// ItemId, DocumentQuantity, Total, Difference. Reordering those adds would put these
        /// headers on the wrong columns.
        /// </summary>
        protected virtual void LoadFormResources()
        {
            lblFormDescription.Text = ResourceManager.GetResource("lblFormDescription", "StastisticsForm", "Статистика");
            btnBack.Text = ResourceManager.GetResource("btnBack", "StastisticsForm", "Назад");
            btnGetAllStats.Text = ResourceManager.GetResource("btnGetAllStatsAll", "StastisticsForm", "Всички");

            // Задаване на headertext-ове на колоните на гридовете.
            DataGridTableStyle docStyle = this.dgStats.TableStyles[0];
            docStyle.GridColumnStyles[0].HeaderText = ResourceManager.GetResource("dgHeaderCode", "StastisticsForm", "Код");
            docStyle.GridColumnStyles[1].HeaderText = ResourceManager.GetResource("dgHeaderDocument", "StastisticsForm", "Док.");
            docStyle.GridColumnStyles[2].HeaderText = ResourceManager.GetResource("dgHeaderCheck", "StastisticsForm", "Марк.");
            docStyle.GridColumnStyles[3].HeaderText = ResourceManager.GetResource("dgHeaderDiff", "StastisticsForm", "Раз.");
        }

        private void btnGetAllStats_Click(object sender, EventArgs e)
        {
            this.btnGetAllStatsClick();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.btnBackClick();
        }

        /// <summary>
        /// Loading.Start followed by DoEvents lets the busy indicator paint before the blocking
        /// service call. A failed call or reply closes it and leaves the grid as it was.
        /// </summary>
        protected virtual void btnGetAllStatsClick()
        {
            Loading.Start();
            Application.DoEvents();
            List<DocumentLineViewModel> documentLines = new List<DocumentLineViewModel>();

            List<DocumentLineItem> documentLinesWS;
            try
            {
                documentLinesWS = this.LoadStatistic();
            }
            catch (Exception)
            {
                Loading.Close();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
                return;
            }

            foreach (DocumentLineItem dItem in documentLinesWS)
            {
                DocumentLineViewModel item = new DocumentLineViewModel()
                {
                    ItemId = dItem.ItemId,
                    DocumentQuantity = dItem.DocumentQuantity,
                    Total = dItem.Quantity,
                    Difference = dItem.Quantity - dItem.DocumentQuantity,
                    Object = dItem.Id
                };
                documentLines.Add(item);
            }
            BindingList<DocumentLineViewModel> docLines = new BindingList<DocumentLineViewModel>(documentLines);
            BindingSource bs = new BindingSource(docLines, null);
            // Each click binds a new BindingSource, so the grid shows only the latest reply's
            // rows.
            this.dgStats.DataSource = bs;
            Loading.Close();
            this.dgStats.Focus();
        }

        /// <summary>
        /// DocumentType 1 returns to fMain. Otherwise, ActionType 1 with SaleActionType 1 goes to
        /// fIssnByOpAndGroup, ActionType 1 with SaleActionType 2 goes to fRestrictionsIssnDocument,
        /// and every other combination goes to fIssnDocument. fMain is a ScreenType value, while
        /// the other three targets are Response values.
        /// </summary>
        protected virtual void btnBackClick()
        {
            if (LoadedDocument.Document.DocumentType == 1)
                Switcher.Switch(ScreenType.fMain, this);
            else
            {
                if (LoadedDocument.Document.ActionType == 1 && LoadedDocument.Document.SaleActionType == 1)
                {
                    Switcher.Switch(Response.fIssnByOpAndGroup, this);
                }
                else if (LoadedDocument.Document.ActionType == 1 && LoadedDocument.Document.SaleActionType == 2)
                    Switcher.Switch(Response.fRestrictionsIssnDocument, this);
                else
                    Switcher.Switch(Response.fIssnDocument, this);
            }
        }
        
    }
}
