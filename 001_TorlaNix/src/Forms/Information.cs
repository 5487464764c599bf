using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TorlaNix.Forms
{
    /// <summary>
    /// About box: the program, its version and the server it talks to.
    /// </summary>
    public class Information : Form
    {
        private Label lblInfo;
        private Button btnOk;

        public Information(Control sender)
        {
            lblInfo = new Label();
            btnOk = new Button();
            lblInfo.Location = new Point(8, 8);
            lblInfo.Size = new Size(284, 120);
            lblInfo.Name = "lblInfo";
            lblInfo.Text = "TorlaNix v" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n" + TorlaNix.Controlls.WebAPI.UrlHost;
            btnOk.Location = new Point(110, 136);
            btnOk.Size = new Size(80, 28);
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            Controls.Add(lblInfo);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnOk;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Информация";
            ClientSize = new Size(300, 172);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
}
