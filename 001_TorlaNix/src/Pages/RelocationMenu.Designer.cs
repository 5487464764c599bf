using System;
namespace TorlaNix.Pages
{
    partial class RelocationMenu : TorlaNix.Pages.fBase
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLocation = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnReloc = new System.Windows.Forms.Button();
            this.tbPoint = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnLocation
            // 
            this.btnLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnLocation.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnLocation.Location = new System.Drawing.Point(27, 116);
            this.btnLocation.Name = "btnLocation";
            this.btnLocation.Size = new System.Drawing.Size(261, 48);
            this.btnLocation.TabIndex = 7;
            this.btnLocation.Text = "(2) Локация";
            this.btnLocation.Click += new System.EventHandler(this.btnLocation_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnBack.Location = new System.Drawing.Point(59, 187);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(187, 37);
            this.btnBack.TabIndex = 6;
            this.btnBack.Text = "(3) Назад";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnReloc
            // 
            this.btnReloc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnReloc.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnReloc.Location = new System.Drawing.Point(27, 45);
            this.btnReloc.Name = "btnReloc";
            this.btnReloc.Size = new System.Drawing.Size(261, 48);
            this.btnReloc.TabIndex = 4;
            this.btnReloc.Text = "(1) Релокация";
            this.btnReloc.Click += new System.EventHandler(this.btnReloc_Click);
            // 
            // tbPoint
            // 
            this.tbPoint.Location = new System.Drawing.Point(3, 20);
            this.tbPoint.Name = "tbPoint";
            this.tbPoint.Size = new System.Drawing.Size(15, 23);
            this.tbPoint.TabIndex = 1;
            this.tbPoint.Visible = false;
            this.tbPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPoint_KeyPress);
            // 
            // RelocationMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tbPoint);
            this.Controls.Add(this.btnLocation);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnReloc);
            this.Name = "RelocationMenu";
            this.Size = new System.Drawing.Size(315, 270);
            this.Resize += new System.EventHandler(this.RelocationMenu_Resize);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RelocationMenu_KeyPress);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Button btnLocation;

        public System.Windows.Forms.Button btnBack;

        public System.Windows.Forms.Button btnReloc;

        public System.Windows.Forms.TextBox tbPoint;
    }
}
