namespace TorlaNix.Pages
{
    partial class fRelocationForm
    {
        
        /// Required designer variable.
        
        private System.ComponentModel.IContainer components = null;

        
        /// Clean up any resources being used.
        
        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnMenu = new System.Windows.Forms.Button();
            this.edSearchItem = new System.Windows.Forms.TextBox();
            this.lsbResults = new System.Windows.Forms.ListBox();
            this.lbShelTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnFromShelf = new System.Windows.Forms.Button();
            this.btnToShelf = new System.Windows.Forms.Button();
            this.pShelfSelector = new System.Windows.Forms.Panel();
            this.edShelfSelector = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pItemInfo = new System.Windows.Forms.Panel();
            this.dgShelfs = new System.Windows.Forms.ListView();
            this.EmptyColumn = new System.Windows.Forms.ColumnHeader();
            this.No = new System.Windows.Forms.ColumnHeader();
            this.ShelfCode = new System.Windows.Forms.ColumnHeader();
            this.Quantity = new System.Windows.Forms.ColumnHeader();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblItemId = new System.Windows.Forms.Label();
            this.lblFreeQty = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.pShelfSelector.SuspendLayout();
            this.pItemInfo.SuspendLayout();
            this.SuspendLayout();
            
            this.btnMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnMenu.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnMenu.ForeColor = System.Drawing.Color.Black;
            this.btnMenu.Location = new System.Drawing.Point(6, 242);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(303, 25);
            this.btnMenu.TabIndex = 41;
            this.btnMenu.Text = "Меню";
            this.btnMenu.Click += new System.EventHandler(this.GoBack);
            
            this.edSearchItem.Location = new System.Drawing.Point(51, 4);
            this.edSearchItem.Name = "edSearchItem";
            this.edSearchItem.Size = new System.Drawing.Size(234, 23);
            this.edSearchItem.TabIndex = 43;
            
            this.lsbResults.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lsbResults.Location = new System.Drawing.Point(51, 26);
            this.lsbResults.Name = "lsbResults";
            this.lsbResults.Size = new System.Drawing.Size(234, 92);
            this.lsbResults.TabIndex = 42;
            this.lsbResults.Visible = false;
            this.lsbResults.LostFocus += new System.EventHandler(this.lsbResults_LostFocus);
            
            this.lbShelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbShelTitle.Location = new System.Drawing.Point(4, 116);
            this.lbShelTitle.Name = "lbShelTitle";
            this.lbShelTitle.Size = new System.Drawing.Size(98, 22);
            this.lbShelTitle.Text = "От рафт:";
            
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 23);
            this.label1.Text = "Код:";
            
            this.btnFromShelf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnFromShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnFromShelf.Location = new System.Drawing.Point(5, 193);
            this.btnFromShelf.Name = "btnFromShelf";
            this.btnFromShelf.Size = new System.Drawing.Size(156, 40);
            this.btnFromShelf.TabIndex = 48;
            this.btnFromShelf.Text = "От рафт";
            this.btnFromShelf.Click += new System.EventHandler(this.btnShelfSelectorClick);
            
            this.btnToShelf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnToShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnToShelf.Location = new System.Drawing.Point(167, 193);
            this.btnToShelf.Name = "btnToShelf";
            this.btnToShelf.Size = new System.Drawing.Size(145, 40);
            this.btnToShelf.TabIndex = 48;
            this.btnToShelf.Text = "На рафт";
            this.btnToShelf.Click += new System.EventHandler(this.btnShelfSelectorClick);
            
            this.pShelfSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pShelfSelector.Controls.Add(this.edShelfSelector);
            this.pShelfSelector.Controls.Add(this.label4);
            this.pShelfSelector.Location = new System.Drawing.Point(33, 100);
            this.pShelfSelector.Name = "pShelfSelector";
            this.pShelfSelector.Size = new System.Drawing.Size(244, 80);
            this.pShelfSelector.Visible = false;
            
            this.edShelfSelector.Location = new System.Drawing.Point(23, 44);
            this.edShelfSelector.Name = "edShelfSelector";
            this.edShelfSelector.Size = new System.Drawing.Size(204, 23);
            this.edShelfSelector.TabIndex = 1;
            
            this.label4.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(82, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 28);
            this.label4.Text = "Рафт";
            
            this.pItemInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pItemInfo.Controls.Add(this.dgShelfs);
            this.pItemInfo.Controls.Add(this.btnBack);
            this.pItemInfo.Controls.Add(this.lblDescription);
            this.pItemInfo.Controls.Add(this.lblItemId);
            this.pItemInfo.Controls.Add(this.lbShelTitle);
            this.pItemInfo.Controls.Add(this.lblFreeQty);
            this.pItemInfo.Location = new System.Drawing.Point(0, 0);
            this.pItemInfo.Name = "pItemInfo";
            this.pItemInfo.Size = new System.Drawing.Size(315, 270);
            this.pItemInfo.Visible = false;
            
            this.dgShelfs.Columns.Add(this.EmptyColumn);
            this.dgShelfs.Columns.Add(this.No);
            this.dgShelfs.Columns.Add(this.ShelfCode);
            this.dgShelfs.Columns.Add(this.Quantity);
            this.dgShelfs.FullRowSelect = true;
            this.dgShelfs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dgShelfs.Location = new System.Drawing.Point(8, 141);
            this.dgShelfs.Name = "dgShelfs";
            this.dgShelfs.Size = new System.Drawing.Size(301, 85);
            this.dgShelfs.TabIndex = 68;
            this.dgShelfs.View = System.Windows.Forms.View.Details;
            
            this.EmptyColumn.Text = "";
            this.EmptyColumn.Width = 25;
            
            this.No.Text = "№";
            this.No.Width = 28;
            
            this.ShelfCode.Text = "Рафт Код";
            this.ShelfCode.Width = 174;
            
            this.Quantity.Text = "К-во";
            this.Quantity.Width = 49;
            
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnBack.Location = new System.Drawing.Point(86, 229);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(140, 27);
            this.btnBack.TabIndex = 56;
            this.btnBack.Text = "Назад";
            this.btnBack.Click += new System.EventHandler(this.GoBack);
            
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(4, 49);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(303, 35);
            this.lblDescription.Text = "Описание:";
            
            this.lblItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblItemId.Location = new System.Drawing.Point(4, 5);
            this.lblItemId.Name = "lblItemId";
            this.lblItemId.Size = new System.Drawing.Size(274, 44);
            this.lblItemId.Text = "Артикул:";
            
            this.lblFreeQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblFreeQty.Location = new System.Drawing.Point(4, 83);
            this.lblFreeQty.Name = "lblFreeQty";
            this.lblFreeQty.Size = new System.Drawing.Size(222, 20);
            this.lblFreeQty.Text = "Свободно количество:";

            this.dataGridTableStyle2.MappingName = "DocumentLineViewModel";
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pItemInfo);
            this.Controls.Add(this.btnMenu);
            this.Controls.Add(this.edSearchItem);
            this.Controls.Add(this.lsbResults);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnFromShelf);
            this.Controls.Add(this.btnToShelf);
            this.Controls.Add(this.pShelfSelector);
            this.Name = "fRelocationForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.pShelfSelector.ResumeLayout(false);
            this.pItemInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Button btnMenu;
        public System.Windows.Forms.TextBox edSearchItem;
        public System.Windows.Forms.ListBox lsbResults;
        public System.Windows.Forms.Label lbShelTitle;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btnFromShelf;
        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.Label lblItemId;
        public System.Windows.Forms.Label lblFreeQty;
        public System.Windows.Forms.Button btnToShelf;
        public System.Windows.Forms.Panel pShelfSelector;
        public System.Windows.Forms.TextBox edShelfSelector;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Panel pItemInfo;

        private string pblFromShelf;
        private string pblToShelf;
        private string pblSelectedItem;
        public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        public System.Windows.Forms.Button btnBack;
        private string prItem_Id;
        public System.Windows.Forms.ListView dgShelfs;
        public System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
        public System.Windows.Forms.ColumnHeader No;
        public System.Windows.Forms.ColumnHeader ShelfCode;
        public System.Windows.Forms.ColumnHeader Quantity;
        public System.Windows.Forms.ColumnHeader EmptyColumn;
    }
}
