namespace ValriTro
{
    partial class fMainForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.ProgressBar pbOveralFiles;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.ProgressBar pbCurrnetFile;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pbOveralFiles = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.pbCurrnetFile = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // pbOveralFiles
            // 
            this.pbOveralFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pbOveralFiles.Location = new System.Drawing.Point(3, 166);
            this.pbOveralFiles.Name = "pbOveralFiles";
            this.pbOveralFiles.Size = new System.Drawing.Size(264, 14);
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgress.Location = new System.Drawing.Point(0, 103);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(267, 44);
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTop
            // 
            this.lblTop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTop.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblTop.ForeColor = System.Drawing.Color.Green;
            this.lblTop.Location = new System.Drawing.Point(0, 12);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(269, 49);
            this.lblTop.Text = "Моля, почакайте докато всички процеси завършат!";
            this.lblTop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbCurrnetFile
            // 
            this.pbCurrnetFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCurrnetFile.Location = new System.Drawing.Point(3, 150);
            this.pbCurrnetFile.Name = "pbCurrnetFile";
            this.pbCurrnetFile.Size = new System.Drawing.Size(264, 14);
            // 
            // fMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(270, 181);
            this.Controls.Add(this.pbCurrnetFile);
            this.Controls.Add(this.lblTop);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pbOveralFiles);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fMainForm";
            this.Text = "Сваляне на нова версия";
            this.Activated += new System.EventHandler(this.fMainForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fMainForm_Closing);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
