using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Models;

namespace TorlaNix.Pages
{
    /// <summary>
    /// Restricted issuing (form id 16) of a sale document with ActionType 1: a scanned item is taken
    /// from its shelf and split between the receivers of its line, each share booked on the
    /// receiver's own document line, as PurchaseDocumentForm splits a receipt between receivers.
    /// </summary>
    public class SaleDistribForm : fBase
    {
        #region Controls

        public System.Windows.Forms.Label lblDocNo;
        public System.Windows.Forms.TextBox tbHidden;
        public System.Windows.Forms.Label lblSearchDesciprion;
        public System.Windows.Forms.TextBox tbBCode;
        public System.Windows.Forms.ListBox lsbResults;
        public System.Windows.Forms.Panel LinePanel;
        public System.Windows.Forms.Label lbItemId;
        public System.Windows.Forms.Button btnDismissCheck;
        public System.Windows.Forms.Label lbItemDescription;
        public System.Windows.Forms.Label lblSCode;
        public System.Windows.Forms.Label lblShelfIndicator;
        public System.Windows.Forms.Label lbDocQuanty;
        public System.Windows.Forms.Label lbDocQuantyNum;
        public System.Windows.Forms.Label lbCheckedQuanty;
        public System.Windows.Forms.Label lbCheckedQuantyNum;
        public System.Windows.Forms.Panel panelDistribution;
        public System.Windows.Forms.Label lblListDist;
        public System.Windows.Forms.Button btnPreviousDistr;
        public System.Windows.Forms.Button btnNextDistr;
        public System.Windows.Forms.Label lblNeedQtyDesc;
        public System.Windows.Forms.Label lblDistNeedQty;
        public System.Windows.Forms.Label lblDistInpQty;
        public System.Windows.Forms.TextBox tbDistQuantity;
        public System.Windows.Forms.Button btnAddDistQty;
        public System.Windows.Forms.Button btnStat;
        public System.Windows.Forms.Button btnCloseDocument;
        public System.Windows.Forms.Button btnEndDocument;
        public System.Windows.Forms.Panel pnEndConfirm;
        public System.Windows.Forms.Label lblConfirmMessage;
        public System.Windows.Forms.Button btnConfirm;
        public System.Windows.Forms.Button btnCancelEnd;

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// The document line on screen; null when none is shown.
        /// </summary>
        protected TorlaNix.Models.DocumentLineItem _item;
        /// <summary>
        /// The receivers of _item that still need some; DocIndex is the one on screen.
        /// </summary>
        protected List<DistributionResponse> _distributionList = new List<DistributionResponse>();
        protected int DocIndex = 0;
        /// <summary>
        /// The shelf the item is to be taken from; a scanned shelf must equal it.
        /// </summary>
        protected string _shelfCode;
        protected bool ShelfChecked = false;
        /// <summary>
        /// Set when the '^' prefix is seen, which marks the input as scanned rather than typed.
        /// </summary>
        protected bool _foundTilda = false;
        /// <summary>
        /// 0 scanned, 1 typed; sent as ScanedOrTyped with every share, with the code in _scanedBarcode.
        /// </summary>
        protected int _scannedOrTyped = 1;
        protected string _scanedBarcode = string.Empty;
        /// <summary>
        /// Toggles between 0 and 1 to choose the CheckBeforeAdd of the next share, so a share the
        /// server asked to confirm goes out with 1 when it is sent again; 0 again after a booking.
        /// </summary>
        protected int checkMade = 0;

        public SaleDistribForm()
        {
            InitializeComponent();
            if (!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            ControlLoad();
            // SaleDocumentForm sets 0 and fSaleCollectingForm 1; 2 brings the statistics back here.
            LoadedDocument.Document.SaleActionType = 2;
        }

        /// <summary>
        /// Hides fBase.UtilizeState; calls made through fBase do not reach this method.
        /// </summary>
        public void UtilizeState(System.Object parameter)
        {
        }

        /// <summary>
        /// Shows the document's number and date and waits for an item code.
        /// </summary>
        protected virtual void ControlLoad()
        {
            if (LoadedDocument.Document != null)
            {
                lblDocNo.Text = string.Format("{0} / {1:dd.MM.yy}г.", LoadedDocument.Document.DocumentNo, LoadedDocument.Document.DocumentDate);
            }
            tbBCode.Focus();
        }

        /// <summary>
        /// A serial-tracked item is booked serial by serial on SerialNumsForm.
        /// </summary>
        protected virtual void ShowDialogForItemSerioalNo(TorlaNix.Models.DocumentLineItem documentLineItem)
        {
            Switcher.Switch(new SerialNumsForm(documentLineItem), this);
        }

        /// <summary>
        /// Books the quantity in tbDistQuantity for the receiver on screen, on the receiver's document
        /// and line, taken from the checked shelf. A booking reloads the receivers still in need; the
        /// line closes when the last one is served.
        /// </summary>
        protected virtual void AddQuantyToUntrackableItem()
        {
            if (!panelDistribution.Visible || _distributionList.Count == 0)
                return;
            if (string.IsNullOrEmpty(tbDistQuantity.Text))
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgQuantityNotentered", "SaleDistribForm", "Не сте въвели количесто!"));
                return;
            }
            decimal quantity = 0;
            try
            {
                quantity = decimal.Parse(tbDistQuantity.Text);
                DistributionResponse receiver = _distributionList[DocIndex];
                // A share is at most what the receiver still needs: with 3 needed, 1 to 3 is sent.
                if (quantity > 0 && quantity <= receiver.NeededQuantity)
                {
                    DocumentLine line = new DocumentLine()
                    {
                        Item = new Item() { ItemId = _item.ItemId },
                        DocumentQuantity = _item.DocumentQuantity,
                        CheckedQuantity = _item.Quantity,
                        Current = quantity,
                        Barcode = _scanedBarcode,
                        ScanedOrTyped = _scannedOrTyped,
                        CheckBeforeAdd = checkMade,
                        LineDetail_Id = receiver.Id
                    };
                    UntrackableInsertRequest model = new UntrackableInsertRequest()
                    {
                        DocId = receiver.DocumentId,
                        BussinesgroupId = LocalData.BussinesGroup_Id,
                        UserId = LocalData.User_Id,
                        ShelfId = LocationManager.Shelf,
                        LocationDirection = LoadedDocument.Document.DocumentType == 0 ? 1 : 0,
                        UseShelf = _item.UseShelfs ? 0 : 1,
                        Item = line,
                        ActionType = LoadedDocument.Document.ActionType,
                        CartCode = ""
                    };
                    checkMade = checkMade == 1 ? 0 : 1;
                    string url = string.Format("{0}api/Document/InsertUntrackableDocumentLine?", WebAPI.UrlHost);
                    Loading.Start();
                    Application.DoEvents();
                    string message;
                    bool isSuccess = WebAPI.SendNewQuanty(url, model, out message);
                    Loading.Close();
                    int result = isSuccess ? int.Parse(message) : (int)Enumerators.RequestResult.NoConnection;

                    // The codes of SaleDocumentForm: 1 confirm again, 6 no stock, 7 more than the
                    // document, -1 saving error, -6 no connection; 0 booked.
                    switch (result)
                    {
                        case (int)Enumerators.RequestResult.DBError:
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgQuantityExceedCheck", "SaleDistribForm", "Въведените количества на този артикул надвишават очакваните количества по документ! Потвърдете отново заявката!"));
                            tbDistQuantity.SelectAll();
                            tbDistQuantity.Focus();
                            break;
                        case (int)Enumerators.RequestResult.NAAvailableItem:
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgNotAvailableItem", "SaleDistribForm", "Няма наличен артикул с този номер в склада!"));
                            tbDistQuantity.SelectAll();
                            tbDistQuantity.Focus();
                            break;
                        case (int)Enumerators.RequestResult.Failed:
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgNotValidQuantity", "SaleDistribForm", "Количеството на добавените артикули е по-голямо от количеството на документа!"));
                            LoadItemDistribution(_item.ItemId, 1);
                            break;
                        case (int)Enumerators.RequestResult.GeneralError:
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgSavingError", "SaleDistribForm", "Грешка при записването!"));
                            tbDistQuantity.SelectAll();
                            tbDistQuantity.Focus();
                            break;
                        case (int)Enumerators.RequestResult.NoConnection:
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgNoConnection", "SaleDistribForm", "Проблем с връзката ви с интернет!"));
                            tbDistQuantity.SelectAll();
                            tbDistQuantity.Focus();
                            break;
                        case (int)Enumerators.RequestResult.Succes:
                        default:
                            checkMade = 0;
                            _item.Quantity += quantity;
                            lbCheckedQuantyNum.Text = string.Format("{0:0} бр.", _item.Quantity);
                            // The last receiver served in full closes the line; otherwise the
                            // receivers still in need are shown again.
                            if (_distributionList.Count == 1 && quantity == receiver.NeededQuantity)
                            {
                                panelDistribution.Visible = false;
                                LinePanel.Visible = false;
                                tbBCode.Text = string.Empty;
                                tbBCode.Focus();
                            }
                            else
                                LoadItemDistribution(_item.ItemId, 1);
                            break;
                    }
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNotValidQuantity", "SaleDistribForm", "Количеството на добавените артикули е по-голямо от количеството на документа!"));
                    tbDistQuantity.SelectAll();
                    tbDistQuantity.Focus();
                }
            }
            catch (Exception)
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidQuantity", "SaleDistribForm", "Невалидно количество!"));
                tbDistQuantity.SelectAll();
            }
        }

        /// <summary>
        /// Shows a document line. An item kept on shelves waits for the scan of its shelf; any other
        /// item goes straight to its receivers.
        /// </summary>
        protected virtual void LoadUntrackableItem(TorlaNix.Models.DocumentLineItem item)
        {
            _item = item;
            lsbResults.Visible = false;
            LinePanel.Visible = true;
            panelDistribution.Visible = false;
            lbItemId.Text = item.ItemId;
            lbItemDescription.Text = item.Description;
            lbDocQuantyNum.Text = string.Format("{0:0} бр.", item.DocumentQuantity);
            lbCheckedQuantyNum.Text = string.Format("{0:0} бр.", item.Quantity);
            ShelfChecked = false;
            checkMade = 0;
            lblShelfIndicator.BackColor = System.Drawing.Color.Salmon;
            lblShelfIndicator.Visible = item.UseShelfs;
            tbHidden.Text = string.Empty;
            if (item.UseShelfs)
            {
                LoadExistingLocation(item.ItemId);
                SystemSounds.Asterisk.Play();
                tbHidden.Focus();
            }
            else
            {
                lblSCode.Visible = false;
                LoadItemDistribution(item.ItemId, 1);
            }
            if (item.OrderMultiple > 1)
            {
                MessageBox.Show("В опаковката може да има повече от една бройка!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Looks the code up among the document's lines (isSale 0); isSelected is the search Type: 0
        /// scanned, 1 typed, 2 picked from the list. One line opens; several, or the ids offered for
        /// a typed code, are offered in the list.
        /// </summary>
        protected virtual void SearchLinesByBarcode(String barcode, int isSelected)
        {
            if (string.IsNullOrEmpty(barcode))
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgEmptyCodeField", "SaleDistribForm", "Не сте въвели код на артикул!"));
                tbBCode.Focus();
                return;
            }
            Loading.Start();
            Application.DoEvents();
            string url = string.Format("{0}api/Master/GetDocumentLines_New?", WebAPI.UrlHost);
            DocumentLineRequest request = new DocumentLineRequest();
            request.documentId = LoadedDocument.Document.HeaderId;
            request.bgId = LocalData.BussinesGroup_Id;
            request.itemId = barcode;
            request.isSale = 0;
            request.Type = isSelected;
            request.IsCombined = LoadedDocument.Document.IsCombined;
            request.ActionType = LoadedDocument.Document.ActionType;
            BasePackage.Models.uDocumentLinesResult result = WebAPI.uSearchDocument(url, request);
            Loading.Close();

            // A line with an empty Id is an item the document does not hold.
            List<DocumentLineItem> lines = result == null || result.DocLines == null ? new List<DocumentLineItem>()
                : result.DocLines.Where(l => l != null && !string.IsNullOrEmpty(l.Id) && (isSelected != 2 || l.ItemId == barcode)).ToList();
            if (lines.Count == 1)
            {
                if (lines[0].ItemTracking && !lines[0].UseShelfs)
                    ShowDialogForItemSerioalNo(lines[0]);
                else
                    LoadUntrackableItem(lines[0]);
            }
            else if (lines.Count > 1 || (isSelected == 1 && result != null && result.DocLinesId != null && result.DocLinesId.Count > 0))
            {
                List<string> choice = new List<string>();
                choice.Add(ResourceManager.GetResource("resultListChoose", "SaleDistribForm", "Избери артикул"));
                choice.AddRange(lines.Count > 1 ? lines.Select(l => l.ItemId) : result.DocLinesId);
                SystemSounds.Asterisk.Play();
                lsbResults.DataSource = choice;
                lsbResults.Visible = true;
                lsbResults.Focus();
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNoItemInDocument", "SaleDistribForm", "Няма такъв артикул в документът!"));
                tbBCode.SelectAll();
                tbBCode.Focus();
            }
        }

        /// <summary>
        /// Shows one receiver: its name and code, what it still needs and the proposed share (1 when
        /// none is proposed).
        /// </summary>
        protected virtual void ShowDistributionInCatalog(Models.DistributionResponse distribution)
        {
            if (distribution != null)
            {
                panelDistribution.Visible = true;
                lblListDist.Text = string.Format("{0} {1}/{2}",
                    ResourceManager.GetResource("lblItemDistribution", "SaleDistribForm", "Получател:"), distribution.ReceiverName, distribution.ReceiverCode);
                lblDistNeedQty.Text = string.Format("{0:0}", distribution.NeededQuantity);
                if (distribution.PlaceQuantity == 0)
                {
                    distribution.PlaceQuantity = 1;
                }
                tbDistQuantity.Text = string.Format("{0:0}", distribution.PlaceQuantity);
                tbDistQuantity.SelectAll();
                tbDistQuantity.Focus();
            }
        }

        /// <summary>
        /// Loads the receivers of the item itemId that still need some, with qty as the share
        /// proposed to each (as PurchaseDocumentForm.LoadItemDistribution(itemId, qty)), and shows the
        /// first. None left means the item has reached its quantity, and the line closes.
        /// </summary>
        protected virtual void LoadItemDistribution(String itemId, int qty)
        {
            Loading.Start();
            Application.DoEvents();
            string url = string.Format("{0}api/Document/GetItemsDistribution?", WebAPI.UrlHost);
            ItemDistributionRequest request = new ItemDistributionRequest();
            request.BussinesgroupId = LocalData.BussinesGroup_Id;
            request.DocumentID = LoadedDocument.Document.HeaderId;
            request.ItemId = itemId;
            request.Quantity = qty;
            List<DistributionResponse> list = WebAPI.CallItemDistribution(url, request);
            Loading.Close();

            DocIndex = 0;
            _distributionList = list ?? new List<DistributionResponse>();
            if (_distributionList.Count > 0)
            {
                ShowDistributionInCatalog(_distributionList.FirstOrDefault());
            }
            else
            {
                panelDistribution.Visible = false;
                LinePanel.Visible = false;
                SystemSounds.Asterisk.Play();
                if (list == null)
                    MessageBox.Show(ResourceManager.GetResource("msgNoConnection", "SaleDistribForm", "Проблем с връзката ви с интернет!"));
                else
                    MessageBox.Show(ResourceManager.GetResource("msgLimitEnter", "SaleDistribForm", "Този артикул е достигнал нужните по документ бройки!"));
                tbBCode.Text = string.Empty;
                tbBCode.Focus();
            }
        }

        /// <summary>
        /// Shows the shelf with the lowest code that holds the item ItemId (as in the other sale
        /// pages) and keeps it in _shelfCode.
        /// </summary>
        protected virtual void LoadExistingLocation(String ItemId)
        {
            List<ItemsLocationResult> res = LocationManager.ItemsLoacation(ItemId);
            if (res.Count > 0)
            {
                ItemsLocationResult result = res.OrderBy(l => l.ShelfCode).FirstOrDefault();
                lblSCode.Visible = true;
                lblSCode.Text = string.Format("{0}:{1}/ {2}", ResourceManager.GetResource("lblSCode", "SaleDistribForm", "Рафт"), result.ShelfCode, result.ShelfDescription);
                _shelfCode = result.ShelfCode;
            }
            else
            {
                lblSCode.Visible = false;
                _shelfCode = null;
            }
        }

        #region Events

        private void tbBCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbBCodeKeyDownEnter();
            }
        }

        /// <summary>
        /// '^' is the prefix that marks scanner input. It is kept out of the text and only recorded.
        /// </summary>
        private void tbBCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                _foundTilda = true;
            }
        }

        private void tbHidden_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbHiddenKeyDownEnter();
            }
        }

        private void tbHidden_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                _foundTilda = true;
            }
        }

        private void tbDistQuantity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbDistQuantityKeyDownEnter();
            }
        }

        /// <summary>
        /// A scan during the share entry goes to tbHidden, so the code does not land in the quantity.
        /// </summary>
        private void tbDistQuantity_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                _foundTilda = true;
                tbHidden.Text = string.Empty;
                tbHidden.Focus();
            }
        }

        private void lsbResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                lsbResultsKeyDownEnter();
            }
        }

        private void btnAddDistQty_Click(object sender, EventArgs e)
        {
            btnAddDistQtyClick();
        }

        private void btnPreviousDistr_Click(object sender, EventArgs e)
        {
            btnPreviousDistrClick();
        }

        private void btnNextDistr_Click(object sender, EventArgs e)
        {
            btnNextDistrClick();
        }

        private void btnDismissCheck_Click(object sender, EventArgs e)
        {
            btnDismissCheckClick();
        }

        private void btnStat_Click(object sender, EventArgs e)
        {
            btnStatClick();
        }

        private void btnCloseDocument_Click(object sender, EventArgs e)
        {
            btnCloseDocumentClick();
        }

        private void btnEndDocument_Click(object sender, EventArgs e)
        {
            btnEndDocumentClick();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            btnConfirmClick();
        }

        private void btnCancelEnd_Click(object sender, EventArgs e)
        {
            btnCancelEndClick();
        }

        #endregion

        /// <summary>
        /// Enter in the code box: the code is searched as a scan ('^') or as typed text.
        /// </summary>
        protected virtual void tbBCodeKeyDownEnter()
        {
            try
            {
                if (_foundTilda)
                {
                    _scannedOrTyped = 0;
                    _scanedBarcode = tbBCode.Text;
                    SearchLinesByBarcode(tbBCode.Text, 0);
                }
                else
                {
                    _scannedOrTyped = 1;
                    _scanedBarcode = string.Empty;
                    SearchLinesByBarcode(tbBCode.Text, 1);
                }
                _foundTilda = false;
            }
            catch (Exception ex)
            {
                List<string> param = new List<string>();
                param.Add(tbBCode.Text);
                LogManager.WriteLog(ex, "tbCode/KeyDown/SaleDistrib", param);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "SaleDistribForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void btnAddDistQtyClick()
        {
            tbDistQuantityKeyDownEnter();
        }

        /// <summary>
        /// "0" or an empty box books nothing.
        /// </summary>
        protected virtual void tbDistQuantityKeyDownEnter()
        {
            try
            {
                if (tbDistQuantity.Text != "0" && !string.IsNullOrEmpty(tbDistQuantity.Text))
                    AddQuantyToUntrackableItem();
                else
                    tbDistQuantity.Focus();
            }
            catch (Exception ex)
            {
                List<string> param = new List<string>();
                param.Add(tbDistQuantity.Text);
                LogManager.WriteLog(ex, "tbDistQuantity/KeyDown/SaleDistrib", param);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "SaleDistribForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        /// <summary>
        /// Ends the document's browsing: the loaded document is cleared and the sale search shown.
        /// </summary>
        protected virtual void btnEndDocumentClick()
        {
            LoadedDocument.Document = new DocumentHeader();
            Switcher.Switch(5, this);
        }

        protected virtual void btnStatClick()
        {
            Switcher.Switch(new StastisticsForm((int)Enumerators.StatisticType.CurrentDocument), this);
        }

        /// <summary>
        /// Picking an item opens its line (search Type 2); picking the header closes the list.
        /// </summary>
        protected virtual void lsbResultsKeyDownEnter()
        {
            string picked = (string)lsbResults.SelectedItem;
            lsbResults.Visible = false;
            if (!string.IsNullOrEmpty(picked) && picked != ResourceManager.GetResource("resultListChoose", "SaleDistribForm", "Избери артикул"))
                SearchLinesByBarcode(picked, 2);
            else
            {
                tbBCode.Text = string.Empty;
                tbBCode.Focus();
            }
        }

        /// <summary>
        /// A scan while a line is on screen. A '#' code is the shelf to take the item from until
        /// the shelf is checked, then a receiver's code, whose share is booked at once; any other
        /// code opens that item's line.
        /// </summary>
        protected virtual void tbHiddenKeyDownEnter()
        {
            try
            {
                string code = tbHidden.Text;
                tbHidden.Text = string.Empty;
                if (code.StartsWith("#"))
                {
                    if (panelDistribution.Visible)
                    {
                        DistributionResponse receiver = _distributionList.FirstOrDefault(d => d.ReceiverCode == code.Substring(1));
                        if (receiver != null)
                        {
                            DocIndex = _distributionList.IndexOf(receiver);
                            ShowDistributionInCatalog(receiver);
                            AddQuantyToUntrackableItem();
                        }
                        else
                        {
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgInvalidReceiver", "SaleDistribForm", "Невалиден получател!"));
                            tbDistQuantity.SelectAll();
                            tbDistQuantity.Focus();
                        }
                    }
                    else if (_item != null && _item.UseShelfs && !ShelfChecked)
                    {
                        if (!string.IsNullOrEmpty(_shelfCode) && _shelfCode.Equals(code))
                        {
                            ShelfChecked = true;
                            lblShelfIndicator.BackColor = System.Drawing.Color.LawnGreen;
                            LocationManager.Shelf = code;
                            if (_item.ItemTracking)
                                ShowDialogForItemSerioalNo(_item);
                            else
                                LoadItemDistribution(_item.ItemId, 1);
                        }
                        else
                        {
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgInvalidShelf", "SaleDistribForm", "Невалиден рафт!"));
                            tbHidden.Focus();
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(code))
                {
                    _scannedOrTyped = _foundTilda ? 0 : 1;
                    _scanedBarcode = _foundTilda ? code : string.Empty;
                    SearchLinesByBarcode(code, _scannedOrTyped);
                }
                _foundTilda = false;
            }
            catch (Exception ex)
            {
                List<string> param = new List<string>();
                param.Add(tbHidden.Text);
                LogManager.WriteLog(ex, "tbHidden/KeyDown/SaleDistrib", param);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "SaleDistribForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void btnCloseDocumentClick()
        {
            pnEndConfirm.Visible = true;
            pnEndConfirm.BringToFront();
            SystemSounds.Asterisk.Play();
            lblConfirmMessage.Text = ResourceManager.GetResource("msgSureWithClosing", "SaleDistribForm", "Сигурни ли сте, че искате да приключите проверката на този документ!");
            btnConfirm.Focus();
        }

        /// <summary>
        /// Closes the document (EndDocument, by DocumentID); only 0 leaves for the sale search.
        /// </summary>
        protected virtual void btnConfirmClick()
        {
            ClosingInfo info = new ClosingInfo();
            info.BusinessgroupId = LocalData.BussinesGroup_Id;
            info.UserId = LocalData.User_Id;
            info.DocumentId = LoadedDocument.Document.DocumentID;
            if (WebAPI.CloseDocument(string.Format("{0}api/Document/EndDocument?", WebAPI.UrlHost), info) == 0)
            {
                LoadedDocument.Document = new DocumentHeader();
                Switcher.Switch(5, this);
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgErrorConnection", "SaleDistribForm", "Грешка! Проверете връзката си с интернет!"));
            }
        }

        protected virtual void btnCancelEndClick()
        {
            pnEndConfirm.Visible = false;
            tbBCode.Focus();
        }

        /// <summary>
        /// Drops the line on screen without booking.
        /// </summary>
        protected virtual void btnDismissCheckClick()
        {
            LinePanel.Visible = false;
            panelDistribution.Visible = false;
            _item = null;
            tbBCode.Text = string.Empty;
            tbBCode.Focus();
        }

        protected virtual void btnPreviousDistrClick()
        {
            if (0 < DocIndex)
            {
                DocIndex--;
                ShowDistributionInCatalog(_distributionList[DocIndex]);
            }
            tbDistQuantity.SelectAll();
            tbDistQuantity.Focus();
        }

        protected virtual void btnNextDistrClick()
        {
            if (_distributionList.Count > DocIndex + 1)
            {
                DocIndex++;
                ShowDistributionInCatalog(_distributionList[DocIndex]);
            }
            tbDistQuantity.SelectAll();
            tbDistQuantity.Focus();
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.tbHidden = new System.Windows.Forms.TextBox();
            this.lblSearchDesciprion = new System.Windows.Forms.Label();
            this.tbBCode = new System.Windows.Forms.TextBox();
            this.lsbResults = new System.Windows.Forms.ListBox();
            this.LinePanel = new System.Windows.Forms.Panel();
            this.lbItemId = new System.Windows.Forms.Label();
            this.btnDismissCheck = new System.Windows.Forms.Button();
            this.lbItemDescription = new System.Windows.Forms.Label();
            this.lblSCode = new System.Windows.Forms.Label();
            this.lblShelfIndicator = new System.Windows.Forms.Label();
            this.lbDocQuanty = new System.Windows.Forms.Label();
            this.lbDocQuantyNum = new System.Windows.Forms.Label();
            this.lbCheckedQuanty = new System.Windows.Forms.Label();
            this.lbCheckedQuantyNum = new System.Windows.Forms.Label();
            this.panelDistribution = new System.Windows.Forms.Panel();
            this.lblListDist = new System.Windows.Forms.Label();
            this.btnPreviousDistr = new System.Windows.Forms.Button();
            this.btnNextDistr = new System.Windows.Forms.Button();
            this.lblNeedQtyDesc = new System.Windows.Forms.Label();
            this.lblDistNeedQty = new System.Windows.Forms.Label();
            this.lblDistInpQty = new System.Windows.Forms.Label();
            this.tbDistQuantity = new System.Windows.Forms.TextBox();
            this.btnAddDistQty = new System.Windows.Forms.Button();
            this.btnStat = new System.Windows.Forms.Button();
            this.btnCloseDocument = new System.Windows.Forms.Button();
            this.btnEndDocument = new System.Windows.Forms.Button();
            this.pnEndConfirm = new System.Windows.Forms.Panel();
            this.lblConfirmMessage = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancelEnd = new System.Windows.Forms.Button();
            this.LinePanel.SuspendLayout();
            this.panelDistribution.SuspendLayout();
            this.pnEndConfirm.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDocNo
            // 
            this.lblDocNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDocNo.Location = new System.Drawing.Point(4, 3);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(185, 23);
            this.lblDocNo.Text = "DocNo";
            // 
            // tbHidden
            // 
            this.tbHidden.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tbHidden.Location = new System.Drawing.Point(191, 2);
            this.tbHidden.Name = "tbHidden";
            this.tbHidden.Size = new System.Drawing.Size(120, 23);
            this.tbHidden.TabIndex = 1;
            this.tbHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbHidden_KeyDown);
            this.tbHidden.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbHidden_KeyPress);
            // 
            // lblSearchDesciprion
            // 
            this.lblSearchDesciprion.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblSearchDesciprion.Location = new System.Drawing.Point(4, 29);
            this.lblSearchDesciprion.Name = "lblSearchDesciprion";
            this.lblSearchDesciprion.Size = new System.Drawing.Size(45, 23);
            this.lblSearchDesciprion.Text = "Код:";
            // 
            // tbBCode
            // 
            this.tbBCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbBCode.Location = new System.Drawing.Point(49, 28);
            this.tbBCode.Name = "tbBCode";
            this.tbBCode.Size = new System.Drawing.Size(262, 24);
            this.tbBCode.TabIndex = 0;
            this.tbBCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBCode_KeyDown);
            this.tbBCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBCode_KeyPress);
            // 
            // lsbResults
            // 
            this.lsbResults.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lsbResults.Location = new System.Drawing.Point(49, 52);
            this.lsbResults.Name = "lsbResults";
            this.lsbResults.Size = new System.Drawing.Size(262, 135);
            this.lsbResults.TabIndex = 2;
            this.lsbResults.Visible = false;
            this.lsbResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbResults_KeyDown);
            // 
            // LinePanel
            // 
            this.LinePanel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.LinePanel.Controls.Add(this.panelDistribution);
            this.LinePanel.Controls.Add(this.lbCheckedQuantyNum);
            this.LinePanel.Controls.Add(this.lbCheckedQuanty);
            this.LinePanel.Controls.Add(this.lbDocQuantyNum);
            this.LinePanel.Controls.Add(this.lbDocQuanty);
            this.LinePanel.Controls.Add(this.lblShelfIndicator);
            this.LinePanel.Controls.Add(this.lblSCode);
            this.LinePanel.Controls.Add(this.lbItemDescription);
            this.LinePanel.Controls.Add(this.btnDismissCheck);
            this.LinePanel.Controls.Add(this.lbItemId);
            this.LinePanel.Location = new System.Drawing.Point(1, 55);
            this.LinePanel.Name = "LinePanel";
            this.LinePanel.Size = new System.Drawing.Size(313, 177);
            this.LinePanel.Visible = false;
            // 
            // lbItemId
            // 
            this.lbItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbItemId.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItemId.Location = new System.Drawing.Point(2, 0);
            this.lbItemId.Name = "lbItemId";
            this.lbItemId.Size = new System.Drawing.Size(270, 22);
            this.lbItemId.Text = "ItemId";
            // 
            // btnDismissCheck
            // 
            this.btnDismissCheck.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnDismissCheck.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnDismissCheck.Location = new System.Drawing.Point(276, 0);
            this.btnDismissCheck.Name = "btnDismissCheck";
            this.btnDismissCheck.Size = new System.Drawing.Size(32, 22);
            this.btnDismissCheck.TabIndex = 10;
            this.btnDismissCheck.Text = "x";
            this.btnDismissCheck.Click += new System.EventHandler(this.btnDismissCheck_Click);
            // 
            // lbItemDescription
            // 
            this.lbItemDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbItemDescription.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItemDescription.Location = new System.Drawing.Point(2, 22);
            this.lbItemDescription.Name = "lbItemDescription";
            this.lbItemDescription.Size = new System.Drawing.Size(306, 20);
            this.lbItemDescription.Text = "ItemDescription";
            // 
            // lblSCode
            // 
            this.lblSCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSCode.Location = new System.Drawing.Point(2, 43);
            this.lblSCode.Name = "lblSCode";
            this.lblSCode.Size = new System.Drawing.Size(214, 20);
            this.lblSCode.Text = "Рафт:";
            this.lblSCode.Visible = false;
            // 
            // lblShelfIndicator
            // 
            this.lblShelfIndicator.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.lblShelfIndicator.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblShelfIndicator.Location = new System.Drawing.Point(218, 42);
            this.lblShelfIndicator.Name = "lblShelfIndicator";
            this.lblShelfIndicator.Size = new System.Drawing.Size(90, 21);
            this.lblShelfIndicator.Text = "Рафт";
            this.lblShelfIndicator.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblShelfIndicator.Visible = false;
            // 
            // lbDocQuanty
            // 
            this.lbDocQuanty.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbDocQuanty.Location = new System.Drawing.Point(2, 63);
            this.lbDocQuanty.Name = "lbDocQuanty";
            this.lbDocQuanty.Size = new System.Drawing.Size(82, 20);
            this.lbDocQuanty.Text = "Документ";
            // 
            // lbDocQuantyNum
            // 
            this.lbDocQuantyNum.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbDocQuantyNum.Location = new System.Drawing.Point(84, 63);
            this.lbDocQuantyNum.Name = "lbDocQuantyNum";
            this.lbDocQuantyNum.Size = new System.Drawing.Size(60, 20);
            this.lbDocQuantyNum.Text = "0";
            // 
            // lbCheckedQuanty
            // 
            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuanty.Location = new System.Drawing.Point(150, 63);
            this.lbCheckedQuanty.Name = "lbCheckedQuanty";
            this.lbCheckedQuanty.Size = new System.Drawing.Size(92, 20);
            this.lbCheckedQuanty.Text = "Маркирани";
            // 
            // lbCheckedQuantyNum
            // 
            this.lbCheckedQuantyNum.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuantyNum.Location = new System.Drawing.Point(244, 63);
            this.lbCheckedQuantyNum.Name = "lbCheckedQuantyNum";
            this.lbCheckedQuantyNum.Size = new System.Drawing.Size(64, 20);
            this.lbCheckedQuantyNum.Text = "0";
            // 
            // panelDistribution
            // 
            this.panelDistribution.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.panelDistribution.Controls.Add(this.btnAddDistQty);
            this.panelDistribution.Controls.Add(this.tbDistQuantity);
            this.panelDistribution.Controls.Add(this.lblDistInpQty);
            this.panelDistribution.Controls.Add(this.lblDistNeedQty);
            this.panelDistribution.Controls.Add(this.lblNeedQtyDesc);
            this.panelDistribution.Controls.Add(this.btnNextDistr);
            this.panelDistribution.Controls.Add(this.btnPreviousDistr);
            this.panelDistribution.Controls.Add(this.lblListDist);
            this.panelDistribution.Location = new System.Drawing.Point(0, 85);
            this.panelDistribution.Name = "panelDistribution";
            this.panelDistribution.Size = new System.Drawing.Size(313, 92);
            this.panelDistribution.Visible = false;
            // 
            // lblListDist
            // 
            this.lblListDist.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.lblListDist.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblListDist.Location = new System.Drawing.Point(5, 2);
            this.lblListDist.Name = "lblListDist";
            this.lblListDist.Size = new System.Drawing.Size(303, 38);
            this.lblListDist.Text = "Получател:";
            // 
            // btnPreviousDistr
            // 
            this.btnPreviousDistr.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnPreviousDistr.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnPreviousDistr.Location = new System.Drawing.Point(5, 43);
            this.btnPreviousDistr.Name = "btnPreviousDistr";
            this.btnPreviousDistr.Size = new System.Drawing.Size(58, 45);
            this.btnPreviousDistr.TabIndex = 7;
            this.btnPreviousDistr.Text = "<";
            this.btnPreviousDistr.Click += new System.EventHandler(this.btnPreviousDistr_Click);
            // 
            // btnNextDistr
            // 
            this.btnNextDistr.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnNextDistr.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnNextDistr.Location = new System.Drawing.Point(250, 43);
            this.btnNextDistr.Name = "btnNextDistr";
            this.btnNextDistr.Size = new System.Drawing.Size(58, 45);
            this.btnNextDistr.TabIndex = 8;
            this.btnNextDistr.Text = ">";
            this.btnNextDistr.Click += new System.EventHandler(this.btnNextDistr_Click);
            // 
            // lblNeedQtyDesc
            // 
            this.lblNeedQtyDesc.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblNeedQtyDesc.Location = new System.Drawing.Point(68, 43);
            this.lblNeedQtyDesc.Name = "lblNeedQtyDesc";
            this.lblNeedQtyDesc.Size = new System.Drawing.Size(67, 22);
            this.lblNeedQtyDesc.Text = "Нужни:";
            // 
            // lblDistNeedQty
            // 
            this.lblDistNeedQty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDistNeedQty.Location = new System.Drawing.Point(137, 43);
            this.lblDistNeedQty.Name = "lblDistNeedQty";
            this.lblDistNeedQty.Size = new System.Drawing.Size(60, 22);
            this.lblDistNeedQty.Text = "0";
            // 
            // lblDistInpQty
            // 
            this.lblDistInpQty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDistInpQty.Location = new System.Drawing.Point(68, 67);
            this.lblDistInpQty.Name = "lblDistInpQty";
            this.lblDistInpQty.Size = new System.Drawing.Size(57, 22);
            this.lblDistInpQty.Text = "Брой:";
            // 
            // tbDistQuantity
            // 
            this.tbDistQuantity.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbDistQuantity.Location = new System.Drawing.Point(127, 65);
            this.tbDistQuantity.Name = "tbDistQuantity";
            this.tbDistQuantity.Size = new System.Drawing.Size(70, 24);
            this.tbDistQuantity.TabIndex = 5;
            this.tbDistQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDistQuantity_KeyDown);
            this.tbDistQuantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDistQuantity_KeyPress);
            // 
            // btnAddDistQty
            // 
            this.btnAddDistQty.BackColor = System.Drawing.Color.Lime;
            this.btnAddDistQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnAddDistQty.Location = new System.Drawing.Point(201, 62);
            this.btnAddDistQty.Name = "btnAddDistQty";
            this.btnAddDistQty.Size = new System.Drawing.Size(40, 29);
            this.btnAddDistQty.TabIndex = 6;
            this.btnAddDistQty.Text = "+";
            this.btnAddDistQty.Click += new System.EventHandler(this.btnAddDistQty_Click);
            // 
            // btnStat
            // 
            this.btnStat.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnStat.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnStat.Location = new System.Drawing.Point(2, 235);
            this.btnStat.Name = "btnStat";
            this.btnStat.Size = new System.Drawing.Size(100, 32);
            this.btnStat.TabIndex = 11;
            this.btnStat.Text = "Статистика";
            this.btnStat.Click += new System.EventHandler(this.btnStat_Click);
            // 
            // btnCloseDocument
            // 
            this.btnCloseDocument.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnCloseDocument.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCloseDocument.Location = new System.Drawing.Point(107, 235);
            this.btnCloseDocument.Name = "btnCloseDocument";
            this.btnCloseDocument.Size = new System.Drawing.Size(100, 32);
            this.btnCloseDocument.TabIndex = 12;
            this.btnCloseDocument.Text = "Край";
            this.btnCloseDocument.Click += new System.EventHandler(this.btnCloseDocument_Click);
            // 
            // btnEndDocument
            // 
            this.btnEndDocument.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnEndDocument.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnEndDocument.Location = new System.Drawing.Point(212, 235);
            this.btnEndDocument.Name = "btnEndDocument";
            this.btnEndDocument.Size = new System.Drawing.Size(100, 32);
            this.btnEndDocument.TabIndex = 13;
            this.btnEndDocument.Text = "Меню";
            this.btnEndDocument.Click += new System.EventHandler(this.btnEndDocument_Click);
            // 
            // pnEndConfirm
            // 
            this.pnEndConfirm.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.pnEndConfirm.Controls.Add(this.lblConfirmMessage);
            this.pnEndConfirm.Controls.Add(this.btnCancelEnd);
            this.pnEndConfirm.Controls.Add(this.btnConfirm);
            this.pnEndConfirm.Location = new System.Drawing.Point(0, 0);
            this.pnEndConfirm.Name = "pnEndConfirm";
            this.pnEndConfirm.Size = new System.Drawing.Size(315, 270);
            this.pnEndConfirm.Visible = false;
            // 
            // lblConfirmMessage
            // 
            this.lblConfirmMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblConfirmMessage.Location = new System.Drawing.Point(12, 17);
            this.lblConfirmMessage.Name = "lblConfirmMessage";
            this.lblConfirmMessage.Size = new System.Drawing.Size(285, 93);
            this.lblConfirmMessage.Text = "Confirm";
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnConfirm.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.Location = new System.Drawing.Point(9, 135);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(124, 48);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "ДА";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancelEnd
            // 
            this.btnCancelEnd.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnCancelEnd.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancelEnd.Location = new System.Drawing.Point(180, 135);
            this.btnCancelEnd.Name = "btnCancelEnd";
            this.btnCancelEnd.Size = new System.Drawing.Size(124, 48);
            this.btnCancelEnd.TabIndex = 1;
            this.btnCancelEnd.Text = "НЕ";
            this.btnCancelEnd.Click += new System.EventHandler(this.btnCancelEnd_Click);
            // 
            // SaleDistribForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnEndConfirm);
            this.Controls.Add(this.lsbResults);
            this.Controls.Add(this.LinePanel);
            this.Controls.Add(this.tbBCode);
            this.Controls.Add(this.lblSearchDesciprion);
            this.Controls.Add(this.tbHidden);
            this.Controls.Add(this.lblDocNo);
            this.Controls.Add(this.btnStat);
            this.Controls.Add(this.btnCloseDocument);
            this.Controls.Add(this.btnEndDocument);
            this.Name = "SaleDistribForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.LinePanel.ResumeLayout(false);
            this.panelDistribution.ResumeLayout(false);
            this.pnEndConfirm.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
