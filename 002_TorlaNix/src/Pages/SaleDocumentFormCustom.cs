/*
 * Document page that steps through the document's item ids, shows one line at a time and adds an
 * F10 photo lookup. btnNextClick and btnPreviosClick move DocIndex within _itemIds, load that id's
 * lines through LinesLoad and pass the first line to ShowItem. ShowItem makes that line the
 * current _item, fills the labels, picks the shelf-scan or quantity-entry path and resets the
 * check flags; a null line hides the line panel and offers ending the document. The F10 handler
 * reads _item, so it looks up whichever line ShowItem showed last.
 */
using System;
using System.Windows.Forms;
using TorlaNix.Models;
using System.Media;
using BasePackage.Models;
using System.Linq;
using TorlaNix.Forms;
using TorlaNix.Controlls;
using System.Xml;

using System.Drawing;
namespace TorlaNix.Pages
{
    public partial class SaleDocumentFormCustom : SaleDocumentForm
    {
        private System.ComponentModel.IContainer components = null;	// necessary for dispose

        public SaleDocumentFormCustom()
        {
            InitializeComponent();
            if(_item != null)
            {
            }
        }

        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode.ToString() == "F10")
            {
                long TecDocNo = 0;
                
                
                    try
                    {
                        // A null _item, or a number that is missing, non-numeric or too large for
                        // long, all end in the catch with 0, which is reported as an invalid
                        // number.
                        TecDocNo = long.Parse(_item.ProducerTecDocNo);
                    }
                    catch(Exception ex)
                    {
                        TecDocNo = 0;
                    }
                
                  

                if (TecDocNo!=0)
                {
                    
                        string url = String.Format("{0}api/Custom/GetItemPhoto?articleNo={1}&brandNo={2}", TorlaNix.Controlls.WebAPI.UrlHost, _item.ItemId,TecDocNo);

                        string response = WebAPI.Call(url);
                        if (response != null && response != "")
                        {

                            XmlDocument xmldoc = new XmlDocument();
                            xmldoc.XmlResolver = null;


                            xmldoc.LoadXml(response);
                            XmlNodeList nodes = xmldoc.DocumentElement.ChildNodes;
                            string murl = null;
                            // Keeps the text of the root's last child as the image URL; a root
                            // with no children leaves it null.
                            foreach (XmlNode item in nodes)
                            {
                                murl = item.InnerText;
                            }

                            if(murl == null)
                            {
                                System.Windows.Forms.MessageBox.Show("Липсва картинка в Текдок!");
                                return;
                            }
                        Forms.uArticleImage ui = new Forms.uArticleImage(murl);
                            
                            ui.ShowDialog();
                            ui.Dispose();
                            this.BringToFront();
                        // After the modal viewer closes, focus returns to the quantity box with
                        // its text selected, so the next keystroke replaces it.
                        tbQuanty.SelectAll();
                        tbQuanty.Focus();
                        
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

        public override void btnNextClick()
        {
            // Moves only while a next id exists: with 3 ids, DocIndex 1 advances to 2, but at 2
            // the test 3 > 3 fails and only focus is restored.
            if (_itemIds.Count > DocIndex + 1)
            {
                DocIndex++;
                var res = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                // Focus goes to the barcode box first; ShowItem may move it on to the quantity box
                // for items without shelves, and it receives null when the loaded id has no lines.
                tbBCode.Focus();
                ShowItem(res.DocLines.FirstOrDefault());
                // Clears the barcode state carried over from the previous item.
                _scannedOrTyped = 1;
                _scanedBarcode = string.Empty;
            }
            else
            {
                if (tbQuanty.Visible)
                {
                    tbQuanty.Focus();
                    tbQuanty.SelectAll();
                }
                else tbBCode.Focus();
            }
        }

        public override void btnPreviosClick()
        {
            // Stops at index 0; apart from the direction, this mirrors btnNextClick.
            if (0 < DocIndex)
            {
                DocIndex--;
                var res = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                tbBCode.Focus();
                ShowItem(res.DocLines.FirstOrDefault());
                _scannedOrTyped = 1;
                _scanedBarcode = string.Empty;
            }
            else
            {
                if (tbQuanty.Visible)
                {
                    tbQuanty.Focus();
                    tbQuanty.SelectAll();
                }
                else tbBCode.Focus();
            }
        }

        public override void ShowItem(DocumentLineItem item)
        {
            if (item != null)
            {
                // Becomes the current line that the F10 lookup reads.
                _item = item;

                lbItemId.Text = item.ItemId;
                lbItemDescription.Text = item.Description;
                // The "0" format prints a whole number, so 12.6 shows as "13 бр.".
                lbDocQuantyNum.Text = string.Format("{0:0} бр.", item.DocumentQuantity);
                lbCheckedQuantyNum.Text = string.Format("{0:0} бр.", item.Quantity);
                tbQuanty.Text = "0";

                if (!string.IsNullOrEmpty(item.Description2))
                {
                    lblDescription2.Text = item.Description2;
                    lblDescription2.Visible = true;

                }
                else
                {
                    // The label is reset for every item, so the free-quantity text appended below
                    // never piles up across items.
                    lblDescription2.Visible = true;
                    lblDescription2.Text = "";

                }
                // Shelf items wait for a scan in the emptied barcode box with the quantity panel
                // hidden; other items go straight to quantity entry.
                if (item.UseShelfs)
                {
                    LoadExistingLocation(item.ItemId);
                    SystemSounds.Asterisk.Play();
                    lblShelfIndicator.Visible = true;
                    panelQuanty.Visible = false;
                    tbBCode.Text = string.Empty;
                    tbBCode.Focus();
                }
                else
                {
                    panelQuanty.Visible = true;
                    tbQuanty.Focus();
                    tbQuanty.SelectAll();
                }
                // Both indicators and all three flags start unset for each new item.
                lblItemIndicator.BackColor = Color.Salmon;
                lblShelfIndicator.BackColor = Color.Salmon;
                ShelfChecked = false;
                ItemChecked = false;
                IsShefl = false;
                // Processes pending window messages so the new texts are painted before the
                // warning box below can block.
                Application.DoEvents();


                // The label was just set from Description2, so it matches the placeholder only if
                // that field holds the same text; otherwise the note is appended, e.g. an empty
                // Description2 with FreeQty 7 gives "  Свободно кол.:7".
                if (lblDescription2.Text == "Description2")
                {
                    lblDescription2.Text = "Свободно количество:" + _item.FreeQty;
                }
                else
                    lblDescription2.Text += "  Свободно кол.:" + _item.FreeQty;
                lblDescription2.Visible = true;
                
                // Warns that one package may hold more than one unit whenever OrderMultiple is
                // above 1.
                if (_item.OrderMultiple > 1)
                {
                    System.Windows.Forms.MessageBox.Show("В опаковката може да има повече от една бройка!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }


            }
            else
            {
                // No line means the end of the document: the line panel is hidden and the
                // end-document button is shown.
                linePanel.Visible = false;
                btnEndDocument.Visible = true;
            }
        }
    }

}
