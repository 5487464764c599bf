/*
 * Adds an F10 action to RevisionForm that shows a photo of the current item. The item's
 * ProducerTecDocNo is read as a number and sent with its ItemId to the web API's photo endpoint.
 * The reply's XML gives an image URL, which is opened in a modal uArticleImage dialog. A missing
 * or invalid number, or an empty reply, is reported with a message box instead.
 */
using System.Windows.Forms;
using BasePackage;
using TorlaNix.Models;

namespace TorlaNix.Pages
{
    public class RevisionFormCustom : RevisionForm
    {
        private System.ComponentModel.IContainer components = null;

        public RevisionFormCustom()
        {
            InitializeComponent();
        }
        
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
        #endregion
        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The base key handling runs first, so F10 only adds to what RevisionForm does with
            // the key.
            base.OnKeyDown(e);
            // The key is matched by its enum name, so only the exact F10 key code qualifies and
            // modifier keys are not looked at.
            if (e.KeyCode.ToString() == "F10")
            {
                long TecDocNo = 0;


                try
                {
                    // Any value long.Parse rejects (null, empty, letters, overflow) becomes 0, and
                    // 0 itself is then treated the same as an invalid number.
                    TecDocNo = long.Parse(_item.ProducerTecDocNo);
                }
                catch (System.Exception ex)
                {
                    TecDocNo = 0;
                }



                if (TecDocNo != 0)
                {
                    string url = string.Format("{0}api/Custom/GetItemPhoto?articleNo={1}&brandNo={2}", TorlaNix.Controlls.WebAPI.UrlHost, _item.ItemId, TecDocNo);

                    string response = TorlaNix.Controlls.WebAPI.Call(url);
                    if (response != null && response != "")
                    {

                        System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                        xmldoc.XmlResolver = null;


                        xmldoc.LoadXml(response);
                        System.Xml.XmlNodeList nodes = xmldoc.DocumentElement.ChildNodes;
                        string murl = null;
                        // Only the last child's text survives the loop, so with several URLs the
                        // last one is shown; with no children murl stays null and the
                        // missing-photo message appears.
                        foreach (System.Xml.XmlNode item in nodes)
                        {
                            murl = item.InnerText;
                        }

                        if (murl == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Липсва картинка в Текдок!");
                            return;
                        }
                        Forms.uArticleImage ui = new Forms.uArticleImage(murl);

                        // ShowDialog blocks until the photo window closes; the page is then
                        // disposed of it and brought back to the front.
                        ui.ShowDialog();
                        ui.Dispose();
                        this.BringToFront();

                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Липсва картинка в Текдок!");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Невалиден Текдок номер!");
                }

            }
        }
    }
}
