using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using System.Xml;
using TorlaNix.Controlls;
using TorlaNix.Models.Revision;

namespace TorlaNix.Pages
{
    /// <summary>
    /// What the revision in LoadedRevision has counted, one row per item; Back returns to the
    /// revision page (id 10).
    /// </summary>
    public class RevisionStastisticsForm : fBase
    {
        public System.Windows.Forms.Label lblFormDescription;
        public System.Windows.Forms.DataGrid dgStats;
        public System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        public System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        public System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        public System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        public System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        public System.Windows.Forms.Button btnBack;

        private System.ComponentModel.IContainer components = null;

        public RevisionStastisticsForm()
        {
            InitializeComponent();
            if (!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            LoadFormResources();
            ControlLoad();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides fBase.UtilizeState instead of overriding it; it runs only when called through a
        /// RevisionStastisticsForm reference.
        /// </summary>
        public void UtilizeState(System.Object parameter)
        {
        }

        /// <summary>
        /// Asks the server what the revision counted and shows it in the grid. The table style's
        /// MappingName "RevisionLineViewModel" must match the type of the bound list.
        /// </summary>
        protected virtual void ControlLoad()
        {
            List<RevisionLineViewModel> revisionLines = new List<RevisionLineViewModel>();
            Loading.Start();
            Application.DoEvents();
            string url = string.Format("{0}api/Revision/GetRevisionStatistic?revisionId={1}&bgId={2}", WebAPI.UrlHost, LoadedRevision.Revision.Id, LocalData.BussinesGroup_Id);
            string resXML = WebAPI.Call(url);
            Loading.Close();
            if (!string.IsNullOrEmpty(resXML))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(resXML);
                foreach (XmlNode line in doc.DocumentElement.ChildNodes)
                {
                    RevisionStatLine item = new RevisionStatLine();
                    foreach (XmlNode prop in line.ChildNodes)
                    {
                        switch (prop.Name)
                        {
                            case "ItemId":
                                item.ItemId = prop.InnerText;
                                break;
                            case "No2":
                                item.No2 = prop.InnerText;
                                break;
                            case "Description":
                                item.Description = prop.InnerText;
                                break;
                            case "MarkedQty":
                                item.MarkedQty = decimal.Parse(prop.InnerText);
                                break;
                        }
                    }
                    revisionLines.Add(new RevisionLineViewModel()
                    {
                        ItemId = item.ItemId,
                        No2 = item.No2,
                        Description = item.Description,
                        Total = item.MarkedQty
                    });
                }
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNoConnection", "RevisionStastisticsForm", "Нямате интернет връзка!"));
            }
            BindingList<RevisionLineViewModel> lines = new BindingList<RevisionLineViewModel>(revisionLines);
            BindingSource bs = new BindingSource(lines, null);
            this.dgStats.DataSource = bs;
            this.dgStats.Focus();
        }

        /// <summary>
        /// The column indexes follow the order in which the columns were added to the table style:
        /// code, number 2, counted, description.
        /// </summary>
        protected virtual void LoadFormResources()
        {
            lblFormDescription.Text = string.Format("{0} {1}",
                ResourceManager.GetResource("lblFormDescription", "RevisionStastisticsForm", "Статистика"), LoadedRevision.Revision.RevisionNo);
            btnBack.Text = ResourceManager.GetResource("btnBack", "RevisionStastisticsForm", "Назад");

            DataGridTableStyle style = this.dgStats.TableStyles[0];
            style.GridColumnStyles[0].HeaderText = ResourceManager.GetResource("dgHeaderCode", "RevisionStastisticsForm", "Код");
            style.GridColumnStyles[1].HeaderText = ResourceManager.GetResource("dgHeaderNo2", "RevisionStastisticsForm", "Ном. 2");
            style.GridColumnStyles[2].HeaderText = ResourceManager.GetResource("dgHeaderCheck", "RevisionStastisticsForm", "Марк.");
            style.GridColumnStyles[3].HeaderText = ResourceManager.GetResource("dgHeaderDescription", "RevisionStastisticsForm", "Описание");
        }

        protected virtual void btnBackClick()
        {
            Switcher.Switch(10, this);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            btnBackClick();
        }

        private void InitializeComponent()
        {
            this.lblFormDescription = new System.Windows.Forms.Label();
            this.dgStats = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnBack = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFormDescription
            // 
            this.lblFormDescription.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblFormDescription.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lblFormDescription.Location = new System.Drawing.Point(4, 7);
            this.lblFormDescription.Name = "lblFormDescription";
            this.lblFormDescription.Size = new System.Drawing.Size(308, 26);
            this.lblFormDescription.Text = "Статистика";
            // 
            // dgStats
            // 
            this.dgStats.BackgroundColor = System.Drawing.Color.White;
            this.dgStats.CaptionVisible = false;
            this.dgStats.ReadOnly = true;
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
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn3);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn4);
            this.dataGridTableStyle1.MappingName = "RevisionLineViewModel";
            this.dataGridTableStyle1.RowHeadersVisible = false;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "Код";
            this.dataGridTextBoxColumn1.MappingName = "ItemId";
            this.dataGridTextBoxColumn1.Width = 75;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Ном. 2";
            this.dataGridTextBoxColumn2.MappingName = "No2";
            this.dataGridTextBoxColumn2.Width = 80;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "0";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            this.dataGridTextBoxColumn3.HeaderText = "Марк.";
            this.dataGridTextBoxColumn3.MappingName = "Total";
            this.dataGridTextBoxColumn3.Width = 45;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            this.dataGridTextBoxColumn4.HeaderText = "Описание";
            this.dataGridTextBoxColumn4.MappingName = "Description";
            this.dataGridTextBoxColumn4.Width = 110;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnBack.Location = new System.Drawing.Point(1, 234);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(112, 30);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "Назад";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // RevisionStastisticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblFormDescription);
            this.Controls.Add(this.dgStats);
            this.Controls.Add(this.btnBack);
            this.Name = "RevisionStastisticsForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.ResumeLayout(false);
        }
    }
}
