/*
 * Drives the picking of a sale document on a scanner screen, one document line at a time.
 * ControlLoad fetches the ids of the lines still to collect into _itemIds, and ShowItem shows the
 * line at DocIndex and clears the item and shelf checks for it. KeyPress handlers mark scanner
 * input by its prefix characters ('^' for an item code, '#' for a shelf). Enter in the barcode box
 * is routed by tbBCodeKeyDownEnter to item validation, shelf matching or a jump to another line.
 * Quantities go through AddQuantyToUntrackableItem and SendTheLineQuanty to the server, and its
 * integer result code decides whether the entry is kept, taken back or the line is reloaded. The
 * logic sits in virtual methods behind thin event handlers, so a subclass can replace single
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using BasePackage.Models;
using TorlaNix.Models;
using TorlaNix.Controlls;

namespace TorlaNix.Pages
{
    public partial class fSaleCollectingForm : fBase
    {
        /// <summary>
        /// Item ids of the document lines still to be collected, in the order the server returned
        /// them. DocIndex points into this list, and a line's id is removed once its quantity is
        /// complete.
        /// </summary>
        protected List<string> _itemIds;
        protected string _newBarcode;
        /// <summary>
        /// Shelf the current item is expected on, set by LoadExistingLocation. A scanned shelf must
        /// equal it exactly, and while it is null no shelf scan can match.
        /// </summary>
        protected string _shelfCode;
        /// <summary>
        /// Line now on screen. Its CollectedQuantity stays as loaded until the line is fetched
        /// again, so completion checks add _currentQuanty on top of it.
        /// </summary>
        protected TorlaNix.Models.DocumentLineItem _item;

        /// <summary>
        /// Set once the current line's item or shelf is confirmed. ShowItem clears both, so code
        /// that sets them must run after any ShowItem call.
        /// </summary>
        protected bool ItemChecked = false;
        protected bool ShelfChecked = false;
        /// <summary>
        /// Raised by KeyPress when '#' (IsShefl) or '^' (IsCode) arrives, marking the text in the
        /// box as a shelf or an item code. The Enter handlers read and clear them.
        /// </summary>
        protected bool IsShefl = false;
        protected bool IsCode = false;
        /// <summary>
        /// Quantity being sent for the current line that is not yet part of
        /// _item.CollectedQuantity. It is raised before the send and then kept, taken back or reset
        /// according to the reply.
        /// </summary>
        protected decimal _currentQuanty = 0;
        /// <summary>
        /// Flips between 0 and 1 on every send and chooses the CheckBeforeAdd flag: a send made
        /// while it is 1 carries 1. A reply that reaches the default branch resets it to 0, so only
        /// a send following a failed one carries 1.
        /// </summary>
        protected int checkMade = 0;
        /// <summary>
        /// Cart code sent with each quantity. While it is empty, ShowItem opens the cart panel for
        /// lines that use shelves.
        /// </summary>
        protected string _cartSavedCode = "";
        /// <summary>
        /// Sent with each line as ScanedOrTyped and Barcode. They become 0 and the scanned text
        /// when a barcode is entered, and go back to 1 and empty when the arrow buttons or a
        /// completed line move to another line.
        /// </summary>
        protected int _scannedOrTyped = 1;
        protected string _scanedBarcode = string.Empty;

        /// <summary>
        /// Position in _itemIds of the line on screen.
        /// </summary>
        protected int DocIndex = 0;

        public fSaleCollectingForm()
        {
            // Controls are built first. When LocalData.IsApplicationRunning is false, the
            // constructor stops here with no data loaded and no server call.
            InitializeComponent();
            if (!LocalData.IsApplicationRunning) return;

            WMSUtils.DoInitializeForm(this);

            ControlLoad();
            LoadedDocument.Document.SaleActionType = 1;
        }

        protected virtual void ControlLoad()
        {
            if (LoadedDocument.Document != null)
            {
                // The header shows the document number, then the date as day.month.two-digit year
                // followed by "г.".
                string headerDescription = string.Format("{0} / {1:dd.MM.yy}г.", LoadedDocument.Document.DocumentNo, LoadedDocument.Document.DocumentDate);
                lblDocNo.Text = headerDescription;

                string fieldDescription = string.Format("{0}:{1}",
                    ResourceManager.GetResource("lblContragentName", "SaleDocumentForm", "Контрагент"),
                    LoadedDocument.Document.ContragentName);

                // An empty id with 1 returns the list of open line ids. The line itself is then
                // loaded by its id with 0.
                uDocumentLinesResult linesResult = LinesLoad("", 1);
                _itemIds = linesResult.DocLinesId;
                // With a null or empty id list, no line is shown and the line panel is hidden.
                if (_itemIds != null && _itemIds.Count() > 0)
                {

                    uDocumentLinesResult item = LinesLoad(_itemIds.FirstOrDefault(), 0);
                    tbBCode.Focus();
                    ShowItem(item.DocLines.FirstOrDefault());
                }
                else
                {
                    linePanel.Visible = false;
                }
                // The multiple-pieces warning is shown only for the first line loaded here. Lines
                // opened later do not repeat it.
                if (_item != null && _item.OrderMultiple > 1)
                {
                    MessageBox.Show("В опаковката може да има повече от една бройка!", "Внимание!", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

            }
        }

        /// <summary>
        /// Builds the line query for this document and business group. Callers pass an empty id
        /// with 1 to get DocLinesId, and an item id with 0 to get that line in DocLines. Unlike
        /// SearchLine, it sends isSale 1 and shows no loading indicator.
        /// </summary>
        protected virtual uDocumentLinesResult LinesLoad(string barcode, int isSelected)
        {
            string url = string.Format("{0}api/Master/GetDocumentLines_New?", WebAPI.UrlHost);
            DocumentLineRequest request = new DocumentLineRequest();
            request.documentId = LoadedDocument.Document.HeaderId;
            request.bgId = LocalData.BussinesGroup_Id;
            request.itemId = barcode;
            request.isSale = 1;
            request.Type = isSelected;
            request.IsCombined = LoadedDocument.Document.IsCombined;
            request.ActionType = LoadedDocument.Document.ActionType;

            return WebAPI.uSearchDocument(url, request);
        }

        protected virtual void ShowItem(DocumentLineItem item)
        {
            // A null line hides the whole line panel. Any other line becomes _item, and every
            // control on the panel is reset for it.
            if (item != null)
            {
                #region showpanel

                _item = item;
                if (item.UseShelfs)
                {
                    // The cart panel opens only while no cart code is saved. Once a code is saved,
                    // btnNewCart is the way to change it.
                    if (string.IsNullOrEmpty(_cartSavedCode))
                    {
                        panelCart.Visible = true;
                        tbCartCode.Focus();
                        tbCartCode.SelectAll();
                    }
                    btnNewCart.Visible = true;
                }
                else
                {
                    btnNewCart.Visible = false;
                    panelCart.Visible = false;
                }

                #endregion

                lbItemId.Text = item.ItemId;
                lbItemDescription.Text = _item.Description;
                // Quantities are shown with no decimals, so 3.0 appears as "3 бр.".
                lbDocQuantyNum.Text = String.Format("{0:0} бр.", _item.DocumentQuantity);
                lbCheckedQuantyNum.Text = String.Format("{0:0} бр.", _item.CollectedQuantity);

                // The pending quantity goes back to "0", which the Enter handlers treat as nothing
                // to send.
                tbQuanty.Text = "0";
                if (!string.IsNullOrEmpty(item.Description2))
                {
                    lblDescription2.Text = item.Description2;
                    lblDescription2.Visible = true;
                }
                else lblDescription2.Visible = false;

                // A shelf line waits for its shelf scan: the expected shelf is loaded and the
                // quantity panel stays hidden until the shelf matches. Other lines open the
                // quantity box at once.
                if (item.UseShelfs == true)
                {
                    LoadExistingLocation(item.ItemId);
                    System.Media.SystemSounds.Asterisk.Play();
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

                // Both indicators return to unconfirmed and the check flags are cleared, so every
                // shown line starts unconfirmed, including one reloaded after a send. IsCode is
                // not cleared here.
                lblItemIndicator.BackColor = Color.Salmon;
                lblShelfIndicator.BackColor = Color.Salmon;

                ShelfChecked = false;
                ItemChecked = false;
                IsShefl = false;
            }
            else linePanel.Visible = false;
        }

        protected virtual void LoadExistingLocation(string ItemId)
        {
            // With no location for this item _shelfCode is cleared, so no shelf is accepted.
            List<ItemsLocationResult> result = LocationManager.ItemsLoacation(ItemId);
            // With several locations, the first in ShelfCode sort order is the one expected; of
            // "B2" and "A7", "A7" is used.
            if (result.Count > 0)
            {
                ItemsLocationResult location = result.OrderBy(l => l.ShelfCode).FirstOrDefault();
                lblSCode.Visible = true;
                lblSCode.Text = String.Format("{0}:{1}/ {2}", ResourceManager.GetResource("lblSCode", "SaleDocumentForm", "Рафт"), location.ShelfCode, location.ShelfDescription);
                _shelfCode = location.ShelfCode;
            }
            else
            {
                lblSCode.Visible = false;
                _shelfCode = null;
            }
        }

        /// <summary>
        /// Asks the server whether the barcode belongs to the current line's item. The reply is XML
        /// whose root's first child holds an integer code, which callers compare with
        /// RequestResult.Succes. A reply that is not XML, or holds no integer, throws;
        /// tbBCodeKeyDownEnter catches and logs it.
        /// </summary>
        protected virtual int CheckItem(string barcode)
        {
            // The scanned barcode is URL-escaped because it is raw scanner text. The item id is
            // inserted as it is.
            string url = string.Format("{0}api/Document/ValidateItemByBarcode?itemCode={1}&itemId={2}&bgId={3}",
                WebAPI.UrlHost, Uri.EscapeDataString(barcode), _item.ItemId, LocalData.BussinesGroup_Id);

            string result = WebAPI.Call(url);

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(result);

            return int.Parse(xmlDoc.DocumentElement.FirstChild.InnerText);
        }

        protected virtual void AddQuantyToUntrackableItem()
        {
            // The label's item id acts as the guard: with it empty nothing is sent. A blank box
            // only gets a message.
            string itemId = lbItemId.Text;
            if (!string.IsNullOrEmpty(tbQuanty.Text))
            {
                decimal tempQuanty = 0;
                bool answered = false;
                try
                {
                    tempQuanty = decimal.Parse(tbQuanty.Text);
                    if (!string.IsNullOrEmpty(itemId))
                    {
                        // The running total may not pass the document quantity. With 10 on the
                        // document, 7 collected and nothing pending, 3 is accepted (7 + 3 + 0 =
                        // 10), while 4 is refused before any call.
                        if ((_item.CollectedQuantity + tempQuanty + _currentQuanty) <= _item.DocumentQuantity)
                        {
                            // The pending amount is raised before the send because
                            // SendTheLineQuanty reads it. Each failing branch below takes it back
                            // or resets it.
                            _currentQuanty += tempQuanty;
                            int result;
                            // The calls differ only in their flags. locationDirection is 1 when
                            // DocumentType is 0 and 0 otherwise. The last argument is 1 only when
                            // checkMade was 1, and checkMade flips with each send.
                            if (_item.UseShelfs)
                            {
                                if (checkMade == 1)
                                {
                                    if (LoadedDocument.Document.DocumentType == 0)
                                        result = SendTheLineQuanty(LocationManager.Shelf, 1, 0, 1);
                                    else
                                        result = SendTheLineQuanty(LocationManager.Shelf, 0, 0, 1);

                                    checkMade = 0;
                                }
                                else
                                {
                                    if (LoadedDocument.Document.DocumentType == 0)
                                        result = SendTheLineQuanty(LocationManager.Shelf, 1, 0, 0);
                                    else
                                        result = SendTheLineQuanty(LocationManager.Shelf, 0, 0, 0);

                                    checkMade = 1;
                                }
                            }
                            else
                            {
                                if (checkMade == 1)
                                {
                                    if (LoadedDocument.Document.DocumentType == 0)
                                        result = SendTheLineQuanty(LocationManager.Shelf, 1, 1, 1);
                                    else
                                        result = SendTheLineQuanty(LocationManager.Shelf, 0, 1, 1);

                                    checkMade = 0;
                                }
                                else
                                {
                                    if (LoadedDocument.Document.DocumentType == 0)
                                        result = SendTheLineQuanty(LocationManager.Shelf, 1, 1, 0);
                                    else
                                        result = SendTheLineQuanty(LocationManager.Shelf, 0, 1, 0);

                                    checkMade = 1;
                                }
                            }


                            answered = true;
                            // Only the listed failure codes are handled apart. Any other code,
                            // success included, goes to the default branch.
                            switch (result)
                            {
                                // A DBError takes the entry back, as nothing was booked, and
                                // reloads the line from the server so the quantities on screen
                                // match what was stored.
                                case (int)Enumerators.RequestResult.DBError:
                                    System.Media.SystemSounds.Asterisk.Play();
                                    MessageBox.Show(ResourceManager.GetResource("msgQuantityExceedCheck", "SaleDocumentForm", "Въведените количества на този артикул надвишават очакваните количества по документ! Потвърдете отново заявката!"));
                                    _currentQuanty -= tempQuanty;
                                    ShowItem(LinesLoad(_item.ItemId, 0).DocLines.FirstOrDefault());
                                    break;
                                case (int)Enumerators.RequestResult.GeneralError:
                                    System.Media.SystemSounds.Asterisk.Play();
                                    MessageBox.Show(ResourceManager.GetResource("msgSavingError", "SaleDocumentForm", "Грешка при записването!"));
                                    _currentQuanty -= tempQuanty;
                                    tbBCode.Focus();
                                    break;
                                case (int)Enumerators.RequestResult.NoConnection:
                                    System.Media.SystemSounds.Asterisk.Play();
                                    MessageBox.Show(ResourceManager.GetResource("msgNoConnection", "SaleDocumentForm", "Проблем с връзката ви с интернет!"));
                                    _currentQuanty -= tempQuanty;
                                    tbBCode.Focus();
                                    break;
                                // Here the whole pending quantity is dropped rather than just this
                                // entry, and the line is reloaded from the server.
                                case (int)Enumerators.RequestResult.NAAvailableItem:
                                    System.Media.SystemSounds.Asterisk.Play();
                                    MessageBox.Show(ResourceManager.GetResource("msgNotAvailableItem", "SaleDocumentForm", "Няма наличен артикул с този номер в склада!"));
                                    tbBCode.Focus();
                                    tbBCode.Text = "";
                                    _currentQuanty = 0;
                                    ShowItem(LinesLoad(_item.ItemId, 0).DocLines.FirstOrDefault());
                                    break;
                                case (int)Enumerators.RequestResult.Failed:
                                    System.Media.SystemSounds.Asterisk.Play();
                                    MessageBox.Show(ResourceManager.GetResource("msgNotValidQuantity", "SaleDocumentForm", "Количеството на добавените артикули е по-голямо от количеството на документа!"));
                                    _currentQuanty -= tempQuanty;
                                    ShowItem(LinesLoad(_item.ItemId, 0).DocLines.FirstOrDefault());
                                    break;
                                // The line is complete when the collected quantity as loaded plus
                                // what was just sent reaches the document quantity, for example 7
                                // + 3 = 10. Its id then leaves _itemIds.
                                default:
                                    checkMade = 0;
                                    bool itemRemoved = false;
                                    if (_item.CollectedQuantity + _currentQuanty == _item.DocumentQuantity)
                                    {
                                        _itemIds.Remove(_item.ItemId);
                                        itemRemoved = true;
                                    }
                                    tbBCode.Focus();
                                    tbBCode.Text = "";
                                    _currentQuanty = 0;
                                    // When the last open id was removed, the panel is hidden and
                                    // no further line is loaded.
                                    if (itemRemoved && _itemIds.Count() == 0)
                                    {
                                        linePanel.Visible = false;
                                        return;
                                    }
                                    uDocumentLinesResult lineResult = new uDocumentLinesResult();
                                    // An unfinished line is reloaded so its CollectedQuantity
                                    // includes the send, with _currentQuanty starting again at 0.
                                    if (!itemRemoved) lineResult = LinesLoad(_item.ItemId, 0);
                                    else
                                    {
                                        // After a removal the later entries shift down, so
                                        // stepping DocIndex back shows the line before the
                                        // completed one. With ids [A, B, C] and B at index 1
                                        // completed, the list becomes [A, C] and A at index 0 is
                                        // shown.
                                        if (0 < DocIndex)
                                        {
                                            DocIndex -= 1;
                                            lineResult = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                                            tbBCode.Focus();
                                            _scannedOrTyped = 1;
                                            _scanedBarcode = string.Empty;
                                        }
                                        else
                                        {
                                            // At index 0, the open ids are fetched again from the
                                            // server and the first one returned is shown.
                                            DocIndex = 0;
                                            uDocumentLinesResult results = LinesLoad("", 1);
                                            lineResult = LinesLoad(results.DocLinesId.FirstOrDefault(), 0);
                                        }

                                    }
                                    ShowItem(lineResult.DocLines.FirstOrDefault());
                                    break;

                            }
                        }
                        else
                        {
                            // The refused amount stays selected in the box so it can be retyped;
                            // nothing was added or sent.
                            System.Media.SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgNotValidQuantity", "SaleDocumentForm", "Количеството на добавените артикули е по-голямо от количеството на документа!"));
                            tbQuanty.SelectAll();
                            return;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Media.SystemSounds.Asterisk.Play();
                    // Once the server has answered, what failed is the reload of the line, and the
                    // branch of the answer has already kept, taken back or reset the entry.
                    if (answered)
                    {
                        MessageBox.Show(ResourceManager.GetResource("msgDownloadError", "SaleDocumentForm", "Има проблем с изтеглянето на данните!"));
                        // The line is not shown again, so the box is cleared as ShowItem clears it,
                        // and the next item scan does not send the same entry again.
                        tbQuanty.Text = "0";
                    }
                    else
                    {
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidQuantity", "SaleDocumentForm", "Невалидно количество!"));
                        // If decimal.Parse failed, tempQuanty is still 0 and _currentQuanty is
                        // unchanged. If the send itself threw, this undoes the raise made before
                        // the call.
                        _currentQuanty -= tempQuanty;
                    }
                    tbQuanty.SelectAll();
                    return;
                }
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgQuantityNotentered", "SaleDocumentForm", "Не сте въвели количесто!"));
            }
        }

        protected virtual int SendTheLineQuanty(string shelfId, int locationDirection, int useShelf, int checkBeforeAdd)
        {
            // Sends the pending quantity for the current line, together with the saved cart and
            // the shelf the caller passes. With nothing pending it returns GeneralError without a
            // call, which AddQuantyToUntrackableItem shows as a saving error.
            if (_currentQuanty != 0)
            {
                // CheckedQuantity carries the collected total as last loaded and Current carries
                // the amount being added, so the server receives both.
                var line = new TorlaNix.Models.DocumentLine
                {
                    Item = new TorlaNix.Models.Item { ItemId = _item.ItemId },
                    DocumentQuantity = _item.DocumentQuantity,
                    CheckedQuantity = _item.CollectedQuantity,
                    Current = _currentQuanty,
                    Barcode = _scanedBarcode,
                    ScanedOrTyped = _scannedOrTyped,
                    CheckBeforeAdd = checkBeforeAdd,
                    LineDetail_Id = null
                };

                var body = new UntrackableInsertRequest
                {
                    DocId = LoadedDocument.Document.HeaderId,
                    BussinesgroupId = LocalData.BussinesGroup_Id,
                    UserId = LocalData.User_Id,
                    ShelfId = shelfId,
                    LocationDirection = locationDirection,
                    UseShelf = useShelf,//0 is false, 1 is true
                    Item = line,
                    ActionType = 1, //1 is sale 0 is purchase
                    CartCode = _cartSavedCode
                };

                string url = string.Format("{0}api/Document/InsertUntrackableDocumentLine?", WebAPI.UrlHost);

                // DoEvents processes waiting window messages, so the loading indicator can be
                // drawn before the call blocks the UI thread.
                Loading.Start();
                Application.DoEvents();
                string result;
                bool isSuccess = WebAPI.SendNewQuanty(url, body, out result);
                Loading.Close();
                // A false isSuccess from SendNewQuanty is reported as NoConnection; otherwise the
                // reply text must be an integer result code, or int.Parse throws.
                if (!isSuccess)
                {
                    return (int)Enumerators.RequestResult.NoConnection;
                }
                return int.Parse(result);
            }
            else return (int)Enumerators.RequestResult.GeneralError;
        }

        /// <summary>
        /// isSale is 0 here, while LinesLoad sends 1; an empty barcode returns null, which
        /// LoadDirectItem reports as no such item.
        /// </summary>
        protected virtual uDocumentLinesResult SearchLine(string barcode, int isSelected)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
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

                uDocumentLinesResult result = WebAPI.uSearchDocument(url, request);
                Loading.Close();

                return result;
            }
            else return null;
        }

        protected virtual void LoadDirectItem(string barcode, int isSelected)
        {
            // Jumps to the line for a barcode that did not validate as the current item. The
            // server search gives the line, its item id is looked up in _itemIds ignoring case,
            // and DocIndex is set to its position.
            uDocumentLinesResult result = SearchLine(barcode, isSelected);
            if (result != null && result.DocLines != null)
            {
                // A returned line with an empty Id means the document has no line for this
                // barcode.
                if (!string.IsNullOrEmpty(result.DocLines.FirstOrDefault().Id))
                {
                    string listedItemId = _itemIds.Where(i => i.ToUpper() == result.DocLines.FirstOrDefault().ItemId.ToUpper()).FirstOrDefault();
                    // A line the server knows but that is no longer among the open ids gets the
                    // message that it has reached its document quantity.
                    if (!string.IsNullOrEmpty(listedItemId))
                    {
                        for (int i = 0; i < _itemIds.Count; i++)
                        {
                            if (_itemIds.ToArray()[i].ToUpper().Equals(result.DocLines.FirstOrDefault().ItemId.ToUpper()))
                            {
                                DocIndex = i;
                                uDocumentLinesResult item = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                                tbBCode.Focus();
                                ShowItem(item.DocLines.FirstOrDefault());
                                // These must follow ShowItem, which resets the indicator and
                                // ItemChecked. The box is set to 1, so the next Enter or scan
                                // sends one piece for this line.
                                lblItemIndicator.BackColor = Color.LawnGreen;
                                ItemChecked = true;
                                tbQuanty.Text = "1";
                                break;
                            }

                        }

                    }
                    else
                    {
                        System.Media.SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgLimitEnter", "SaleDocumentForm", "Този артикул е достигнал нужните по документ бройки!"));
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                        return;
                    }
                }
                else
                {
                    System.Media.SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNoItemInDocument", "SaleDocumentForm", "Няма такъв артикул в документът!"));
                    tbQuanty.Focus();
                    tbQuanty.SelectAll();
                }
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNoItemInDocument", "SaleDocumentForm", "Няма такъв артикул в документът!"));
                tbQuanty.Focus();
                tbQuanty.SelectAll();
            }
        }

        protected virtual int EndDocument()
        {
            // Closes the document on the server by its DocumentID. btnConfirmClick takes a return
            // of 0 as success.
            string url = string.Format("{0}api/Document/EndDocument?", WebAPI.UrlHost);
            ClosingInfo info = new ClosingInfo();

            info.BusinessgroupId = LocalData.BussinesGroup_Id;
            info.UserId = LocalData.User_Id;
            info.DocumentId = LoadedDocument.Document.DocumentID;

            return WebAPI.CloseDocument(url, info);
        }

        protected virtual void SaveCartCode()
        {
            // A code is accepted only when both '^' and '#' were seen since the flags were last
            // cleared. The flags are shared with the barcode box, and '#' is not swallowed, so it
            // stays in the saved code. Neither flag is cleared here.
            if (IsCode && IsShefl)
            {
                _cartSavedCode = tbCartCode.Text;
                tbCartCode.Text = string.Empty;
                panelCart.Visible = false;
                tbBCode.Focus();
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNotValidCartCode", "SaleCollectingForm", "Невалиден код на количка!"));
                tbCartCode.Focus();
                tbCartCode.SelectAll();
            }
        }

        #region Events

        private void btnEnd_Click(object sender, EventArgs e)
        {
            btnEndClick();
        }

        private void btnStat_Click(object sender, EventArgs e)
        {
            btnStatClick();
        }

        private void tbBCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbBCodeKeyDownEnter();
            }
        }

        private void tbQuanty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbQuantyKeyDownEnter();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            btnNextClick();
        }

        private void btnPrevios_Click(object sender, EventArgs e)
        {
            btnPreviosClick();
        }

        private void btnEndDocument_Click(object sender, EventArgs e)
        {
            btnEndDocumentClick();
        }

        private void tbBCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '^' is swallowed so it never reaches the text, while '#' is typed into the box. The
            // shelf text later compared with _shelfCode therefore contains that '#'.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                IsCode = true;
            }
            if (e.KeyChar == '#')
            {
                IsShefl = true;
            }
        }

        private void tbQuanty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A '^' in the quantity box moves focus to the barcode box with its text selected, so
            // the scanned code lands there instead of in the quantity.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                IsCode = true;
                tbBCode.SelectAll();
                tbBCode.Focus();
                tbBCode.Focus();
            }
        }

        private void btnCancelEnd_Click(object sender, EventArgs e)
        {
            btnCancelEndClick();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            btnConfirmClick();
        }

        private void tbCartCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SaveCartCode();
            }
        }

        private void tbCartCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rule as in the barcode box, setting the shared flags that SaveCartCode checks.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                IsCode = true;

            }
            if (e.KeyChar == '#')
            {
                IsShefl = true;
            }
        }

        private void btnSaveCartCode_Click(object sender, EventArgs e)
        {
            SaveCartCode();
        }

        private void btnNewCart_Click(object sender, EventArgs e)
        {
            // Reopens the cart panel to scan another cart. The old code stays in _cartSavedCode
            // until a new one is accepted.
            panelCart.Visible = true;
            tbCartCode.Focus();
            tbCartCode.SelectAll();
        }
        #endregion

        #region OverridableMethods
        protected virtual void btnEndClick()
        {
            // The loaded document is dropped before the menu opens, without EndDocument being
            // called for it.
            LoadedDocument.Document = new DocumentHeader();
            Switcher.Switch((int)Enumerators.FormTypes.MenuForm, this);
        }

        protected virtual void btnStatClick()
        {
            Switcher.Switch(new StastisticsForm((int)Enumerators.StatisticType.CurrentDocument), this);
        }
        protected virtual void tbBCodeKeyDownEnter()
        {
            // Enter in the barcode box is handled in one of three ways, chosen by the prefix
            // flags: an item code ('^' without '#'), a shelf scan for a shelf line whose shelf is
            // not yet confirmed, and anything else, which is validated as an item. A barcode that
            // fails validation is taken as another item's barcode: the current line's pending
            // quantity is sent first, then LoadDirectItem jumps to the matching line.
            try
            {
                int itemCode;
                string barcode;
                if (IsCode && !IsShefl)
                {
                    itemCode = CheckItem(tbBCode.Text);
                    if (itemCode == (int)Enumerators.RequestResult.Succes)
                    {
                        lblItemIndicator.BackColor = Color.LawnGreen;
                        ItemChecked = true;
                        barcode = tbBCode.Text;
                        tbBCode.Text = string.Empty;

                        // For a shelf line whose shelf is not confirmed yet, the item only turns
                        // green; the quantity waits for the shelf scan.
                        if (_item.UseShelfs && !ShelfChecked)
                        {

                        }
                        else
                        {
                            // A pending quantity of "0" is not sent.
                            if (_item.UseShelfs && ShelfChecked && tbQuanty.Text != "0")
                                AddQuantyToUntrackableItem();
                            else if (!_item.UseShelfs && tbQuanty.Text != "0") AddQuantyToUntrackableItem();
                            // Each repeat scan of the item first sends the quantity pending in the
                            // box. That can reload the line through ShowItem and clear the checks,
                            // so the item is marked again here and one new piece is left pending.
                            // Scanning the same item three times sends 1 twice and leaves 1 in the
                            // box.
                            lblItemIndicator.BackColor = Color.LawnGreen;
                            ItemChecked = true;
                            tbQuanty.Text = "1";
                            tbQuanty.SelectAll();
                            tbQuanty.Focus();
                            // These are set after the send, so the piece left pending is reported
                            // with this scan's barcode.
                            _scannedOrTyped = 0;
                            _scanedBarcode = barcode;
                        }
                    }
                    else
                    {
                        barcode = tbBCode.Text;
                        if (_item.UseShelfs && ShelfChecked)
                            AddQuantyToUntrackableItem();
                        else if (!_item.UseShelfs) AddQuantyToUntrackableItem();
                        _scannedOrTyped = 0;
                        _scanedBarcode = barcode;
                        LoadDirectItem(barcode, 0);
                    }
                    // IsCode is cleared after every item-code Enter, whatever the outcome.
                    tbQuanty.SelectAll();
                    IsCode = false;
                }
                else if (IsShefl && _item.UseShelfs && !ShelfChecked)
                {
                    // The shelf must match exactly, case included. With no location loaded,
                    // _shelfCode is null and every shelf scan is refused.
                    if (!string.IsNullOrEmpty(_shelfCode) && _shelfCode.Equals(tbBCode.Text))
                    {
                        lblShelfIndicator.BackColor = Color.LawnGreen;
                        ShelfChecked = true;
                        // LocationManager.Shelf is the shelf id passed with each send for this
                        // line.
                        LocationManager.Shelf = tbBCode.Text;
                        tbBCode.Text = string.Empty;
                        if (!_item.ItemTracking)
                        {
                            panelQuanty.Visible = true;
                            // When the item was scanned before the shelf, one piece is pre-filled;
                            // otherwise the box keeps "0".
                            if (ItemChecked) tbQuanty.Text = "1";
                            tbQuanty.SelectAll();
                            tbQuanty.Focus();
                        }
                        else
                        {
                            // Serial-tracked items continue in SerialNumsForm instead of the
                            // quantity box.
                            Switcher.Switch(new SerialNumsForm(_item), this);
                        }

                        tbQuanty.SelectAll();
                        tbQuanty.Focus();
                    }
                    else
                    {
                        System.Media.SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidShelf", "SaleDocumentForm", "Невалиден рафт!"));
                        tbBCode.Text = string.Empty;
                        tbBCode.Focus();
                    }

                    // IsShefl is cleared whether the shelf matched or not.
                    IsShefl = false;
                }
                else
                {
                    // Unlike the item-code branch, a successful check here sends nothing and
                    // leaves the quantity box as it is.
                    itemCode = CheckItem(tbBCode.Text);
                    if (itemCode == (int)Enumerators.RequestResult.Succes)
                    {
                        lblItemIndicator.BackColor = Color.LawnGreen;
                        ItemChecked = true;
                        tbBCode.Text = string.Empty;
                        tbBCode.Focus();


                        if (_item.UseShelfs && !ShelfChecked)
                        {
                        }
                        else
                        {
                            if (!_item.ItemTracking)
                            {
                                panelQuanty.Visible = true;
                                tbQuanty.SelectAll();
                                tbQuanty.Focus();

                            }
                            else
                            {
                                Switcher.Switch(new SerialNumsForm(_item), this);
                            }
                        }
                    }
                    else
                    {
                        barcode = tbBCode.Text;
                        if (_item.UseShelfs && ShelfChecked) AddQuantyToUntrackableItem();
                        else if (!_item.UseShelfs) AddQuantyToUntrackableItem();
                        _scannedOrTyped = 0;
                        _scanedBarcode = barcode;
                        LoadDirectItem(barcode, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any server call above are logged with the barcode text and shown as
                // one general message.
                List<string> para = new List<string>();
                para.Add(tbBCode.Text);
                LogManager.WriteLog(ex, "tbCode/KeyDown/Sale", para);
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParam", "SaleDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void tbQuantyKeyDownEnter()
        {
            try
            {
                // "0" and an empty box do nothing. A shelf line needs its shelf confirmed before
                // its quantity is sent.
                if (tbQuanty.Text != "0" && !string.IsNullOrEmpty(tbQuanty.Text))
                {
                    if (_item.UseShelfs && ShelfChecked)
                    {
                        AddQuantyToUntrackableItem();
                    }
                    else if (_item.UseShelfs && !ShelfChecked)
                    {
                        System.Media.SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgNoShelfVerified", "SaleDocumentForm", "Не сте потвръдили рафт!"));
                        tbBCode.Text = string.Empty;
                        tbBCode.Focus();
                    }
                    else
                    {
                        AddQuantyToUntrackableItem();
                    }
                }
            }
            catch (Exception ex)
            {
                List<string> para = new List<string>();
                para.Add(tbQuanty.Text);
                LogManager.WriteLog(ex, "tbQuanty/KeyDown/Sale", para);
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParam", "SaleDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }

        }

        protected virtual void btnNextClick()
        {
            // Steps forward in _itemIds; at the last entry it only refocuses, so with 3 ids and
            // DocIndex 2 nothing loads. The quantity in the box is not sent, and ShowItem resets
            // it to "0".
            if (_itemIds.Count > DocIndex + 1)
            {
                DocIndex += 1;
                uDocumentLinesResult item = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                tbBCode.Focus();
                ShowItem(item.DocLines.FirstOrDefault());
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
                else
                {
                    tbBCode.Focus();
                }
            }
        }
        protected virtual void btnPreviosClick()
        {
            // Steps back in _itemIds and stops at index 0. As with Next, a pending quantity in the
            // box is discarded, not sent.
            if (0 < DocIndex)
            {
                DocIndex -= 1;
                uDocumentLinesResult item = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                tbBCode.Focus();
                ShowItem(item.DocLines.FirstOrDefault());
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
                else
                {
                    tbBCode.Focus();
                }
            }
        }

        protected virtual void btnEndDocumentClick()
        {
            // Only opens the confirmation panel; the document is closed from btnConfirmClick.
            pnEndConfirm.Visible = true;
            pnEndConfirm.Focus();
            System.Media.SystemSounds.Asterisk.Play();
            lblConfirmMessage.Text = ResourceManager.GetResource("msgSureWithClosing", "SaleDocumentForm", "Сигурни ли сте, че искате да приключите проверката на този документ!");
        }

        protected virtual void btnCancelEndClick()
        {
            pnEndConfirm.Visible = false;
            tbBCode.Focus();
        }

        protected virtual void btnConfirmClick()
        {
            // Only a result of 0 drops the document and opens the menu. Otherwise the confirmation
            // panel stays open, so the close can be tried again.
            if (EndDocument() == 0)
            {
                LoadedDocument.Document = new DocumentHeader();
                Switcher.Switch((int)Enumerators.FormTypes.MenuForm, this);
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgErrorConnection", "SaleDocumentForm", "Грешка! Проверете връзката си с интернет!"));
            }
        }
        #endregion

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            Switcher.Minimize(this);
        }




    }
}
