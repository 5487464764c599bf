namespace TorlaNix.Pages
{
    partial class fAddQtyForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbItemId = new System.Windows.Forms.Label();
            this.lbItemDescription = new System.Windows.Forms.Label();
            this.lblItemDescription2 = new System.Windows.Forms.Label();
            this.tbHidden = new System.Windows.Forms.TextBox();
            this.lblLastShelf = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCurrentShelf = new System.Windows.Forms.Label();
            this.lbDocQuanty = new System.Windows.Forms.Label();
            this.lbCheckedQuanty = new System.Windows.Forms.Label();
            this.lbDocQuantyNum = new System.Windows.Forms.Label();
            this.lbCheckedQuantyNum = new System.Windows.Forms.Label();
            this.lblQtyDescription = new System.Windows.Forms.Label();
            this.tbEnterQuantity = new System.Windows.Forms.TextBox();
            this.DistributionPanel = new System.Windows.Forms.Panel();
            this.lblDistributionNeededCount = new System.Windows.Forms.Label();
            this.tbDistributionAddQty = new System.Windows.Forms.TextBox();
            this.lblDistributionInputQty = new System.Windows.Forms.Label();
            this.lblDistributionNeededQty = new System.Windows.Forms.Label();
            this.btnDistributionNext = new System.Windows.Forms.Button();
            this.btnDistributionPrevious = new System.Windows.Forms.Button();
            this.lblDistribution = new System.Windows.Forms.Label();
            this.btnDismissCheck = new System.Windows.Forms.Button();
            this.DistributionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbItemId
            // 
            this.lbItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbItemId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(192)))));
            this.lbItemId.Location = new System.Drawing.Point(0, 47);
            this.lbItemId.Name = "lbItemId";
            this.lbItemId.Size = new System.Drawing.Size(258, 40);
            this.lbItemId.Text = "ItemId";
            this.lbItemId.ParentChanged += new System.EventHandler(this.lbItemId_ParentChanged);
            // 
            // lbItemDescription
            // 
            this.lbItemDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbItemDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(192)))));
            this.lbItemDescription.Location = new System.Drawing.Point(0, 87);
            this.lbItemDescription.Name = "lbItemDescription";
            this.lbItemDescription.Size = new System.Drawing.Size(294, 34);
            this.lbItemDescription.Text = "ItemDescription";
            // 
            // lblItemDescription2
            // 
            this.lblItemDescription2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblItemDescription2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(192)))));
            this.lblItemDescription2.Location = new System.Drawing.Point(0, 121);
            this.lblItemDescription2.Name = "lblItemDescription2";
            this.lblItemDescription2.Size = new System.Drawing.Size(292, 32);
            this.lblItemDescription2.Text = "lblDescription2";
            // 
            // tbHidden
            // 
            // Out of sight above the page rather than hidden: a hidden box cannot take the focus
            // for a scan here, as it can on the handheld. Last in tab order, so that the page
            // opens in the quantity box.
            this.tbHidden.Location = new System.Drawing.Point(179, -30);
            this.tbHidden.Name = "tbHidden";
            this.tbHidden.Size = new System.Drawing.Size(68, 23);
            this.tbHidden.TabIndex = 99;
            this.tbHidden.TabStop = false;
            // 
            // lblLastShelf
            // 
            this.lblLastShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblLastShelf.Location = new System.Drawing.Point(-2, 153);
            this.lblLastShelf.Name = "lblLastShelf";
            this.lblLastShelf.Size = new System.Drawing.Size(296, 19);
            this.lblLastShelf.Text = "Последен Рафт:";
            this.lblLastShelf.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(0, 172);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(297, 18);
            this.lblDescription.Text = "Описание:";
            this.lblDescription.Visible = false;
            // 
            // lblCurrentShelf
            // 
            this.lblCurrentShelf.BackColor = System.Drawing.Color.Lime;
            this.lblCurrentShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentShelf.Location = new System.Drawing.Point(0, 190);
            this.lblCurrentShelf.Name = "lblCurrentShelf";
            this.lblCurrentShelf.Size = new System.Drawing.Size(296, 23);
            this.lblCurrentShelf.Text = "Текущ Рафт:";
            this.lblCurrentShelf.Visible = false;
            // 
            // lbDocQuanty
            // 
            this.lbDocQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocQuanty.Location = new System.Drawing.Point(-2, 213);
            this.lbDocQuanty.Name = "lbDocQuanty";
            this.lbDocQuanty.Size = new System.Drawing.Size(97, 23);
            this.lbDocQuanty.Text = "Документ";
            // 
            // lbCheckedQuanty
            // 
            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuanty.Location = new System.Drawing.Point(-2, 236);
            this.lbCheckedQuanty.Name = "lbCheckedQuanty";
            this.lbCheckedQuanty.Size = new System.Drawing.Size(108, 23);
            this.lbCheckedQuanty.Text = "Маркирани";
            // 
            // lbDocQuantyNum
            // 
            this.lbDocQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocQuantyNum.Location = new System.Drawing.Point(114, 213);
            this.lbDocQuantyNum.Name = "lbDocQuantyNum";
            this.lbDocQuantyNum.Size = new System.Drawing.Size(85, 24);
            this.lbDocQuantyNum.Text = "label3";
            this.lbDocQuantyNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCheckedQuantyNum
            // 
            this.lbCheckedQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuantyNum.Location = new System.Drawing.Point(119, 232);
            this.lbCheckedQuantyNum.Name = "lbCheckedQuantyNum";
            this.lbCheckedQuantyNum.Size = new System.Drawing.Size(80, 27);
            this.lbCheckedQuantyNum.Text = "label4";
            this.lbCheckedQuantyNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQtyDescription
            // 
            this.lblQtyDescription.Location = new System.Drawing.Point(205, 215);
            this.lblQtyDescription.Name = "lblQtyDescription";
            this.lblQtyDescription.Size = new System.Drawing.Size(47, 22);
            this.lblQtyDescription.Text = "брой:";
            // 
            // tbEnterQuantity
            // 
            this.tbEnterQuantity.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbEnterQuantity.Location = new System.Drawing.Point(245, 212);
            this.tbEnterQuantity.Name = "tbEnterQuantity";
            this.tbEnterQuantity.Size = new System.Drawing.Size(36, 24);
            this.tbEnterQuantity.TabIndex = 61;
            // 
            // DistributionPanel
            // 
            this.DistributionPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.DistributionPanel.Controls.Add(this.lblDistributionNeededCount);
            this.DistributionPanel.Controls.Add(this.tbDistributionAddQty);
            this.DistributionPanel.Controls.Add(this.lblDistributionInputQty);
            this.DistributionPanel.Controls.Add(this.lblDistributionNeededQty);
            this.DistributionPanel.Controls.Add(this.btnDistributionNext);
            this.DistributionPanel.Controls.Add(this.btnDistributionPrevious);
            this.DistributionPanel.Controls.Add(this.lblDistribution);
            this.DistributionPanel.Location = new System.Drawing.Point(0, 156);
            this.DistributionPanel.Name = "DistributionPanel";
            this.DistributionPanel.Size = new System.Drawing.Size(315, 114);
            this.DistributionPanel.Visible = false;
            this.DistributionPanel.GotFocus += new System.EventHandler(this.DistributionPanel_GotFocus);
            // 
            // lblDistributionNeededCount
            // 
            this.lblDistributionNeededCount.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDistributionNeededCount.Location = new System.Drawing.Point(133, 51);
            this.lblDistributionNeededCount.Name = "lblDistributionNeededCount";
            this.lblDistributionNeededCount.Size = new System.Drawing.Size(93, 25);
            this.lblDistributionNeededCount.Text = "qty";
            // 
            // tbDistributionAddQty
            // 
            this.tbDistributionAddQty.Location = new System.Drawing.Point(133, 76);
            this.tbDistributionAddQty.Name = "tbDistributionAddQty";
            this.tbDistributionAddQty.Size = new System.Drawing.Size(75, 23);
            this.tbDistributionAddQty.TabIndex = 8;
            // 
            // lblDistributionInputQty
            // 
            this.lblDistributionInputQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblDistributionInputQty.Location = new System.Drawing.Point(67, 76);
            this.lblDistributionInputQty.Name = "lblDistributionInputQty";
            this.lblDistributionInputQty.Size = new System.Drawing.Size(60, 27);
            this.lblDistributionInputQty.Text = "Брой:";
            // 
            // lblDistributionNeededQty
            // 
            this.lblDistributionNeededQty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDistributionNeededQty.Location = new System.Drawing.Point(67, 51);
            this.lblDistributionNeededQty.Name = "lblDistributionNeededQty";
            this.lblDistributionNeededQty.Size = new System.Drawing.Size(67, 25);
            this.lblDistributionNeededQty.Text = "Нужни:";
            // 
            // btnDistributionNext
            // 
            this.btnDistributionNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnDistributionNext.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnDistributionNext.Location = new System.Drawing.Point(254, 56);
            this.btnDistributionNext.Name = "btnDistributionNext";
            this.btnDistributionNext.Size = new System.Drawing.Size(58, 45);
            this.btnDistributionNext.TabIndex = 3;
            this.btnDistributionNext.Text = ">";
            this.btnDistributionNext.Click += new System.EventHandler(this.btnDistributionNext_Click);
            // 
            // btnDistributionPrevious
            // 
            this.btnDistributionPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnDistributionPrevious.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnDistributionPrevious.Location = new System.Drawing.Point(3, 56);
            this.btnDistributionPrevious.Name = "btnDistributionPrevious";
            this.btnDistributionPrevious.Size = new System.Drawing.Size(58, 45);
            this.btnDistributionPrevious.TabIndex = 2;
            this.btnDistributionPrevious.Text = "<";
            this.btnDistributionPrevious.Click += new System.EventHandler(this.btnDistributionPrevious_Click);
            // 
            // lblDistribution
            // 
            this.lblDistribution.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lblDistribution.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDistribution.Location = new System.Drawing.Point(15, 0);
            this.lblDistribution.Name = "lblDistribution";
            this.lblDistribution.Size = new System.Drawing.Size(282, 43);
            this.lblDistribution.Text = "label1";
            // 
            // btnDismissCheck
            // 
            this.btnDismissCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnDismissCheck.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnDismissCheck.Location = new System.Drawing.Point(284, 0);
            this.btnDismissCheck.Name = "btnDismissCheck";
            this.btnDismissCheck.Size = new System.Drawing.Size(32, 19);
            this.btnDismissCheck.TabIndex = 75;
            this.btnDismissCheck.Text = "x";
            this.btnDismissCheck.Click += new System.EventHandler(this.btnDismissCheck_Click);
            // 
            // fAddQtyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Controls.Add(this.btnDismissCheck);
            this.Controls.Add(this.DistributionPanel);
            this.Controls.Add(this.tbEnterQuantity);
            this.Controls.Add(this.lblQtyDescription);
            this.Controls.Add(this.lbCheckedQuantyNum);
            this.Controls.Add(this.lbDocQuantyNum);
            this.Controls.Add(this.lbCheckedQuanty);
            this.Controls.Add(this.lbDocQuanty);
            this.Controls.Add(this.lblCurrentShelf);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblLastShelf);
            this.Controls.Add(this.tbHidden);
            this.Controls.Add(this.lblItemDescription2);
            this.Controls.Add(this.lbItemDescription);
            this.Controls.Add(this.lbItemId);
            this.Name = "fAddQtyForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fAddQtyForm_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fAddQtyForm_KeyDown);
            this.DistributionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.Label lbItemId;
        protected System.Windows.Forms.Label lbItemDescription;
        protected System.Windows.Forms.Label lblItemDescription2;
        protected System.Windows.Forms.TextBox tbHidden;
        protected System.Windows.Forms.Label lblLastShelf;
        protected System.Windows.Forms.Label lblDescription;
        protected System.Windows.Forms.Label lblCurrentShelf;
        protected System.Windows.Forms.Label lbDocQuanty;
        protected System.Windows.Forms.Label lbCheckedQuanty;
        protected System.Windows.Forms.Label lbDocQuantyNum;
        protected System.Windows.Forms.Label lbCheckedQuantyNum;
        protected System.Windows.Forms.Label lblQtyDescription;
        protected System.Windows.Forms.TextBox tbEnterQuantity;
        private System.Windows.Forms.Panel DistributionPanel;
        private System.Windows.Forms.Label lblDistribution;
        private System.Windows.Forms.Button btnDistributionPrevious;
        private System.Windows.Forms.Button btnDistributionNext;
        private System.Windows.Forms.Label lblDistributionNeededQty;
        private System.Windows.Forms.Label lblDistributionInputQty;
        private System.Windows.Forms.TextBox tbDistributionAddQty;
        private System.Windows.Forms.Label lblDistributionNeededCount;
        protected System.Windows.Forms.Button btnDismissCheck;
    }
}
