namespace TorlaNix.Pages
{
    partial class fSaleCollectingForm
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblDocNo = new System.Windows.Forms.Label();
            this.tbBCode = new System.Windows.Forms.TextBox();
            this.lblDescription2 = new System.Windows.Forms.Label();
            this.panelQuanty = new System.Windows.Forms.Panel();
            this.tbQuanty = new System.Windows.Forms.TextBox();
            this.lblQuntityDescription = new System.Windows.Forms.Label();
            this.lblShelfIndicator = new System.Windows.Forms.Label();
            this.lblItemIndicator = new System.Windows.Forms.Label();
            this.lblSCode = new System.Windows.Forms.Label();
            this.btnCancelEnd = new System.Windows.Forms.Button();
            this.lbCheckedQuantyNum = new System.Windows.Forms.Label();
            this.lblConfirmMessage = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.lbDocQuantyNum = new System.Windows.Forms.Label();
            this.lbCheckedQuanty = new System.Windows.Forms.Label();
            this.lbDocQuanty = new System.Windows.Forms.Label();
            this.pnEndConfirm = new System.Windows.Forms.Panel();
            this.panelCart = new System.Windows.Forms.Panel();
            this.btnSaveCartCode = new System.Windows.Forms.Button();
            this.tbCartCode = new System.Windows.Forms.TextBox();
            this.lblCartDescription = new System.Windows.Forms.Label();
            this.btnStat = new System.Windows.Forms.Button();
            this.linePanel = new System.Windows.Forms.Panel();
            this.btnPrevios = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.lbItemDescription = new System.Windows.Forms.Label();
            this.lbItemId = new System.Windows.Forms.Label();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnNewCart = new System.Windows.Forms.Button();
            this.panelQuanty.SuspendLayout();
            this.pnEndConfirm.SuspendLayout();
            this.panelCart.SuspendLayout();
            this.linePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDocNo
            // 
            this.lblDocNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDocNo.Location = new System.Drawing.Point(1, 2);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(285, 23);
            this.lblDocNo.Text = "DocNo";
            // 
            // tbBCode
            // 
            this.tbBCode.Location = new System.Drawing.Point(180, 46);
            this.tbBCode.Name = "tbBCode";
            this.tbBCode.Size = new System.Drawing.Size(129, 23);
            this.tbBCode.TabIndex = 22;
            this.tbBCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBCode_KeyDown);
            this.tbBCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBCode_KeyPress);
            // 
            // lblDescription2
            // 
            this.lblDescription2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDescription2.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lblDescription2.Location = new System.Drawing.Point(4, 65);
            this.lblDescription2.Name = "lblDescription2";
            this.lblDescription2.Size = new System.Drawing.Size(294, 32);
            this.lblDescription2.Text = "Description2";
            // 
            // panelQuanty
            // 
            this.panelQuanty.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.panelQuanty.Controls.Add(this.tbQuanty);
            this.panelQuanty.Controls.Add(this.lblQuntityDescription);
            this.panelQuanty.Location = new System.Drawing.Point(175, 121);
            this.panelQuanty.Name = "panelQuanty";
            this.panelQuanty.Size = new System.Drawing.Size(91, 25);
            this.panelQuanty.Visible = false;
            // 
            // tbQuanty
            // 
            this.tbQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbQuanty.Location = new System.Drawing.Point(52, 0);
            this.tbQuanty.Name = "tbQuanty";
            this.tbQuanty.Size = new System.Drawing.Size(36, 24);
            this.tbQuanty.TabIndex = 7;
            this.tbQuanty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbQuanty_KeyDown);
            this.tbQuanty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbQuanty_KeyPress);
            // 
            // lblQuntityDescription
            // 
            this.lblQuntityDescription.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblQuntityDescription.Location = new System.Drawing.Point(3, 2);
            this.lblQuntityDescription.Name = "lblQuntityDescription";
            this.lblQuntityDescription.Size = new System.Drawing.Size(47, 20);
            this.lblQuntityDescription.Text = "брой:";
            // 
            // lblShelfIndicator
            // 
            this.lblShelfIndicator.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.lblShelfIndicator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblShelfIndicator.Location = new System.Drawing.Point(4, 122);
            this.lblShelfIndicator.Name = "lblShelfIndicator";
            this.lblShelfIndicator.Size = new System.Drawing.Size(79, 22);
            this.lblShelfIndicator.Text = "Рафт";
            this.lblShelfIndicator.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblShelfIndicator.Visible = false;
            // 
            // lblItemIndicator
            // 
            this.lblItemIndicator.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.lblItemIndicator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblItemIndicator.Location = new System.Drawing.Point(88, 122);
            this.lblItemIndicator.Name = "lblItemIndicator";
            this.lblItemIndicator.Size = new System.Drawing.Size(82, 22);
            this.lblItemIndicator.Text = "Артикул";
            this.lblItemIndicator.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSCode
            // 
            this.lblSCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblSCode.Location = new System.Drawing.Point(3, 95);
            this.lblSCode.Name = "lblSCode";
            this.lblSCode.Size = new System.Drawing.Size(296, 23);
            this.lblSCode.Text = "Последен Рафт:";
            this.lblSCode.Visible = false;
            // 
            // btnCancelEnd
            // 
            this.btnCancelEnd.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnCancelEnd.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancelEnd.Location = new System.Drawing.Point(180, 135);
            this.btnCancelEnd.Name = "btnCancelEnd";
            this.btnCancelEnd.Size = new System.Drawing.Size(124, 48);
            this.btnCancelEnd.TabIndex = 1;
            this.btnCancelEnd.Text = "НЕ";
            this.btnCancelEnd.Click += new System.EventHandler(this.btnCancelEnd_Click);
            // 
            // lbCheckedQuantyNum
            // 
            this.lbCheckedQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuantyNum.Location = new System.Drawing.Point(157, 173);
            this.lbCheckedQuantyNum.Name = "lbCheckedQuantyNum";
            this.lbCheckedQuantyNum.Size = new System.Drawing.Size(85, 30);
            this.lbCheckedQuantyNum.Text = "label4";
            this.lbCheckedQuantyNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblConfirmMessage
            // 
            this.lblConfirmMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblConfirmMessage.Location = new System.Drawing.Point(12, 17);
            this.lblConfirmMessage.Name = "lblConfirmMessage";
            this.lblConfirmMessage.Size = new System.Drawing.Size(285, 93);
            this.lblConfirmMessage.Text = "Confirm";
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnConfirm.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.Location = new System.Drawing.Point(9, 135);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(124, 48);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "ДА";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lbDocQuantyNum
            // 
            this.lbDocQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocQuantyNum.Location = new System.Drawing.Point(62, 173);
            this.lbDocQuantyNum.Name = "lbDocQuantyNum";
            this.lbDocQuantyNum.Size = new System.Drawing.Size(83, 30);
            this.lbDocQuantyNum.Text = "label3";
            this.lbDocQuantyNum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbCheckedQuanty
            // 
            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuanty.Location = new System.Drawing.Point(152, 151);
            this.lbCheckedQuanty.Name = "lbCheckedQuanty";
            this.lbCheckedQuanty.Size = new System.Drawing.Size(100, 23);
            this.lbCheckedQuanty.Text = "Маркирани";
            // 
            // lbDocQuanty
            // 
            this.lbDocQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocQuanty.Location = new System.Drawing.Point(63, 151);
            this.lbDocQuanty.Name = "lbDocQuanty";
            this.lbDocQuanty.Size = new System.Drawing.Size(82, 23);
            this.lbDocQuanty.Text = "Документ";
            // 
            // pnEndConfirm
            // 
            this.pnEndConfirm.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.pnEndConfirm.Controls.Add(this.lblConfirmMessage);
            this.pnEndConfirm.Controls.Add(this.btnCancelEnd);
            this.pnEndConfirm.Controls.Add(this.btnConfirm);
            this.pnEndConfirm.Location = new System.Drawing.Point(1, 45);
            this.pnEndConfirm.Name = "pnEndConfirm";
            this.pnEndConfirm.Size = new System.Drawing.Size(313, 225);
            this.pnEndConfirm.Visible = false;
            // 
            // panelCart
            // 
            this.panelCart.BackColor = System.Drawing.Color.White;
            this.panelCart.Controls.Add(this.btnSaveCartCode);
            this.panelCart.Controls.Add(this.tbCartCode);
            this.panelCart.Controls.Add(this.lblCartDescription);
            this.panelCart.Location = new System.Drawing.Point(0, 24);
            this.panelCart.Name = "panelCart";
            this.panelCart.Size = new System.Drawing.Size(314, 246);
            this.panelCart.Visible = false;
            // 
            // btnSaveCartCode
            // 
            this.btnSaveCartCode.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnSaveCartCode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnSaveCartCode.Location = new System.Drawing.Point(25, 138);
            this.btnSaveCartCode.Name = "btnSaveCartCode";
            this.btnSaveCartCode.Size = new System.Drawing.Size(255, 32);
            this.btnSaveCartCode.TabIndex = 2;
            this.btnSaveCartCode.Text = "Продължи";
            this.btnSaveCartCode.Click += new System.EventHandler(this.btnSaveCartCode_Click);
            // 
            // tbCartCode
            // 
            this.tbCartCode.Location = new System.Drawing.Point(25, 90);
            this.tbCartCode.Name = "tbCartCode";
            this.tbCartCode.Size = new System.Drawing.Size(255, 23);
            this.tbCartCode.TabIndex = 1;
            this.tbCartCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCartCode_KeyDown);
            this.tbCartCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCartCode_KeyPress);
            // 
            // lblCartDescription
            // 
            this.lblCartDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblCartDescription.Location = new System.Drawing.Point(25, 21);
            this.lblCartDescription.Name = "lblCartDescription";
            this.lblCartDescription.Size = new System.Drawing.Size(241, 73);
            this.lblCartDescription.Text = "Сканирайте баркод на количка в която ще събирате";
            // 
            // btnStat
            // 
            this.btnStat.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnStat.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnStat.Location = new System.Drawing.Point(1, 229);
            this.btnStat.Name = "btnStat";
            this.btnStat.Size = new System.Drawing.Size(103, 35);
            this.btnStat.TabIndex = 38;
            this.btnStat.Text = "Статистика";
            this.btnStat.Click += new System.EventHandler(this.btnStat_Click);
            // 
            // linePanel
            // 
            this.linePanel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.linePanel.Controls.Add(this.tbBCode);
            this.linePanel.Controls.Add(this.lblDescription2);
            this.linePanel.Controls.Add(this.panelQuanty);
            this.linePanel.Controls.Add(this.lblShelfIndicator);
            this.linePanel.Controls.Add(this.lblItemIndicator);
            this.linePanel.Controls.Add(this.lblSCode);
            this.linePanel.Controls.Add(this.lbCheckedQuantyNum);
            this.linePanel.Controls.Add(this.lbDocQuantyNum);
            this.linePanel.Controls.Add(this.lbCheckedQuanty);
            this.linePanel.Controls.Add(this.lbDocQuanty);
            this.linePanel.Controls.Add(this.btnPrevios);
            this.linePanel.Controls.Add(this.btnNext);
            this.linePanel.Controls.Add(this.lbItemDescription);
            this.linePanel.Controls.Add(this.lbItemId);
            this.linePanel.Location = new System.Drawing.Point(1, 23);
            this.linePanel.Name = "linePanel";
            this.linePanel.Size = new System.Drawing.Size(312, 203);
            // 
            // btnPrevios
            // 
            this.btnPrevios.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnPrevios.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnPrevios.Location = new System.Drawing.Point(4, 151);
            this.btnPrevios.Name = "btnPrevios";
            this.btnPrevios.Size = new System.Drawing.Size(50, 42);
            this.btnPrevios.TabIndex = 5;
            this.btnPrevios.Text = "<";
            this.btnPrevios.Click += new System.EventHandler(this.btnPrevios_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnNext.Location = new System.Drawing.Point(257, 151);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(52, 42);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = ">";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lbItemDescription
            // 
            this.lbItemDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbItemDescription.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItemDescription.Location = new System.Drawing.Point(3, 35);
            this.lbItemDescription.Name = "lbItemDescription";
            this.lbItemDescription.Size = new System.Drawing.Size(294, 32);
            this.lbItemDescription.Text = "ItemDescription";
            // 
            // lbItemId
            // 
            this.lbItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbItemId.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItemId.Location = new System.Drawing.Point(3, 3);
            this.lbItemId.Name = "lbItemId";
            this.lbItemId.Size = new System.Drawing.Size(294, 34);
            this.lbItemId.Text = "ItemId";
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnEnd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnEnd.Location = new System.Drawing.Point(211, 229);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(103, 35);
            this.btnEnd.TabIndex = 39;
            this.btnEnd.Text = "Меню";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnNewCart
            // 
            this.btnNewCart.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnNewCart.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnNewCart.Location = new System.Drawing.Point(110, 229);
            this.btnNewCart.Name = "btnNewCart";
            this.btnNewCart.Size = new System.Drawing.Size(95, 35);
            this.btnNewCart.TabIndex = 42;
            this.btnNewCart.Text = "+Количка";
            this.btnNewCart.Visible = false;
            this.btnNewCart.Click += new System.EventHandler(this.btnNewCart_Click);
            // 
            // fSaleCollectingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelCart);
            this.Controls.Add(this.lblDocNo);
            this.Controls.Add(this.pnEndConfirm);
            this.Controls.Add(this.btnStat);
            this.Controls.Add(this.linePanel);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnNewCart);
            this.Name = "fSaleCollectingForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.panelQuanty.ResumeLayout(false);
            this.pnEndConfirm.ResumeLayout(false);
            this.panelCart.ResumeLayout(false);
            this.linePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label lblDocNo;
        public System.Windows.Forms.TextBox tbBCode;
        public System.Windows.Forms.Label lblDescription2;
        public System.Windows.Forms.Panel panelQuanty;
        public System.Windows.Forms.TextBox tbQuanty;
        public System.Windows.Forms.Label lblQuntityDescription;
        public System.Windows.Forms.Label lblShelfIndicator;
        public System.Windows.Forms.Label lblItemIndicator;
        public System.Windows.Forms.Label lblSCode;
        public System.Windows.Forms.Button btnCancelEnd;
        public System.Windows.Forms.Label lbCheckedQuantyNum;
        public System.Windows.Forms.Label lblConfirmMessage;
        public System.Windows.Forms.Button btnConfirm;
        public System.Windows.Forms.Label lbDocQuantyNum;
        public System.Windows.Forms.Label lbCheckedQuanty;
        public System.Windows.Forms.Label lbDocQuanty;
        public System.Windows.Forms.Panel pnEndConfirm;
        public System.Windows.Forms.Button btnStat;
        public System.Windows.Forms.Panel linePanel;
        public System.Windows.Forms.Button btnPrevios;
        public System.Windows.Forms.Button btnNext;
        public System.Windows.Forms.Label lbItemDescription;
        public System.Windows.Forms.Label lbItemId;
        public System.Windows.Forms.Button btnEnd;
        public System.Windows.Forms.Panel panelCart;
        public System.Windows.Forms.Label lblCartDescription;
        public System.Windows.Forms.Button btnSaveCartCode;
        public System.Windows.Forms.TextBox tbCartCode;
        public System.Windows.Forms.Button btnNewCart;
    }
}
