/*
 * Distribution page whose only addition to its base form is an F10 key handler. The handler turns
 * the current item's ProducerTecDocNo into a number, asks the web API for that item's photo, reads
 * an image URL out of the XML reply and shows it in the modal uArticleImage viewer. An invalid
 * number or a missing picture is reported in a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TorlaNix.Controlls;
using System.Xml;

using TorlaNix.Forms;


namespace TorlaNix.Pages
{
    public class SaleDistribFormCustom : SaleDistribForm
    {
        private System.ComponentModel.IContainer components = null;


        public SaleDistribFormCustom() : base()
        {
            this.InitializeComponent();
        }
         public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode.ToString() == "F10")
            {
                long TecDocNo = 0;


                try
                {
                    // Parse failures of any kind, a null _item included, fall to the catch and
                    // leave 0, the value the check below treats as invalid.
                    TecDocNo = long.Parse(_item.ProducerTecDocNo);
                }
                catch (System.Exception ex)
                {
                    TecDocNo = 0;
                }



                if (TecDocNo != 0)
                {
                    // UrlHost is prefixed with no separator, so it must end with a slash.
                    string url = string.Format("{0}api/Custom/GetItemPhoto?articleNo={1}&brandNo={2}", TorlaNix.Controlls.WebAPI.UrlHost, _item.ItemId, TecDocNo);

                    string response = TorlaNix.Controlls.WebAPI.Call(url);
                    // A null or empty reply shows the missing-picture message without any parsing.
                    if (response != null && response != "")
                    {

                        System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                        xmldoc.XmlResolver = null;


                        xmldoc.LoadXml(response);
                        System.Xml.XmlNodeList nodes = xmldoc.DocumentElement.ChildNodes;
                        string murl = null;
                        // Only the last child of the root survives the loop; no children means no
                        // URL and the missing-picture message.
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

                        ui.ShowDialog();
                        // Disposing the closed viewer frees its bitmap, and BringToFront returns
                        // this page to the front after the top-most viewer.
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
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
        #endregion
    }
}
