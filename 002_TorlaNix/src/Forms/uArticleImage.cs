/*
 * Shows one picture downloaded from a URL in a small, scrollable, always-on-top window. The
 * constructor builds the controls, loads the image synchronously, caps the window to the primary
 * screen and centres it. Escape cancels the dialog. The downloaded bitmap belongs to the form and
 * is released in Dispose.
 */
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace TorlaNix.Forms
{
    public class uArticleImage : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private PictureBox pictureBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // pictureBox1 is created in InitializeComponent, which the constructor runs; the
            // bitmap that LoadImage made is disposed here along with the form.
            if (disposing && pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
           
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(278, 195);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
           
            // 
            // uArticleImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(278, 195);
            this.Controls.Add(this.pictureBox1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "uArticleImage";
            this.Text = "Артикул";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.ResumeLayout(false);
        }

        public uArticleImage(string url)
        {
            components = null;

            InitializeComponent();

            LoadImage(url);
            if(this.Width > Screen.PrimaryScreen.Bounds.Width)
            {
                this.Width = Screen.PrimaryScreen.Bounds.Width;
            }
            if(this.Height > Screen.PrimaryScreen.Bounds.Height)
            {
                this.Height = Screen.PrimaryScreen.Bounds.Height;
            }
            // Centres on the primary screen: a 1024×768 screen and a 300×220 window give Top 274
            // and Left 362.
            this.Top = Screen.PrimaryScreen.Bounds.Height/2 - this.Height/2;
            this.Left = Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
            this.TopMost = true;
        }

        protected void LoadImage(string url)
        {
            // GetResponse blocks until the server answers, and a WebException or a body that
            // Bitmap cannot decode propagates out of the constructor to whoever opened the viewer.
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

            httpWebRequest.Method = "GET";

            using (var httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                this.pictureBox1.Image = new Bitmap(httpWebResponse.GetResponseStream());
                pictureBox1.Visible = true;
            }
        }

        public virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the picture box does, and setting
            // DialogResult closes a form shown with ShowDialog.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
