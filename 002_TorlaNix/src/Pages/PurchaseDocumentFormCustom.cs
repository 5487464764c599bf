/*
 * Runs a purchase-receiving page on top of PurchaseDocumentForm that splits each scanned item
 * across receivers. GetItemDistribution fetches the receivers for an item into _distributionList,
 * and ShowDistributionInCatalog then draws that list as rows of a ListView. Scans arrive through
 * tbHiddenKeyDownEnter: a '#' code picks a receiver and adds the typed quantity through AddQty,
 * and anything else is searched as an item barcode. F10 and F9 send web calls for an item photo
 * and a barcode print. The confirm and cancel buttons end the document, and a successful
 * PostReceipTransfer clears LoadedDocument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Xml;
using TorlaNix.Controlls;
using TorlaNix.Forms;
using TorlaNix.Models;

namespace TorlaNix.Pages
{
    public partial class PurchaseDocumentFormCustom : PurchaseDocumentForm
    {
        #region - Variables -

        /// <summary>
        /// Chooses the branch that the end-document Cancel and Confirm buttons take; the
        /// constructor sets it to false.
        /// </summary>
        private bool haveDifferences;

        /// <summary>
        /// Field initializers run before the constructor, so this keeps the ID of the document that
        /// was loaded when the page was created. It is the ID sent by PostReceipTransfer, while
        /// GetItemDistribution sends HeaderId instead.
        /// </summary>
        private string _documentId = LoadedDocument.Document.DocumentID;

        /// <summary>
        /// The new modifier hides the base member with this name, so base-class code still uses its
        /// own member, and the list shown here is filled only through this class.
        /// </summary>
        public new ListView dgShelfs;

        public new ColumnHeader No;
        public new ColumnHeader Quantity;
        ColumnHeader MarkedQ;

        private Label lblNeededQty;
        private Label lblMarkedQty;
        private Label label1;
        public Button button1;
        private Label lblDistrDesc;
        public Button btnDenyEnd;
        /// <summary>
        /// Set by ShowDistributionInCatalog to the receiver it last displayed.
        /// </summary>
        DistributionPurchResponse currentItem = null;

        private IContainer components = null;
        #endregion

        /// <summary>
        /// InitializeComponent must run first so the added and restyled controls exist before the
        /// form setup, ControlLoad and the focus call use them.
        /// </summary>
        public PurchaseDocumentFormCustom()
        {
            InitializeComponent();
            WMSUtils.DoInitializeForm(this);
            ControlLoad();

            haveDifferences = false;

            tbBCode.Focus();
        }

        #region - Methods -

        /// <summary>
        /// Brings the catalogue of appropriate products
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>
        public override int GetItemDistribution(string itemId, decimal quantity)
        {
            // Pairs with Close in the finally block, so the indicator closes on the early -1
            // return and on exceptions too.
            Loading.Start();
            try
            {
                if (dgShelfs.Items != null)
                {
                    dgShelfs.Items.Clear();
                }

                // Lets the cleared list repaint before the blocking web call.
                Application.DoEvents();
                // Starts empty, so a failed call leaves no receivers from the previous item
                // behind.
                _distributionList = new List<DistributionPurchResponse>();

                var request = string.Format("{0}api/Master/GetItemsPurchaseDistribution?", WebAPI.UrlHost);
                var distributionRequest = new ItemDistributionRequest();
                distributionRequest.BussinesgroupId = LocalData.BussinesGroup_Id;
                distributionRequest.DocumentID = LoadedDocument.Document.HeaderId;
                distributionRequest.ItemId = itemId;
                distributionRequest.Quantity = quantity;

                var response = WebAPI.CallPurchItemDistribution(request, distributionRequest);
                // Returns -1 for a null or empty reply, and 0 once the list holds at least one
                // receiver.
                if (response != null && response.Count > 0)
                    _distributionList = response;
                else
                    return -1;
            }
            finally
            {
                Loading.Close();
            }
            return 0;
        }

        /// <summary>
        /// Shows the shelf circulation table and the number of available goods there
        /// </summary>
        public override void ShowDistributionInCatalog(DistributionPurchResponse item)
        {
            // Gives the last column the remaining width; with the designer widths 150 and 60 and a
            // 315-wide list, that is 315 - 150 - 60 - 5 = 100.
            dgShelfs.Columns[2].Width = dgShelfs.Width - dgShelfs.Columns[0].Width - dgShelfs.Columns[1].Width - 5;

            if (item != null)
            {
                panelDistribution.Visible = true;
                var label = string.Format("{0} {1}/{2}",
                    ResourceManager.GetResource("lblItemDistribution", "SaleDistribForm", "Получател:"),
                    item.ReceiverName, item.ReceiverCode);
                lblListDist.Text = label;

                lblDistNeedQty.Text = string.Format("{0:0}", item.NeededQuantity);
                lblDistrDesc.Text = _item.Description;
                // A receiver with no place quantity gets 1, so the quantity box is never
                // pre-filled with 0; this changes the stored item itself.
                if (item.PlaceQuantity == 0)
                {
                    item.PlaceQuantity = 1;
                }

                lblNeededQty.Text = _item.DocumentQuantity.ToString()+" /";
                currentItem = item;
                lblMarkedQty.Text = _item.Quantity.ToString();
                // Rows are only appended here, and the list is cleared in GetItemDistribution, so
                // that call is expected before each display.
                foreach (var dl in _distributionList)
                {
                    // The document quantity is needed plus collected. With needed 2 and collected
                    // 3, "5" differs from "3"; with needed 0 and collected 3 both read "3", and
                    // the row turns green.
                    var docQty = (dl.NeededQuantity+ dl.CollectedQuantity).ToString();

                    var items = new[]
                    {
                     dl.ReceiverCode, docQty, dl.CollectedQuantity.ToString(),
                    };
                    var row = new ListViewItem(items);

                    if (docQty == dl.CollectedQuantity.ToString())
                    {
                        row.BackColor = Color.Green;
                    }
                    dgShelfs.Items.Add(row);
                }

                lblListDist.Text="Артикул: "+_item.ItemId;
                tbDistQuantity.Text = string.Format("{0:0}", item.PlaceQuantity);
                // Set on display and reset in tbHiddenKeyDownEnter when a receiver code is
                // scanned.
                fictiveLocationCheck = true;

                lblListDist.BackColor = Color.Salmon;

                _currentReceiverCode = item.ReceiverCode;

                tbDistQuantity.SelectAll();
                tbDistQuantity.Focus();
            }
        }

        /// <summary>
        /// KeyDowns for F10, F9 and Escape
        /// </summary>
        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The base handling runs before the F10, F9 and Escape keys are checked here.
            base.OnKeyDown(e);
            if (e.KeyCode.ToString() == "F10")
            {
                ShowPicture();
            }
            if (e.KeyCode.ToString() == "F9")
            {
                PrintBarcode();
            }
            if (e.KeyCode == Keys.Escape)
            {
                tbBCode.Focus();
                tbBCode.Text = "";
                LinePanel.Visible = false;
                // Dropping _item makes ShowPicture and PrintBarcode throw until another item is
                // loaded; PrintBarcode catches this and shows an error.
                _item = null;
            }
        }

        /// <summary>
        /// KeyDown
        /// </summary>
        public override void tbDistQuantity_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts only after _foundTilda has been set elsewhere; other keys are ignored.
            if (e.KeyCode == Keys.Enter && _foundTilda)
            {
                tbDistQuantityKeyDownEnter();
            }
        }

        /// <summary>
        /// KeyDown , k move in catalog
        /// </summary>
        protected override void tbHiddenKeyDownEnter()
        {
            DistributionPurchResponse receiver;
            try
            {
                // A leading '#' marks a receiver code, or a shelf when no receivers are shown,
                // rather than an item barcode. An empty field throws here, and the catch below
                // turns that into the error message.
                if (tbHidden.Text[0] == '#')
                {
                    // The base page checks a shelf.
                    if (!panelDistribution.Visible)
                    {
                        base.tbHiddenKeyDownEnter();
                        return;
                    }
                    tbHidden.Text = tbHidden.Text.Substring(1);
                    receiver = _distributionList.FirstOrDefault(dl => dl.ReceiverCode == tbHidden.Text);

                    // An unknown code leaves DocIndex on the receiver chosen before.
                    if (receiver != null)
                        DocIndex = _distributionList.IndexOf(receiver);
                    // True whenever DocIndex + 1 does not exceed the list size, which resets both
                    // location checks and turns the header salmon again.
                    if (_distributionList.Count >= DocIndex + 1)
                    {
                        LocatonChecked = false;
                        fictiveLocationCheck = false;
                        lblListDist.BackColor = Color.Salmon;
                    }


                    // Adds only when the typed quantity fits what the receiver still needs. With
                    // needed 4, typing 5 plays the warning sound, and text that is not a number
                    // throws into the catch below.
                    if (panelDistribution.Visible && receiver != null
                        && decimal.Parse(tbDistQuantity.Text) <= receiver.NeededQuantity)
                    {
                        // The item's marked quantity grows before AddQty runs, so AddQty sees the
                        // new total.
                        _item.Quantity += decimal.Parse(tbDistQuantity.Text);

                        AddQty();
                    }
                    else
                    {
                        SystemSounds.Exclamation.Play();
                    }
                    tbDistQuantity.SelectAll();
                    tbDistQuantity.Focus();
                    _foundReceiverCode = false;
                    return;
                }

                _currentQuanty = 0;
                // Kept so that PrintBarcode can send the last scanned barcode.
                _scanedBarcode = tbHidden.Text;

                SearchLinesByBarcode(tbHidden.Text, 0);
            }
            catch (Exception excp)
            {
                var details = new List<string>();
                // The log details hold the text of tbQuanty, not the scanned code.
                details.Add(tbQuanty.Text);
                LogManager.WriteLog(excp, "tbHidden/KeyDown/Purchase", details, null);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        public void ShowPicture()
        {
            // A null or non-numeric ProducerTecDocNo ends as 0 and shows the invalid-number
            // message without calling the server.
            var tecDocNo = 0L;
            try
            {
                tecDocNo = Int64.Parse(_item.ProducerTecDocNo);
            }
            catch (Exception e)
            {
                tecDocNo = 0;
            }
            if (tecDocNo != 0)
            {
                var url =
                    $"{WebAPI.UrlHost}api/Custom/GetItemPhoto?articleNo={_item.ItemId}&brandNo={tecDocNo}";
                var response = WebAPI.Call(url);

                if (response != null && response != "")
                {
                    var xmlDoc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities named in
                    // the reply.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(response);

                    var nodeList = xmlDoc.DocumentElement.ChildNodes;
                    string tecDocURL = null;
                    // Each child overwrites the last, so only the last child's text is used, and a
                    // root without children gives the missing-picture message.
                    foreach (XmlNode node in nodeList)
                    {
                        tecDocURL = node.InnerText;
                    }

                    if (tecDocURL == null)
                    {
                        MessageBox.Show("Липсва картинка в Текдок!");
                    }
                    else
                    {
                        // The dialog is modal; after it closes it is disposed, the page comes back
                        // to the front and focus returns to the quantity box.
                        var frm = new uArticleImage(tecDocURL);
                        frm.ShowDialog();
                        frm.Dispose();
                        BringToFront();
                        tbQuanty.SelectAll();
                        tbQuanty.Focus();
                    }
                }
                else
                {
                    MessageBox.Show("Липсва картинка в Текдок!");
                }
            }
            else
            {
                MessageBox.Show("Невалиден Текдок номер!");
            }
        }

        public void PrintBarcode()
        {
            try
            {
                // The barcode is URL-escaped and documentId is sent empty. A null barcode or a
                // null _item throws here and ends in the print-error message.
                var url =
                    $"{WebAPI.UrlHost}api/Custom/SendBarcodeForPrint?itemBarcode={Uri.EscapeDataString(_scanedBarcode)}&bgId={LocalData.BussinesGroup_Id}&itemId={_item.ItemId}&documentId=";
                var response = WebAPI.CallPost(url);

                // A null or empty reply shows no message at all.
                if (response != null && response != "")
                {
                    var xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(response);

                    var nodeList = xmlDoc.DocumentElement.ChildNodes;
                    string success = null;
                    // Same last-child rule as ShowPicture: any child text counts as success, and
                    // no children counts as failure.
                    foreach (XmlNode node in nodeList)
                    {
                        success = node.InnerText;
                    }

                    if (success == null)
                    {
                        MessageBox.Show("Възникна грешка при принтирането!");
                    }
                    else
                    {
                        MessageBox.Show("Артикулът е изпратен за печат!");
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Възникна грешка при принтирането!");
            }


        }

        /// <summary>
        /// The "x" button on the distribution panel; it does the same reset as the Escape key.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            tbBCode.Focus();
            tbBCode.Text = "";
            LinePanel.Visible = false;
            _item = null;
        }

        /// <summary>
        /// Click on Cancel Button for ending the document
        /// </summary>
        public override void btnCancelEnd_Click(object sender, EventArgs e)
        {
            // Without differences, the Cancel button runs the base confirm step, but unlike
            // btnConfirm_Click it does not post the transfer.
            if (haveDifferences)
            {
                btnCancelEndClick();
            }
            else
            {
                btnConfirmClick();
            }
        }

        /// <summary>
        /// Confirm button for ending a document
        /// </summary>
        public override void btnConfirm_Click(object sender, EventArgs e)
        {
            if (haveDifferences)
            {
                btnConfirmClick();
            }
            else
            {
                btnConfirmClick();
                // 1 is the only result counted as success. Clearing LoadedDocument before
                // switching screens leaves no document loaded for the next page.
                if (PostReceipTransfer() == 1)
                {
                    LoadedDocument.Document = new DocumentHeader();
                    Switcher.Switch(4, this);
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgEndingError", "PurchaseDocumentForm", "Грешка! Проверете връзката си с интернет!"));
                }
            }
        }

        /// <summary>
        /// Handler for the yellow button on the end-confirm panel; the designer adds it there
        /// hidden.
        /// </summary>
        private void btnDenyEnd_Click(object sender, EventArgs e)
        {
            btnCancelEndClick();
        }
        #endregion

        #region - WebMethods -

        /// <summary>
        /// Local web requests
        /// </summary>
        protected virtual int PostReceipTransfer()
        {
            // Sends the business group and the ID captured when the page was created, and returns
            // the result of CloseDocument as is.
            var request = string.Format("{0}api/Master/PostReceipTransfer?", WebAPI.UrlHost);
            var receipt = new PostReceipTransfer();
            receipt.BussinessGroup = LocalData.BussinesGroup_Id;
            receipt.DocumentId = _documentId;

            return WebAPI.CloseDocument(request, receipt);
        }
        #endregion

        /// <summary>
        /// The container is disposed only on an explicit dispose; the base class then frees the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the added controls and restyles inherited ones while layout is suspended. Several
        /// base distribution controls are moved to the right edge and hidden, and each
        /// SetChildIndex(…, 0) brings its control to the front, so the last one set ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgShelfs = new System.Windows.Forms.ListView();
            this.No = new System.Windows.Forms.ColumnHeader();
            this.Quantity = new System.Windows.Forms.ColumnHeader();
            this.MarkedQ = new System.Windows.Forms.ColumnHeader();
            this.lblMarkedQty = new System.Windows.Forms.Label();
            this.lblNeededQty = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblDistrDesc = new System.Windows.Forms.Label();
            this.btnDenyEnd = new System.Windows.Forms.Button();
            LinePanel.SuspendLayout();
            pnEndConfirm.SuspendLayout();
            this.panelDistribution.SuspendLayout();
            this.SuspendLayout();
            // 
            // LinePanel
            // 
            this.lblCurrentShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuantyNum.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lbCheckedQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuantyNum.Location = new System.Drawing.Point(227, 140);
            this.lblDescription.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbDocQuantyNum.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lbDocQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocQuantyNum.Location = new System.Drawing.Point(141, 140);
            this.lbCheckedQuanty.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuanty.Location = new System.Drawing.Point(72, 140);
            this.lbCheckedQuanty.Size = new System.Drawing.Size(55, 23);
            this.lbCheckedQuanty.Text = "Марк.";
            this.lbDocQuanty.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lbDocQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocQuanty.Location = new System.Drawing.Point(11, 140);
            this.lbDocQuanty.Size = new System.Drawing.Size(55, 23);
            this.lbDocQuanty.Text = "Док /";
            this.lblSCode.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lblSCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblQtyDescription.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lblQtyDescription.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblQtyDescription.Location = new System.Drawing.Point(85, 172);
            this.lblQtyDescription.Size = new System.Drawing.Size(62, 23);
            this.tbQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbQuanty.Location = new System.Drawing.Point(153, 172);
            this.tbQuanty.Size = new System.Drawing.Size(38, 24);
            this.btnAddQuanty.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.btnAddQuanty.Location = new System.Drawing.Point(212, 172);
            this.lbItemDescription.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lbItemDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbItemDescription.Size = new System.Drawing.Size(275, 42);
            this.lbItemId.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lbItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbBCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbBCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbBCode.Size = new System.Drawing.Size(245, 24);
            this.lsbResults.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.btnStat.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnStat.Location = new System.Drawing.Point(1, 239);
            this.btnEndDocument.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnEndDocument.Location = new System.Drawing.Point(157, 239);
            this.lblSearchDesciprion.BackColor = System.Drawing.Color.White;
            this.lblSearchDesciprion.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblDocNo.BackColor = System.Drawing.Color.White;
            this.lblDocNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.tbHidden.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbHidden.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tbHidden.Size = new System.Drawing.Size(68, 23);
            this.btnCloseDocument.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCloseDocument.Location = new System.Drawing.Point(1, 202);
            this.btnCloseDocument.Size = new System.Drawing.Size(314, 30);
            // 
            // pnEndConfirm
            // 
            this.pnEndConfirm.Controls.Add(this.btnDenyEnd);
            this.pnEndConfirm.Location = new System.Drawing.Point(0, -1);
            this.pnEndConfirm.Size = new System.Drawing.Size(315, 271);
            this.pnEndConfirm.Controls.SetChildIndex(this.btnCancelEnd, 0);
            this.pnEndConfirm.Controls.SetChildIndex(this.btnConfirm, 0);
            this.pnEndConfirm.Controls.SetChildIndex(this.btnDenyEnd, 0);
            this.pnEndConfirm.Controls.SetChildIndex(this.lblConfirmMessage, 0);
            this.lblConfirmMessage.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.lblConfirmMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblConfirmMessage.Location = new System.Drawing.Point(3, 13);
            this.lblConfirmMessage.Size = new System.Drawing.Size(312, 81);
            this.btnCancelEnd.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancelEnd.Location = new System.Drawing.Point(182, 97);
            this.btnConfirm.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.Location = new System.Drawing.Point(4, 97);
            this.btnDismissCheck.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblDescription2.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lblDescription2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDescription2.Location = new System.Drawing.Point(273, 38);
            this.lblDescription2.Size = new System.Drawing.Size(41, 19);
            // 
            // panelDistribution
            // 
            this.panelDistribution.Controls.Add(this.lblDistrDesc);
            this.panelDistribution.Controls.Add(this.button1);
            this.panelDistribution.Controls.Add(this.label1);
            this.panelDistribution.Controls.Add(this.lblNeededQty);
            this.panelDistribution.Controls.Add(this.lblMarkedQty);
            this.panelDistribution.Controls.Add(this.dgShelfs);
            this.panelDistribution.Location = new System.Drawing.Point(-1, 0);
            this.panelDistribution.Size = new System.Drawing.Size(315, 254);
            this.panelDistribution.Controls.SetChildIndex(this.lblListDist, 0);
            this.panelDistribution.Controls.SetChildIndex(this.btnNextDistr, 0);
            this.panelDistribution.Controls.SetChildIndex(this.btnPreviousDistr, 0);
            this.panelDistribution.Controls.SetChildIndex(this.lblDistInpQty, 0);
            this.panelDistribution.Controls.SetChildIndex(this.tbDistQuantity, 0);
            this.panelDistribution.Controls.SetChildIndex(this.lblNeedQtyDesc, 0);
            this.panelDistribution.Controls.SetChildIndex(this.lblDistNeedQty, 0);
            this.panelDistribution.Controls.SetChildIndex(this.btnAddDistQty, 0);
            this.panelDistribution.Controls.SetChildIndex(this.dgShelfs, 0);
            this.panelDistribution.Controls.SetChildIndex(this.lblMarkedQty, 0);
            this.panelDistribution.Controls.SetChildIndex(this.lblNeededQty, 0);
            this.panelDistribution.Controls.SetChildIndex(this.label1, 0);
            this.panelDistribution.Controls.SetChildIndex(this.button1, 0);
            this.panelDistribution.Controls.SetChildIndex(this.lblDistrDesc, 0);
            this.btnAddDistQty.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnAddDistQty.Location = new System.Drawing.Point(316, 232);
            this.btnAddDistQty.Visible = false;
            this.lblDistNeedQty.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.lblDistNeedQty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDistNeedQty.Location = new System.Drawing.Point(326, 241);
            this.lblDistNeedQty.Size = new System.Drawing.Size(38, 20);
            this.lblDistNeedQty.Visible = false;
            this.lblNeedQtyDesc.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.lblNeedQtyDesc.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblNeedQtyDesc.Location = new System.Drawing.Point(327, 236);
            this.lblNeedQtyDesc.Size = new System.Drawing.Size(22, 25);
            this.lblNeedQtyDesc.Visible = false;
            this.tbDistQuantity.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tbDistQuantity.Location = new System.Drawing.Point(153, 219);
            this.tbDistQuantity.Size = new System.Drawing.Size(74, 23);
            this.lblDistInpQty.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.lblDistInpQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblDistInpQty.Location = new System.Drawing.Point(49, 219);
            this.lblDistInpQty.Size = new System.Drawing.Size(60, 23);
            this.btnPreviousDistr.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnPreviousDistr.Location = new System.Drawing.Point(316, 247);
            this.btnPreviousDistr.Size = new System.Drawing.Size(55, 33);
            this.btnPreviousDistr.Visible = false;
            this.btnNextDistr.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnNextDistr.Location = new System.Drawing.Point(300, 247);
            this.btnNextDistr.Size = new System.Drawing.Size(52, 30);
            this.btnNextDistr.Visible = false;
            this.lblListDist.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblListDist.Location = new System.Drawing.Point(1, -1);
            this.lblListDist.Size = new System.Drawing.Size(277, 33);
            // 
            // dgShelfs
            // 
            this.dgShelfs.Columns.Add(this.No);
            this.dgShelfs.Columns.Add(this.Quantity);
            this.dgShelfs.Columns.Add(this.MarkedQ);
            this.dgShelfs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dgShelfs.Location = new System.Drawing.Point(0, 91);
            this.dgShelfs.Name = "dgShelfs";
            this.dgShelfs.Size = new System.Drawing.Size(315, 122);
            this.dgShelfs.TabIndex = 69;
            this.dgShelfs.View = System.Windows.Forms.View.Details;
            // 
            // No
            // 
            this.No.Text = "Обект";
            this.No.Width = 150;
            // 
            // Quantity
            // 
            this.Quantity.Text = "К-во";
            this.Quantity.Width = 60;
            // 
            // MarkedQ
            // 
            this.MarkedQ.Text = "Марк";
            this.MarkedQ.Width = 60;
            // 
            // lblMarkedQty
            // 
            this.lblMarkedQty.Location = new System.Drawing.Point(231, 70);
            this.lblMarkedQty.Name = "lblMarkedQty";
            this.lblMarkedQty.Size = new System.Drawing.Size(70, 18);
            this.lblMarkedQty.Text = "label1";
            // 
            // lblNeededQty
            // 
            this.lblNeededQty.Location = new System.Drawing.Point(191, 70);
            this.lblNeededQty.Name = "lblNeededQty";
            this.lblNeededQty.Size = new System.Drawing.Size(34, 18);
            this.lblNeededQty.Text = "label2";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 18);
            this.label1.Text = "Нужен брой / Маркиран";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.button1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(283, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 19);
            this.button1.TabIndex = 75;
            this.button1.Text = "x";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblDistrDesc
            // 
            this.lblDistrDesc.Location = new System.Drawing.Point(0, 38);
            this.lblDistrDesc.Name = "lblDistrDesc";
            this.lblDistrDesc.Size = new System.Drawing.Size(312, 25);
            // 
            // btnDenyEnd
            // 
            this.btnDenyEnd.BackColor = System.Drawing.Color.Yellow;
            this.btnDenyEnd.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnDenyEnd.Location = new System.Drawing.Point(98, 145);
            this.btnDenyEnd.Name = "btnDenyEnd";
            this.btnDenyEnd.Size = new System.Drawing.Size(124, 48);
            this.btnDenyEnd.TabIndex = 2;
            this.btnDenyEnd.Text = "ОТКАЗ";
            this.btnDenyEnd.Visible = false;
            this.btnDenyEnd.Click += new System.EventHandler(this.btnDenyEnd_Click);
            // 
            // PurchaseDocumentFormCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "PurchaseDocumentFormCustom";
            LinePanel.ResumeLayout(false);
            pnEndConfirm.ResumeLayout(false);
            this.panelDistribution.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
