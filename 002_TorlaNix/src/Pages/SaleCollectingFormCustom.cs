/*
 * Collection page that adds two things to its base form: a free-quantity note on the description
 * label, and an F10 lookup that fetches the current item's photo. The lookup parses
 * ProducerTecDocNo, asks the web API for an XML answer keyed by item id and that number, takes an
 * image URL from the answer and opens the uArticleImage viewer modally. Each step that fails ends
 * in a message box instead.
 */
using System;
using System.Windows.Forms;
using TorlaNix.Models;
using System.Media;
using BasePackage.Models;
using TorlaNix.Forms;
using System.Xml;
using System.Drawing.Printing;
using System.Drawing.Text;
using BasePackage;
using TorlaNix.Controlls;

namespace TorlaNix.Pages
{
    public class SaleCollectingFormCustom : fSaleCollectingForm
    {
        private System.ComponentModel.IContainer components = null;	// necessary for dispose
        public SaleCollectingFormCustom()
        {
            InitializeComponent();
            // Runs only once, in the constructor, with whatever _item holds at that moment; a
            // document with no line left to collect has none, as SaleDocumentFormCustom allows.
            if (_item == null)
                return;
            // Replaces the designer placeholder text, or else appends; for example, an existing
            // "Box A" with FreeQty 5 becomes "Box A  Свободно кол.:5".
            if (lblDescription2.Text == "Description2")
            {
                lblDescription2.Text = "Свободно количество:" + _item.FreeQty;
            }
            else
                lblDescription2.Text += "  Свободно кол.:" + _item.FreeQty;
            lblDescription2.Visible = true;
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
            base.OnKeyDown(e);
            if (e.KeyCode.ToString() == "F10")
            {
                long TecDocNo = 0;


                try
                {
                    // A null or non-numeric ProducerTecDocNo, a value outside the long range, or a
                    // null _item all land in the catch and leave 0, which the check below reports
                    // as an invalid number.
                    TecDocNo = long.Parse(_item.ProducerTecDocNo);
                }
                catch (Exception ex)
                {
                    TecDocNo = 0;
                }



                if (TecDocNo != 0)
                {
                    // UrlHost is joined straight to the path, so it has to end with a slash; item
                    // "X1" with number 101 gives
                    // {host}api/Custom/GetItemPhoto?articleNo=X1&brandNo=101.
                    string url = String.Format("{0}api/Custom/GetItemPhoto?articleNo={1}&brandNo={2}", TorlaNix.Controlls.WebAPI.UrlHost, _item.ItemId, TecDocNo);

                    string response = WebAPI.Call(url);
                    if (response != null && response != "")
                    {

                        XmlDocument xmldoc = new XmlDocument();
                        // With no resolver, the parser fetches no external DTDs or entities named
                        // in the response.
                        xmldoc.XmlResolver = null;


                        xmldoc.LoadXml(response);
                        XmlNodeList nodes = xmldoc.DocumentElement.ChildNodes;
                        string murl = null;
                        // Each child overwrites murl, so the last child's text is used, and a root
                        // with no children leaves it null.
                        foreach (XmlNode item in nodes)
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
                        // The viewer is modal and top-most; disposing it frees the downloaded
                        // bitmap, and BringToFront puts this page back in front afterwards.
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
