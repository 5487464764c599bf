using System;
using System.Drawing;
using System.Windows.Forms;
using TorlaNix.Controlls;

namespace TorlaNix.Forms
{
    /// <summary>
    /// Asks for an item code and the new barcode to link to it.
    /// </summary>
    public class fAddNewBarcode : Form
    {
        public TextBox edItem_id;
        public TextBox edBarcode;
        private Label lblItem;
        private Label lblBarcode;
        private Button btnOk;
        private Button btnCancel;

        public fAddNewBarcode()
        {
            lblItem = new Label();
            edItem_id = new TextBox();
            lblBarcode = new Label();
            edBarcode = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            lblItem.Location = new Point(8, 8);
            lblItem.Size = new Size(284, 18);
            lblItem.Name = "lblItem";
            lblItem.Text = "Артикул";
            edItem_id.Location = new Point(8, 28);
            edItem_id.Size = new Size(284, 22);
            edItem_id.Name = "edItem_id";
            lblBarcode.Location = new Point(8, 56);
            lblBarcode.Size = new Size(284, 18);
            lblBarcode.Name = "lblBarcode";
            lblBarcode.Text = "Баркод";
            edBarcode.Location = new Point(8, 76);
            edBarcode.Size = new Size(284, 22);
            edBarcode.Name = "edBarcode";
            btnOk.Location = new Point(60, 110);
            btnOk.Size = new Size(80, 28);
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.Location = new Point(160, 110);
            btnCancel.Size = new Size(80, 28);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Отказ";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblItem, edItem_id, lblBarcode, edBarcode, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Нов баркод";
            ClientSize = new Size(300, 146);
        }

        public void SetItem_Id(String itemId)
        {
            edItem_id.Text = itemId;
            edItem_id.ReadOnly = true;
            ActiveControl = edBarcode;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
}
