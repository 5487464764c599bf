using System.Drawing;
using System.Windows.Forms;

namespace TorlaNix.Forms
{
    /// <summary>
    /// Modal prompt for one value; the constructor shows it and hands back the typed text, or
    /// null when the user cancels.
    /// </summary>
    public class fQueryDlg : Form
    {
        private Label lblPrompt;
        private TextBox edValue;
        private Button btnOk;
        private Button btnCancel;

        public fQueryDlg(string caption, string prompt, string defaultValue, out string result)
        {
            lblPrompt = new Label();
            edValue = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            lblPrompt.Location = new Point(8, 8);
            lblPrompt.Size = new Size(284, 40);
            lblPrompt.Name = "lblPrompt";
            lblPrompt.Text = prompt;
            edValue.Location = new Point(8, 52);
            edValue.Size = new Size(284, 22);
            edValue.Name = "edValue";
            edValue.Text = defaultValue;
            btnOk.Location = new Point(60, 84);
            btnOk.Size = new Size(80, 28);
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.Location = new Point(160, 84);
            btnCancel.Size = new Size(80, 28);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Отказ";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblPrompt, edValue, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = caption;
            ClientSize = new Size(300, 120);
            ActiveControl = edValue;

            result = ShowDialog() == DialogResult.OK ? edValue.Text : null;
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
}
