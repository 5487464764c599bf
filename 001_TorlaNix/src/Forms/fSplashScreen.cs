using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TorlaNix.Forms
{
    /// <summary>
    /// Shown at start until LoginForm is ready.
    /// </summary>
    public class fSplashScreen : Form
    {
        private Label lblName;

        public fSplashScreen()
        {
            lblName = new Label();
            lblName.Dock = DockStyle.Fill;
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            lblName.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            lblName.Text = "TorlaNix v" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Controls.Add(lblName);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(315, 290);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
}
