/*
 * Runs the line-by-line check of a loaded sale document against a web API. It loads the ids of the
 * open lines, shows one line at a time, and asks the user to confirm the item by barcode and, for
 * lines that use shelves, to confirm the shelf. Quantities are then booked to the server. A '^' or
 * '#' keyed into the barcode box sets IsCode or IsShefl, and these flags pick the branch
 * tbBCodeKeyDownEnter takes; Enter in the quantity box books directly. Booking runs through
 * AddQuantyToUntrackableItem, which keeps a running _currentQuanty, sends it with
 * SendTheLineQuanty, then reloads the line or moves to another one. Each line switch goes through
 * ShowItem, which resets the checked flags, so callers set flags only after it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using TorlaNix.Models;
using TorlaNix.Controlls;
using BasePackage.Models;
using System.Xml;
using System.Xml.Serialization;
using TorlaNix.Pages;

namespace TorlaNix.Pages
{
    public partial class SaleDocumentForm : fBase
    {

        /// <summary>
        /// Ids of the document lines still open, in server order, from a Type 1 request in
        /// ControlLoad. An id is removed once its line reaches the document quantity, and DocIndex
        /// points into this list.
        /// </summary>
        protected List<string> _itemIds;
        /// <summary>
        /// Barcode that AddNewBarcode attaches to the item chosen in lsbLinesIds; it is cleared
        /// after every attempt, whatever the outcome.
        /// </summary>
        protected string _newBarcode;
        /// <summary>
        /// Shelf code picked by LoadExistingLocation for the shown item. A scanned shelf must equal
        /// it exactly, and it is null when the item has no location.
        /// </summary>
        protected string _shelfCode;
        /// <summary>
        /// Line currently on screen; only ShowItem assigns it, and only with a non-null line, so
        /// after the last line it keeps the previous one.
        /// </summary>
        protected DocumentLineItem _item;

        /// <summary>
        /// Both flags are reset to false by ShowItem and set by a successful item or shelf scan.
        /// Booking for a shelf line waits until ShelfChecked is true.
        /// </summary>
        protected bool ItemChecked = false;
        protected bool ShelfChecked = false;

        /// <summary>
        /// Set by the KeyPress handlers when '#' or '^' is keyed into a box; tbBCodeKeyDownEnter
        /// reads them to choose between item scan, shelf scan and plain entry.
        /// </summary>
        protected bool IsShefl = false;
        protected bool IsCode = false;

        /// <summary>
        /// Quantity of the entry being booked. It is added before sending, because
        /// SendTheLineQuanty sends this field, taken back when the server refuses, and set to 0
        /// after success.
        /// </summary>
        protected decimal _currentQuanty = 0;
        /// <summary>
        /// Alternates the CheckBeforeAdd value sent to the server. A send made with 0 leaves it at
        /// 1, so after a refused answer the next attempt goes with 1. Success sets it back to 0.
        /// </summary>
        protected int checkMade = 0;

        /// <summary>
        /// Sent as ScanedOrTyped and Barcode with each booked line. Navigation sets them to 1 and
        /// empty; a scan sets them to 0 and the scanned text.
        /// </summary>
        protected int _scannedOrTyped = 1;
        protected string _scanedBarcode = string.Empty;
        /// <summary>
        /// Position in _itemIds of the shown line, kept within 0 and Count - 1 by the navigation
        /// buttons.
        /// </summary>
        protected int DocIndex = 0;

        public SaleDocumentForm()
        {
            InitializeComponent();
            // When the application is not running, the constructor stops after building the
            // controls, so no server call or document access happens.
            if (!LocalData.IsApplicationRunning)
                return;
            WMSUtils.DoInitializeForm(this);
            ControlLoad();
            // Runs after ControlLoad, so the first line has already been requested before the sale
            // action type is reset.
            LoadedDocument.Document.SaleActionType = 0;
        }
      
        #region Methods

        /// <summary>
        /// Fills the header label, asks the server for the list of open line ids, and shows the
        /// first one. With no open lines, the line panel is hidden and only the end-document button
        /// is left.
        /// </summary>
        protected virtual void ControlLoad()
        {
            if (LoadedDocument.Document != null)
            {
                
                // The document number and the date as dd.MM.yy, followed by "г."; for example,
                // number 123 dated 5 March 2024 shows "123 / 05.03.24г.".
                string docNo = string.Format("{0} / {1:dd.MM.yy}г.",LoadedDocument.Document.DocumentNo,LoadedDocument.Document.DocumentDate );
                lblDocNo.Text = docNo;
                lblDocNo.Visible = true;
                string contragentName = string.Format("{0}:{1}", ResourceManager.GetResource("lblContragentName", "SaleDocumentForm", "Контрагент"), LoadedDocument.Document.ContragentName);

                // Type 1 with an empty id returns only the id list (DocLinesId); DocLines is not
                // read from this answer.
                _itemIds = LinesLoad("", 1).DocLinesId;

                    // Lets the form paint the header before the next blocking request.
                    Application.DoEvents();

                if (_itemIds != null && _itemIds.Count() > 0)
                {
                    // Type 0 with an item id returns that line in DocLines; only the first entry
                    // is shown.
                    var lineResult = uLinesLoad(_itemIds.FirstOrDefault(), 0);
                    tbBCode.Focus();
                    ShowItem(lineResult.DocLines.FirstOrDefault());
                }
                else
                {
                    linePanel.Visible = false;
                    btnEndDocument.Visible = true;
                }
            }
        }


        /// <summary>
        /// Builds a DocumentLineRequest for the loaded document with isSale 1 and sends it
        /// synchronously. Callers pass Type 0 with an item id to get one line, Type 1 with an empty
        /// id to get the open-line ids, or Type 3 for the id list of the new-barcode dialog.
        /// </summary>
        protected virtual uDocumentLinesResult LinesLoad(string barcode, int isSelected)
        {
            string url = string.Format("{0}api/Master/GetDocumentLines_New?", WebAPI.UrlHost);
            DocumentLineRequest model = new DocumentLineRequest();
            model.documentId = LoadedDocument.Document.HeaderId;
            model.bgId = LocalData.BussinesGroup_Id;
            model.itemId = barcode;
            model.isSale = 1;
            model.Type = isSelected;
            model.IsCombined = LoadedDocument.Document.IsCombined;
            model.ActionType = LoadedDocument.Document.ActionType;
            
            return WebAPI.uSearchDocument(url, model);
        }

        /// <summary>
        /// Sends the same request as LinesLoad, with the same fields and values; only ControlLoad
        /// uses it, for the first line.
        /// </summary>
        protected virtual uDocumentLinesResult uLinesLoad(string barcode, int isSelected)
        {
            string url = string.Format("{0}api/Master/GetDocumentLines_New?", WebAPI.UrlHost);
            DocumentLineRequest model = new DocumentLineRequest();
            model.documentId = LoadedDocument.Document.HeaderId;
            model.bgId = LocalData.BussinesGroup_Id;
            model.itemId = barcode;
            model.isSale = 1;
            model.Type = isSelected;
            model.IsCombined = LoadedDocument.Document.IsCombined;
            model.ActionType = LoadedDocument.Document.ActionType;

            return WebAPI.uSearchDocument(url, model);
        }
        

        /// <summary>
        /// Puts a line on screen and resets the per-line state: the quantity box goes to "0", both
        /// indicators turn salmon, and ShelfChecked, ItemChecked and IsShefl become false. IsCode
        /// is left as it was. A null line means nothing is left to show, so the panel is hidden and
        /// the end button is offered.
        /// </summary>
        public virtual void ShowItem(DocumentLineItem item)
        {
            if (item != null)
            {
                _item = item;
                lbItemId.Text = item.ItemId;
                lbItemDescription.Text = item.Description;
                // The {0:0} format rounds the decimal quantities to whole numbers for display, so
                // 2.5 would show as "3 бр.".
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
                    lblDescription2.Visible = true;
                    lblDescription2.Text = "";
                }

                // A shelf line starts by waiting for the shelf scan, so the quantity panel stays
                // hidden until tbBCodeKeyDownEnter confirms the shelf. Other lines go straight to
                // quantity entry.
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
                lblItemIndicator.BackColor = Color.Salmon;
                lblShelfIndicator.BackColor = Color.Salmon;
                ShelfChecked = false;
                ItemChecked = false;

                IsShefl = false;

                // Flushes the screen update before the modal warning below blocks the UI.
                Application.DoEvents();
                // OrderMultiple above 1 gets a warning box each time the line is shown, including
                // after every reload.
                if (_item.OrderMultiple > 1)
                {
                    MessageBox.Show("В опаковката може да има повече от една бройка!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                linePanel.Visible = false;
                btnEndDocument.Visible = true;
            }

        }

        /// <summary>
        /// Asks LocationManager for the stored locations of the item and keeps the one with the
        /// smallest ShelfCode under the default string ordering. Its code becomes _shelfCode, the
        /// only shelf tbBCodeKeyDownEnter accepts for this line.
        /// </summary>
        protected virtual void LoadExistingLocation(string ItemId)
        {
            List<ItemsLocationResult> res = TorlaNix.Controlls.LocationManager.ItemsLoacation(ItemId);
            if (res.Count > 0)
            {
                var result = res.OrderBy(l => l.ShelfCode).FirstOrDefault();
                lblSCode.Visible = true;
                lblSCode.Text = String.Format("{0}:{1}/ {2}", ResourceManager.GetResource("lblSCode", "SaleDocumentForm", "Рафт"), result.ShelfCode, result.ShelfDescription);
                _shelfCode = result.ShelfCode;
            }
            else
            {
                lblSCode.Visible = false;
                _shelfCode = null;
            }

        }

        /// <summary>
        /// Asks the server whether the barcode belongs to the shown line's item. The answer is XML,
        /// and the text of the root's first child is parsed as an integer that callers compare with
        /// RequestResult.Succes. A malformed answer throws, and the caller's catch handles it.
        /// </summary>
        protected virtual int CheckItem(string barcode)
        {
            string check = string.Format("{0}api/Document/ValidateItemByBarcode?itemCode={1}&itemId={2}&bgId={3}", WebAPI.UrlHost, Uri.EscapeDataString(barcode), _item.ItemId, LocalData.BussinesGroup_Id);
            string answer = WebAPI.Call(check);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(answer);
            return int.Parse(doc.DocumentElement.FirstChild.InnerText);
        }

        /// <summary>
        /// Books the quantity typed in tbQuanty for the shown line. It checks the total against the
        /// document quantity, sends it, and then, depending on the server code, keeps, takes back
        /// or clears the entry and redraws a line. With the document at 10, 7 already checked and 3
        /// entered, 7+3+0 = 10 passes; entering 4 gives 11 and is refused locally without a
        /// request.
        /// </summary>
        protected virtual void AddQuantyToUntrackableItem()
        {
            

            string itemId = lbItemId.Text;
            if (!string.IsNullOrEmpty(tbQuanty.Text))
            {
                decimal quantyRes = 0;
                bool answered = false;
                try
                {
                    quantyRes = decimal.Parse(tbQuanty.Text);
                    // This if has no braces and the else below binds to the inner if, so an empty
                    // item label skips the whole booking silently, with no message.
                    if (!string.IsNullOrEmpty(itemId))
                    if (_item.Quantity + quantyRes + _currentQuanty <= _item.DocumentQuantity)
                    {
                        // Added before sending because SendTheLineQuanty reads _currentQuanty as
                        // the Current value of the line.
                        _currentQuanty += quantyRes;
                        int result;

                        // Each branch passes locationDirection 1 for DocumentType 0 and 0
                        // otherwise. The shelf branch passes useShelf 0 and the other branch
                        // passes 1, and both pass LocationManager.Shelf as shelfId.
                        if (_item.UseShelfs) //Работа с Рафт
                        {

                            if (checkMade == 1)    //From 1 to 0
                            {
                                if (LoadedDocument.Document.DocumentType == 0)
                                    result = SendTheLineQuanty(LocationManager.Shelf, 1, 0, 1);
                                else
                                    result = SendTheLineQuanty(LocationManager.Shelf, 0, 0, 1);
                                    checkMade = 0;
                            }
                            else      //From 0 to 1
                            {
                                if (LoadedDocument.Document.DocumentType == 0)
                                    result = SendTheLineQuanty(LocationManager.Shelf, 1, 0, 0);
                                else
                                    result = SendTheLineQuanty(LocationManager.Shelf, 0, 0, 0);
                                    checkMade = 1;
                            }
                        }
                        else                        //Работа без Рафт
                        {

                            if (checkMade == 1)    //From 1 to 0
                            {
                                if (LoadedDocument.Document.DocumentType == 0)
                                    result = SendTheLineQuanty(LocationManager.Shelf, 1, 1, 1);
                                else
                                    result = SendTheLineQuanty(LocationManager.Shelf, 0, 1, 1);
                                    checkMade = 0;
                            }
                            else      //From 0 to 1
                            {
                                if (LoadedDocument.Document.DocumentType == 0)
                                    result = SendTheLineQuanty(LocationManager.Shelf, 1, 1, 0);
                                else
                                    result = SendTheLineQuanty(LocationManager.Shelf, 0, 1, 0);
                                    checkMade = 1;
                            }
                        }


                        // Marks that the server has answered, so an exception from the reloads
                        // below is not treated as an invalid quantity and the entry is not taken
                        // back a second time.
                        answered = true;
                        switch (result)
                        {
                            case (int)Enumerators.RequestResult.DBError:

                                SystemSounds.Asterisk.Play();
                                MessageBox.Show(ResourceManager.GetResource("msgQuantityExceedCheck", "SaleDocumentForm","Въведените количества на този артикул надвишават очакваните количества по документ! Потвърдете отново заявката!"));
                                // Nothing was booked, so the entry is taken back as on the other
                                // failures, and the line is reloaded from the server so the shown
                                // checked quantity matches the server.
                                _currentQuanty -= quantyRes;
                                ShowItem(LinesLoad(_item.ItemId, 0).DocLines.FirstOrDefault());
                                break;
                            case (int)Enumerators.RequestResult.NoConnection:
                                SystemSounds.Asterisk.Play();
                                MessageBox.Show(ResourceManager.GetResource("msgNoConnection", "SaleDocumentForm", "Проблем с връзката ви с интернет!"));
                                _currentQuanty -= quantyRes;
                                tbBCode.Focus();
                                break;
                            // The default shares this branch, so any answer not named by another
                            // case, including codes outside the enum, is handled as a success.
                            case (int)Enumerators.RequestResult.Succes:
                            default:
                                checkMade = 0;
                                bool itemRemoved = false;
                                // A line is complete when the checked quantity plus this entry
                                // equals the document quantity. With 7 checked, 3 entered and 10
                                // expected, the id leaves _itemIds. _item.Quantity is not updated
                                // here; the reload brings the new value.
                                if (_item.Quantity + _currentQuanty == _item.DocumentQuantity)
                                {
                                    _itemIds.Remove(_item.ItemId);
                                    itemRemoved = true;
                                }

                                tbBCode.Focus();
                                tbBCode.Text = "";
                                _currentQuanty = 0;

                                // After the last open line is completed there is nothing left to
                                // show, so the form goes to the end-document state without another
                                // request.
                                if (itemRemoved && _itemIds.Count() == 0)
                                {
                                    linePanel.Visible = false;
                                    btnEndDocument.Visible = true;
                                }
                                else
                                {
                                    uDocumentLinesResult info;
                                    if (!itemRemoved)
                                    {
                                        // The line is still open, so it is reloaded in place to
                                        // show the new checked quantity.
                                        info = LinesLoad(_item.ItemId, 0);
                                    }
                                    else
                                    {
                                        // The completed id has been removed, so the list has
                                        // shifted. Stepping back one index shows the line before
                                        // it, or the first line when it was at the start.
                                        if (0 < DocIndex)
                                        {
                                            DocIndex--;
                                            info = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                                            tbBCode.Focus();
                                            _scannedOrTyped = 1;
                                            _scanedBarcode = string.Empty;
                                        }
                                        else
                                        {
                                            DocIndex = 0;
                                            // At index 0 the id list is asked for again from the
                                            // server and its first id is loaded. The local
                                            // _itemIds is not replaced by this list.
                                            info = LinesLoad("", 1);
                                            if(info.DocLinesId[DocIndex] != null)
                                            {
                                                info = LinesLoad(info.DocLinesId[DocIndex], 0);
                                            }
                                            else
                                            {
                                                info = LinesLoad(info.DocLinesId[0], 0);
                                            }
                                        }
                                    }
                                    ShowItem(info.DocLines.FirstOrDefault());
                                }
                                break;
                            case (int)Enumerators.RequestResult.GeneralError:
                                SystemSounds.Asterisk.Play();
                                MessageBox.Show(ResourceManager.GetResource("msgSavingError", "SaleDocumentForm", "Грешка при записването!"));
                                _currentQuanty  -= quantyRes;
                                tbBCode.Focus();
                                break;
                            case (int)Enumerators.RequestResult.Failed:
                                SystemSounds.Asterisk.Play();
                                MessageBox.Show(ResourceManager.GetResource("msgNotValidQuantity", "SaleDocumentForm", "Количеството на добавените артикули е по-голямо от количеството на документа!"));
                                _currentQuanty -= quantyRes;
                                ShowItem(LinesLoad(_item.ItemId, 0).DocLines.FirstOrDefault());
                                break;
                                    case (int)Enumerators.RequestResult.NAAvailableItem:
                                SystemSounds.Asterisk.Play();
                                // Unlike the other refusals, this one resets the whole running
                                // entry to 0 instead of subtracting the last amount.
                                MessageBox.Show(ResourceManager.GetResource("msgNotAvailableItem", "SaleDocumentForm", "Няма наличен артикул с този номер в склада!"));
                                    tbBCode.Focus();
                                    tbBCode.Text = "";
                                    _currentQuanty = 0;
                                ShowItem(LinesLoad(_item.ItemId, 0).DocLines.FirstOrDefault());
                                break;
                            }
                    }
                    else
                    {
                        // The local total would pass the document quantity, so nothing is sent and
                        // the box is selected for a corrected amount.
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgNotValidQuantity", "SaleDocumentForm", "Количеството на добавените артикули е по-голямо от количеството на документа!"));
                        tbQuanty.SelectAll();
                    }
                }
                catch (Exception)
                {
                    SystemSounds.Asterisk.Play();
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
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidQuantity", "SaleDocumentForm",  "Невалидно количество!"));
                        _currentQuanty -= quantyRes;
                    }
                    tbQuanty.SelectAll();
                }

            }
            else
            {
                // An empty box never reaches the server.
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgQuantityNotentered", "SaleDocumentForm","Не сте въвели количесто!"));
            }
        }

        /// <summary>
        /// Sends the running _currentQuanty for the shown line as an UntrackableInsertRequest and
        /// returns the server's integer code. A failed send returns NoConnection, and the message
        /// text is parsed as the code; a non-numeric message throws into the caller's catch before
        /// answered is set. With _currentQuanty at 0 it returns 2 without any request.
        /// </summary>
        protected virtual int SendTheLineQuanty(string shelfId, int locationDirection, int useShelf, int checkBeforeAdd)
        {
            
                if (_currentQuanty != 0)
                {
                        // CheckedQuantity is the server value from the last load, and Current is
                        // the new amount on top of it. The server gets both, so it can check the
                        // sum itself.
                        DocumentLine line = new DocumentLine()
                        {
                            Item = new Item() { ItemId = _item.ItemId },
                            DocumentQuantity = _item.DocumentQuantity,
                            CheckedQuantity = _item.Quantity,
                            Current = _currentQuanty,
                            Barcode = _scanedBarcode,
                            ScanedOrTyped = _scannedOrTyped,
                            CheckBeforeAdd = checkBeforeAdd,
                            LineDetail_Id = null
                        };

                        UntrackableInsertRequest model = new UntrackableInsertRequest()
                        {
                            DocId = LoadedDocument.Document.HeaderId,
                            BussinesgroupId = LocalData.BussinesGroup_Id,
                            UserId = LocalData.User_Id,
                            ShelfId = shelfId,
                            LocationDirection = locationDirection,
                            UseShelf = useShelf,
                            Item = line,
                            ActionType = LoadedDocument.Document.ActionType,
                            CartCode = ""
                        };
                        string url = string.Format("{0}api/Document/InsertUntrackableDocumentLine?", WebAPI.UrlHost);
                        // Loading shows a busy indicator; DoEvents lets it paint before the
                        // synchronous send blocks the UI thread.
                        Loading.Start();
                        Application.DoEvents();
                        string message;
                        bool isSuccess = WebAPI.SendNewQuanty(url, model, out message);
                        Loading.Close();
                        if (!isSuccess)
                        {
                            return (int)Enumerators.RequestResult.NoConnection;
                        }
                        else
                            return int.Parse(message);
                    }
                else
                    return 2;
           
        }

        /// <summary>
        /// Looks a barcode up among the document lines with isSale 0, unlike LinesLoad, and shows
        /// the busy indicator meanwhile. It returns null for an empty barcode without calling the
        /// server.
        /// </summary>
        protected virtual uDocumentLinesResult SearchLine(string barcode, int isSelected)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                Loading.Start();
                Application.DoEvents();
                string url = string.Format("{0}api/Master/GetDocumentLines_New?", WebAPI.UrlHost);
                DocumentLineRequest model = new DocumentLineRequest();
                model.documentId = LoadedDocument.Document.HeaderId;
                model.bgId = LocalData.BussinesGroup_Id;
                model.itemId = barcode;
                model.isSale = 0;
                model.Type = isSelected;
                model.IsCombined = LoadedDocument.Document.IsCombined;
                model.ActionType = LoadedDocument.Document.ActionType;

                uDocumentLinesResult result = WebAPI.uSearchDocument(url, model);
                
                Loading.Close();
                return result;
            }
            else
                return null;
        }
        /// <summary>
        /// Jumps to the line whose item matches a scanned barcode that did not belong to the shown
        /// line. It finds the item in _itemIds case-insensitively, shows that line, and marks the
        /// item as already checked with a quantity of 1. An item found in the document but absent
        /// from _itemIds means its line is complete.
        /// </summary>
        protected virtual void LoadDirectItem(string barcode, int isSelected)
        {
            var result = SearchLine(barcode,isSelected);
            
                    if (result.DocLines != null)
                    {
                        DocumentLineItem lastLine = new DocumentLineItem();
                        // Keeps the last non-null line. lastLine starts as a new object, so the
                        // check below comes down to whether any returned line carries an ItemId.
                        foreach (var line in result.DocLines)
                        {
                            if(line != null)
                                lastLine = line;
                        }

                        if (lastLine != null && lastLine.ItemId != null)
                        {
                            // Compares in upper case, so ids differing only in letter case still
                            // match.
                            var listedItemId = _itemIds.Where(i => i.ToUpper().Equals(result.DocLines.FirstOrDefault(it => it.ItemId != null).ItemId.ToUpper())).FirstOrDefault() ;
                            if (!string.IsNullOrEmpty(listedItemId))
                            {
                                for (int i = 0; i < _itemIds.Count; i++)
                                {
                                    // The index found here becomes DocIndex, so the previous and
                                    // next buttons continue from the jumped-to line.
                                    if (_itemIds.ToArray()[i].ToUpper().Equals(result.DocLines.FirstOrDefault(it => it.Id != null).ItemId.ToUpper()))
                                    {
                                        DocIndex = i;
                                        var lineResult = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                                        tbBCode.Focus();
                                        ShowItem(lineResult.DocLines.FirstOrDefault(it => it.Id != null));
                                        // Set after ShowItem, because ShowItem resets ItemChecked
                                        // and puts "0" in the quantity box.
                                        ItemChecked = true;
                                        tbQuanty.Text = "1";
                                        break;
                                    }
                                }

                            }
                            else
                            {
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgLimitEnter", "SaleDocumentForm", "Този артикул е достигнал нужните по документ бройки!"));
                            tbQuanty.Focus();
                            tbQuanty.SelectAll();
                        }
                        }
                        else
                        {
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgNoItemInDocument", "SaleDocumentForm", "Няма такъв артикул в документът!"));
                            tbQuanty.Focus();
                            tbQuanty.SelectAll();
                        }
                    }
                    else
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgNoItemInDocument", "SaleDocumentForm",  "Няма такъв артикул в документът!"));
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                    }
        }

        /// <summary>
        /// Closes the document on the server by its DocumentID, not the HeaderId used for line
        /// requests, and returns the server's code; btnConfirmClick takes only 0 as success.
        /// </summary>
        protected virtual int EndDocument()
        {
            string url = string.Format("{0}api/Document/EndDocument?", WebAPI.UrlHost);

            ClosingInfo info = new ClosingInfo();

            info.BusinessgroupId = LocalData.BussinesGroup_Id;
            info.UserId = LocalData.User_Id;
            info.DocumentId = LoadedDocument.Document.DocumentID;

            return WebAPI.CloseDocument(url, info);
        }

        /// <summary>
        /// Attaches _newBarcode to the item id chosen in lsbLinesIds. Answers "0" and "1" both
        /// close the panel quietly; any other answer, or a failed send, shows an error. Every path
        /// hides the panel and returns focus to the quantity box.
        /// </summary>
        protected virtual void AddNewBarcode()
        {
            try
            {
                if (!string.IsNullOrEmpty(_newBarcode))
                {
                    // SelectedItem is null when nothing is chosen, so the request then carries a
                    // null ItemId.
                    string itemId = (string)lsbLinesIds.SelectedItem;

                    NewBarcode model = new NewBarcode();
                    model.Barcode = _newBarcode;
                    model.ItemId = itemId;
                    string url = string.Format("{0}api/Revision/AddNewBarcodeToItem?", WebAPI.UrlHost);
                    Loading.Start();
                    Application.DoEvents();
                    string message;
                    bool isOK = WebAPI.SendNewQuanty(url, model, out message);
                    Loading.Close();
                    if (isOK && message == "0")
                    {
                        pnNewBarcode.Visible = false;
                        _newBarcode = string.Empty;
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                    }
                    else if (isOK && message == "1")
                    {
                        pnNewBarcode.Visible = false;
                        _newBarcode = string.Empty;
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                    }
                    else
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgErrorOnSavingCode", "SaleDocumentForm",  "Грешка при записване на кода!"));
                        _newBarcode = string.Empty;
                        pnNewBarcode.Visible = false;
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                    }
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNoCodeEntered", "SaleDocumentForm", "Не сте въвели нов баркод!"));
                    _newBarcode = string.Empty;
                    pnNewBarcode.Visible = false;
                    tbQuanty.Focus();
                    tbQuanty.SelectAll();
                }
            }
            catch (Exception ex1)
            {
                // The quantity text is logged as context, and the panel is closed so the form
                // stays usable after the error.
                List<string> param = new List<string>();
                param.Add(tbQuanty.Text);
                LogManager.WriteLog(ex1, "pnNewBarCode/KeyDown/SaleDocumentForm", param);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParam", "SaleDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
                pnNewBarcode.Visible = false;
                tbQuanty.Focus();
                tbQuanty.SelectAll();
            }
        }

        /// <summary>
        /// Fills the list with the Type 3 id list from the server and opens the new-barcode panel
        /// with the list focused for the choice.
        /// </summary>
        protected virtual void ShowNewBarcodeDialog()
        {
            lsbLinesIds.DataSource = LinesLoad("", 3).DocLinesId;
            lsbLinesIds.Visible = true;
            lsbLinesIds.Focus();
            pnNewBarcode.Visible = true;
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// The designer-wired handlers only forward to protected or public virtual methods, so a
        /// derived form can change the behaviour without rewiring the events.
        /// </summary>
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

        /// <summary>
        /// A '^' is swallowed, so it never enters the barcode text, and marks the next Enter as an
        /// item scan. A '#' is left in the text and marks a shelf scan.
        /// </summary>
        private void tbBCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                this.IsCode = true;
            }
            if (e.KeyChar == '#')
            {
                this.IsShefl = true;
            }
        }

        /// <summary>
        /// A '^' keyed in the quantity box moves focus to the barcode box with IsCode set, so the
        /// keys that follow land in the barcode box.
        /// </summary>
        private void tbQuanty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                this.IsCode = true;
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

        private void btnDismisNewCode_Click(object sender, EventArgs e)
        {
            btnDismisNewCodeClick();
        }

        private void btnConfirmNewCode_Click(object sender, EventArgs e)
        {
            AddNewBarcode();
        }

        /// <summary>
        /// Drops the loaded document and leaves the form without closing the document on the
        /// server.
        /// </summary>
        protected virtual void btnEndClick()
        {
            LoadedDocument.Document = new DocumentHeader();
            Switcher.Switch(5, this);
        }

        protected virtual void btnStatClick()
        {
            Switcher.Switch(new StastisticsForm((int)Enumerators.StatisticType.CurrentDocument), this);
        }

        /// <summary>
        /// Handles Enter in the barcode box in one of three ways. An item scan validates the
        /// barcode and books the pending quantity. A shelf scan checks the code against _shelfCode.
        /// Any other entry validates the item without booking. A barcode that does not fit the
        /// shown line first books what is pending for this line, then jumps to the matching line
        /// through LoadDirectItem.
        /// </summary>
        protected virtual void tbBCodeKeyDownEnter()
        {
            try
            {
                if (this.IsCode && !this.IsShefl)
                {


                    // Checked against the shown line's item only; a barcode of another line in the
                    // document fails here and is handled in the else below.
                    int res = CheckItem(tbBCode.Text);
                    if (res == (int)Enumerators.RequestResult.Succes)
                    {
                        lblItemIndicator.BackColor = Color.LawnGreen;
                        this.ItemChecked = true;

                        string barcodeRes = tbBCode.Text;
                        tbBCode.Text = string.Empty;
                        // A shelf line whose shelf is not yet confirmed only records the item as
                        // checked and waits for the shelf scan.
                        if (_item.UseShelfs && !ShelfChecked)
                        {
                        }
                        else
                        {
                            // Books the amount already in the box, so each new scan of the same
                            // item sends the previous entry first. For shelf lines a "0" in the
                            // box is not sent.
                            if (_item.UseShelfs && ShelfChecked && tbQuanty.Text != "0")
                                AddQuantyToUntrackableItem();
                            else
                                if (!_item.UseShelfs)
                                AddQuantyToUntrackableItem();




                            // Set again after the booking, because a successful booking reloads
                            // the line through ShowItem, which clears these. The box is then
                            // primed with 1 for the next scan.
                            lblItemIndicator.BackColor = Color.LawnGreen;
                            this.ItemChecked = true;
                            tbQuanty.Text = "1";
                            tbQuanty.SelectAll();
                            tbQuanty.Focus();
                            _scannedOrTyped = 0;
                            // Stored after the booking, so this barcode goes out with the next
                            // entry, not the one just sent.
                            _scanedBarcode = barcodeRes;
                        }
                    }
                    else
                    {
                        string barcodeRes = tbBCode.Text;
                        // The scan belongs to another line, so whatever is pending for the shown
                        // line is booked before the screen switches.
                        if (_item.UseShelfs && ShelfChecked)
                            AddQuantyToUntrackableItem();
                        else
                            if (!_item.UseShelfs)
                            AddQuantyToUntrackableItem();

                        _scannedOrTyped = 0;
                        _scanedBarcode = barcodeRes;
                        this.LoadDirectItem(barcodeRes, 0);
                    }
                this.tbQuanty.SelectAll();
                // Cleared only on this path; the other branches leave IsCode as it is.
                this.IsCode = false;
            }
                else if (this.IsShefl && _item.UseShelfs && ShelfChecked == false)
                {
                    // Exact, case-sensitive match with the one stored location. With no stored
                    // location (_shelfCode null) every shelf is refused.
                    if (!string.IsNullOrEmpty(_shelfCode) && _shelfCode.Equals(tbBCode.Text))
                    {
                        lblShelfIndicator.BackColor = Color.LawnGreen;
                        ShelfChecked = true;
                        // Becomes the shelfId of every later booking until another shelf is
                        // confirmed.
                        TorlaNix.Controlls.LocationManager.Shelf = tbBCode.Text;
                        tbBCode.Text = string.Empty;
                        if (!_item.ItemTracking)
                        {
                            panelQuanty.Visible = true;
                            // Quantity 1 is offered only when the item was scanned before the
                            // shelf; otherwise the box keeps the "0" from ShowItem.
                            if (ItemChecked)
                                tbQuanty.Text = "1";
                            tbQuanty.SelectAll();
                            tbQuanty.Focus();
                        }
                        else
                        {
                            // Lines with item tracking continue on the serial-numbers form instead
                            // of quantity entry.
                            Switcher.Switch(new SerialNumsForm(_item), this);
                        }
                        tbQuanty.SelectAll();
                        tbQuanty.Focus();
                    }
                    else
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidShelf", "SaleDocumentForm",  "Невалиден рафт!"));
                        tbBCode.Text = String.Empty;
                        tbBCode.Focus();
                    }

                this.IsShefl = false;
                }
                else
                {
                    // Reached for plain entries and for a shelf scan that the shelf branch did not
                    // take. A successful check only opens quantity entry and books nothing.
                    int res = CheckItem(tbBCode.Text);
                    if (res == (int)Enumerators.RequestResult.Succes)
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
                        string barcodeRes = tbBCode.Text;
                        if (_item.UseShelfs && ShelfChecked)
                            AddQuantyToUntrackableItem();
                        else
                            if (!_item.UseShelfs)
                            AddQuantyToUntrackableItem();

                        _scannedOrTyped = 0;
                        _scanedBarcode = barcodeRes;
                        this.LoadDirectItem(barcodeRes, 0);
                }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the server calls, XML parsing or a missing line, ends here,
                // logged with the barcode text.
                List<string> param = new List<string>();
                param.Add(tbBCode.Text);
                LogManager.WriteLog(ex, "tbCode/KeyDown/Sale", param);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParam", "SaleDocumentForm",  "Не е намерен артикул с такъв баркод!"));
            }
        }

        /// <summary>
        /// Enter in the quantity box books the entered amount. A "0" or an empty box is ignored
        /// without a message, and a shelf line is refused until its shelf is confirmed. Whether the
        /// item was scanned is not checked here.
        /// </summary>
        protected virtual void tbQuantyKeyDownEnter()
        {
            try
            {
                if (tbQuanty.Text != "0" && !string.IsNullOrEmpty(tbQuanty.Text))
                {
                    if (_item.UseShelfs && ShelfChecked)
                    {
                        AddQuantyToUntrackableItem();
                    }
                    else if (_item.UseShelfs && !ShelfChecked)
                    {
                        SystemSounds.Asterisk.Play();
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
                List<string> param = new List<string>();
                param.Add(tbQuanty.Text);
                LogManager.WriteLog(ex, "tbQuanty/KeyDown/Sale", param);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParam", "SaleDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        /// <summary>
        /// Moves to the next open line while one exists and clears the scanned barcode, so the next
        /// booking counts as typed until a scan. At the end of the list it only returns focus.
        /// </summary>
        public virtual void btnNextClick()
        {
            if (_itemIds.Count > DocIndex + 1)
            {
                DocIndex++;
                var lineResult = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                tbBCode.Focus();
                ShowItem(lineResult.DocLines.FirstOrDefault());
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

        /// <summary>
        /// Mirror of btnNextClick, stopping at index 0.
        /// </summary>
        public virtual void btnPreviosClick()
        {
  
            if (0 < DocIndex)
            {
                DocIndex--;
                var lineResult = LinesLoad(_itemIds.ToArray()[DocIndex], 0);
                tbBCode.Focus();
                ShowItem(lineResult.DocLines.FirstOrDefault());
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

        /// <summary>
        /// Opens the confirmation panel, which covers the whole form; the server is called only
        /// from btnConfirmClick.
        /// </summary>
        public virtual void btnEndDocumentClick()
        {
            pnEndConfirm.Visible = true;
            pnEndConfirm.Focus();
            SystemSounds.Asterisk.Play();
            lblConfirmMessage.Text = ResourceManager.GetResource("msgSureWithClosing", "SaleDocumentForm",  "Сигурни ли сте, че искате да приключите проверката на този документ!");
        }

        protected virtual void btnCancelEndClick()
        {
            pnEndConfirm.Visible = false;
            tbBCode.Focus();
        }

        /// <summary>
        /// Returns to the menu only when the server closes the document with code 0; otherwise the
        /// panel stays open for another try.
        /// </summary>
        protected virtual void btnConfirmClick()
        {
            if (EndDocument() == 0)
            {
                LoadedDocument.Document = new DocumentHeader();
                Switcher.Switch(5, this);
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgErrorConnection", "SaleDocumentForm",  "Грешка! Проверете връзката си с интернет!"));
            }
        }

        /// <summary>
        /// Closes the panel without sending anything; _newBarcode is left as it was.
        /// </summary>
        protected virtual void btnDismisNewCodeClick()
        {

            pnNewBarcode.Visible = false;
            tbQuanty.Focus();
            tbQuanty.SelectAll();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            Switcher.Minimize(this);
        }
        #endregion

        /// <summary>
        /// Gives the shown line's item id, or null instead of an empty id.
        /// </summary>
        public string GetSelectedItem()
        {
            if (!string.IsNullOrEmpty(_item.ItemId))
                return _item.ItemId;
            else
                return null;
        }
    }
}
