namespace TorlaNix.Pages
{
    partial class SerialNumsForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.shelfPanel = new System.Windows.Forms.Panel();
            this.lblQuanty = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbShelfId = new System.Windows.Forms.TextBox();
            this.lblSCode = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbItem = new System.Windows.Forms.Label();
            this.btnReady = new System.Windows.Forms.Button();
            this.lbCheckedQuanty = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbDocumentQuanty = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lsbSerialNumsList = new System.Windows.Forms.ListBox();
            this.tbSerial = new System.Windows.Forms.TextBox();
            this.shelfPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // shelfPanel
            // 
            this.shelfPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.shelfPanel.Controls.Add(this.lblQuanty);
            this.shelfPanel.Controls.Add(this.lblDescription);
            this.shelfPanel.Controls.Add(this.label7);
            this.shelfPanel.Controls.Add(this.tbShelfId);
            this.shelfPanel.Controls.Add(this.lblSCode);
            this.shelfPanel.Controls.Add(this.lblText);
            this.shelfPanel.Location = new System.Drawing.Point(0, 116);
            this.shelfPanel.Name = "shelfPanel";
            this.shelfPanel.Size = new System.Drawing.Size(312, 149);
            this.shelfPanel.Visible = false;
            // 
            // lblQuanty
            // 
            this.lblQuanty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblQuanty.Location = new System.Drawing.Point(12, 78);
            this.lblQuanty.Name = "lblQuanty";
            this.lblQuanty.Size = new System.Drawing.Size(257, 23);
            this.lblQuanty.Text = "Брой на артикул:";
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblDescription.Location = new System.Drawing.Point(12, 52);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(297, 23);
            this.lblDescription.Text = "Описание:";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(3, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 26);
            this.label7.Text = "Рафт код:";
            // 
            // tbShelfId
            // 
            this.tbShelfId.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbShelfId.Location = new System.Drawing.Point(100, 115);
            this.tbShelfId.Name = "tbShelfId";
            this.tbShelfId.Size = new System.Drawing.Size(207, 24);
            this.tbShelfId.TabIndex = 15;
            this.tbShelfId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbShelfId_KeyDown);
            this.tbShelfId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbShelfId_KeyPress);
            // 
            // lblSCode
            // 
            this.lblSCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblSCode.Location = new System.Drawing.Point(12, 29);
            this.lblSCode.Name = "lblSCode";
            this.lblSCode.Size = new System.Drawing.Size(165, 23);
            this.lblSCode.Text = "Рафт:";
            // 
            // lblText
            // 
            this.lblText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblText.ForeColor = System.Drawing.Color.Black;
            this.lblText.Location = new System.Drawing.Point(3, 5);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(306, 24);
            this.lblText.Text = "Този артикул вече е подреден";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(142, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 21);
            this.label4.Text = "ОБРАБОТЕНИ:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(142, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 21);
            this.label3.Text = "ДОКУМЕНТ:";
            // 
            // lbItem
            // 
            this.lbItem.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbItem.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItem.Location = new System.Drawing.Point(143, 58);
            this.lbItem.Name = "lbItem";
            this.lbItem.Size = new System.Drawing.Size(169, 21);
            this.lbItem.Text = "Артикул";
            // 
            // btnReady
            // 
            this.btnReady.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnReady.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnReady.Location = new System.Drawing.Point(143, 198);
            this.btnReady.Name = "btnReady";
            this.btnReady.Size = new System.Drawing.Size(156, 56);
            this.btnReady.TabIndex = 22;
            this.btnReady.Text = "Готово";
            this.btnReady.Click += new System.EventHandler(this.btnReady_Click);
            // 
            // lbCheckedQuanty
            // 
            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuanty.Location = new System.Drawing.Point(238, 102);
            this.lbCheckedQuanty.Name = "lbCheckedQuanty";
            this.lbCheckedQuanty.Size = new System.Drawing.Size(76, 21);
            this.lbCheckedQuanty.Text = "Издадени:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 20);
            this.label2.Text = "Серийни номера";
            // 
            // lbDocumentQuanty
            // 
            this.lbDocumentQuanty.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbDocumentQuanty.Location = new System.Drawing.Point(239, 79);
            this.lbDocumentQuanty.Name = "lbDocumentQuanty";
            this.lbDocumentQuanty.Size = new System.Drawing.Size(76, 21);
            this.lbDocumentQuanty.Text = "Документ:";
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnRemove.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnRemove.Location = new System.Drawing.Point(0, 231);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(137, 23);
            this.btnRemove.TabIndex = 21;
            this.btnRemove.Text = "Прехани";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(143, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 22);
            this.label1.Text = "Сериен номер:";
            // 
            // lsbSerialNumsList
            // 
            this.lsbSerialNumsList.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lsbSerialNumsList.Location = new System.Drawing.Point(0, 31);
            this.lsbSerialNumsList.Name = "lsbSerialNumsList";
            this.lsbSerialNumsList.Size = new System.Drawing.Size(137, 182);
            this.lsbSerialNumsList.TabIndex = 17;
            // 
            // tbSerial
            // 
            this.tbSerial.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbSerial.Location = new System.Drawing.Point(143, 31);
            this.tbSerial.Name = "tbSerial";
            this.tbSerial.Size = new System.Drawing.Size(156, 24);
            this.tbSerial.TabIndex = 1;
            this.tbSerial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSerial_KeyDown);
            this.tbSerial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSerial_KeyPress);
            // 
            // SerialNumsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.Controls.Add(this.shelfPanel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbItem);
            this.Controls.Add(this.btnReady);
            this.Controls.Add(this.lbCheckedQuanty);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbDocumentQuanty);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lsbSerialNumsList);
            this.Controls.Add(this.tbSerial);
            this.Name = "SerialNumsForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.Resize += new System.EventHandler(this.SerialNumsForm_Resize);
            this.shelfPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel shelfPanel;
        public System.Windows.Forms.Label lblQuanty;
        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox tbShelfId;
        public System.Windows.Forms.Label lblSCode;
        public System.Windows.Forms.Label lblText;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label lbItem;
        public System.Windows.Forms.Button btnReady;
        public System.Windows.Forms.Label lbCheckedQuanty;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lbDocumentQuanty;
        public System.Windows.Forms.Button btnRemove;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.ListBox lsbSerialNumsList;
        public System.Windows.Forms.TextBox tbSerial;
    }
}
