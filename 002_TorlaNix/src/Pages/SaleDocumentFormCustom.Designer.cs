namespace TorlaNix.Pages
{
    partial class SaleDocumentFormCustom
    {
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
        /// Set properties
        /// </summary> 
        private void InitializeComponent()
        {
            this.panelQuanty.SuspendLayout();
            this.linePanel.SuspendLayout();
            this.pnEndConfirm.SuspendLayout();
            this.pnNewBarcode.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConfirmNewCode
            // 
            this.btnConfirmNewCode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            // 
            // tbBCode
            // 
            this.tbBCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbBCode.Font = new System.Drawing.Font("Tahoma", 10F);
            this.tbBCode.Size = new System.Drawing.Size(129, 23);
            // 
            // lblDocNo
            // 
            this.lblDocNo.BackColor = System.Drawing.Color.White;
            this.lblDocNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            // 
            // tbQuanty
            // 
            this.tbQuanty.Font = new System.Drawing.Font("Tahoma", 11F);
            // 
            // lblQuntityDescription
            // 
            this.lblQuntityDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblQuntityDescription.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            // 
            // lblShelfIndicator
            // 
            this.lblShelfIndicator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // lblItemIndicator
            // 
            this.lblItemIndicator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // lblSCode
            // 
            this.lblSCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblSCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // btnStat
            // 
            this.btnStat.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // lbDocQuantyNum
            // 
            this.lbDocQuantyNum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbDocQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // lbCheckedQuanty
            // 
            this.lbCheckedQuanty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // lbCheckedQuantyNum
            // 
            this.lbCheckedQuantyNum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbCheckedQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // lbDocQuanty
            // 
            this.lbDocQuanty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbDocQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // btnPrevios
            // 
            this.btnPrevios.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // lbItemDescription
            // 
            this.lbItemDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbItemDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // lbItemId
            // 
            this.lbItemId.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // btnEnd
            // 
            this.btnEnd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // btnEndDocument
            // 
            this.btnEndDocument.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // lblConfirmMessage
            // 
            this.lblConfirmMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblConfirmMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // btnCancelEnd
            // 
            this.btnCancelEnd.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            // 
            // lblDescription2
            // 
            this.lblDescription2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblDescription2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // btnDismisNewCode
            // 
            this.btnDismisNewCode.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            // 
            // lblNewBarcodeDescription
            // 
            this.lblNewBarcodeDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lblNewBarcodeDescription.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            // 
            // lsbLinesIds
            // 
            this.lsbLinesIds.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // SaleDocumentFormCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "SaleDocumentFormCustom";
            this.panelQuanty.ResumeLayout(false);
            this.linePanel.ResumeLayout(false);
            this.pnEndConfirm.ResumeLayout(false);
            this.pnNewBarcode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
