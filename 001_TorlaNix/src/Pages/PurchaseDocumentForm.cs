/*
 * Runs the checking of a purchase or return document one line at a time. A code typed into
 * tbBCode, or scanned into tbBCode or tbHidden, is looked up through the web service. An untracked
 * single match is loaded into LinePanel and its entered amount is posted as an untrackable
 * document line. Tracked items go to the serial number form, and several matches fill lsbResults
 * for a choice. Before each post the service is asked for the item's receiver distribution; when
 * receivers come back, the pending amount is split across them in panelDistribution one receiver
 * at a time instead of being posted whole. The steps share state through fields: _item,
 * _currentQuanty, _distributionList with DocIndex, and checkMade, which alternates the check flag
 * sent with each post.
 */
using TorlaNix.Controlls;
using TorlaNix.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace TorlaNix.Pages
{
    /// <summary>
    /// Most members are protected virtual, and every event handler only forwards to a method in the
    /// Behavior Methods region, so a subclass can replace a single step by overriding it.
    /// </summary>
    public class PurchaseDocumentForm : fBase
    {
        #region Controls

        /// <summary>
        /// Its Visible flag also serves as the open-line state. AddQuantyToUntrackableItem and
        /// AddDistributionQuantity do nothing while it is hidden. SearchLinesByBarcode and
        /// tbHiddenKeyDownEnter stop early when it is still visible after a send.
        /// </summary>
        public System.Windows.Forms.Panel LinePanel;
        public System.Windows.Forms.Label lblCurrentShelf;
        public System.Windows.Forms.Label lbCheckedQuantyNum;
        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.Label lbDocQuantyNum;
        public System.Windows.Forms.Label lbCheckedQuanty;
        public System.Windows.Forms.Label lbDocQuanty;
        public System.Windows.Forms.Label lblSCode;
        public System.Windows.Forms.Label lblQtyDescription;
        public System.Windows.Forms.TextBox tbQuanty;
        public System.Windows.Forms.Button btnAddQuanty;
        public System.Windows.Forms.Label lbItemDescription;
        /// <summary>
        /// The text here is read back as the id to book, so LoadUntrackableItem must set it before
        /// any amount is added.
        /// </summary>
        public System.Windows.Forms.Label lbItemId;
        public System.Windows.Forms.TextBox tbBCode;
        public System.Windows.Forms.ListBox lsbResults;
        public System.Windows.Forms.Button btnStat;
        public System.Windows.Forms.Button btnEndDocument;
        public System.Windows.Forms.Label lblSearchDesciprion;
        public System.Windows.Forms.Label lblDocNo;
        /// <summary>
        /// Receives scanner input after a '^' key press has moved the focus away from tbQuanty or
        /// tbDistQuantity. Its Enter handler reads the text as a receiver code, a shelf code or a
        /// confirming scan.
        /// </summary>
        public System.Windows.Forms.TextBox tbHidden;
        public System.Windows.Forms.Button btnCloseDocument;
        public System.Windows.Forms.Panel pnEndConfirm;
        public System.Windows.Forms.Label lblConfirmMessage;
        public System.Windows.Forms.Button btnCancelEnd;
        public System.Windows.Forms.Button btnConfirm;
        public System.Windows.Forms.Button btnDismissCheck;
        public System.Windows.Forms.Label lblDescription2;
        public System.Windows.Forms.Panel panelDistribution;
        public System.Windows.Forms.Button btnAddDistQty;
        public System.Windows.Forms.Label lblDistNeedQty;
        public System.Windows.Forms.Label lblNeedQtyDesc;
        public System.Windows.Forms.TextBox tbDistQuantity;
        public System.Windows.Forms.Label lblDistInpQty;
        public System.Windows.Forms.Button btnPreviousDistr;
        public System.Windows.Forms.Button btnNextDistr;
        public System.Windows.Forms.Label lblListDist;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Sale document Variables

        /// <summary>
        /// Amount added for the loaded item but not yet booked. SendPreparation adds to it before
        /// posting and takes the amount back off on an error reply. A booked plain line sets it to
        /// 0, and AddDistributionQuantity lowers it by each amount a receiver takes.
        /// </summary>
        protected decimal _currentQuanty = 0;
        /// <summary>
        /// Amount being posted to one receiver; it is set from tbDistQuantity just before
        /// SendTheDistLineQuanty reads it.
        /// </summary>
        protected decimal _currentDistQuanty = 0;
        /// <summary>
        /// Holds the scanned code and is sent with each line as Barcode; typed input leaves it
        /// empty. A later scan of the same code into tbHidden counts as a confirmation of the shown
        /// amount.
        /// </summary>
        protected string _scanedBarcode;
        /// <summary>
        /// The line shown in LinePanel. It is set by LoadUntrackableItem and set to null after a
        /// booked plain line, on dismiss and on reset.
        /// </summary>
        protected DocumentLineItem _item = new DocumentLineItem();
        /// <summary>
        /// Receivers returned for the loaded item. GetItemDistribution replaces it with a new list
        /// on each call, and the list is empty when the service returns none.
        /// </summary>
        protected List<DistributionPurchResponse> _distributionList;
        /// <summary>
        /// Set by a '#' key in tbHidden for an item with UseShelfs. The next Enter there validates
        /// the text as a shelf and clears the flag.
        /// </summary>
        protected bool ShelfChosing = false;
        /// <summary>
        /// Set by a '^' key press. tbBCodeKeyDownEnter reads it to choose between the scanned path
        /// (search type 0) and the typed path (type 1), and clears it afterwards.
        /// </summary>
        protected bool _foundTilda = false;
        /// <summary>
        /// Sent with each line as ScanedOrTyped: 0 after a scan, 1 after typed input.
        /// </summary>
        protected int _scannedOrTyped = 0;
        /// <summary>
        /// Passed as checkBeforeAdd and flipped on every post. The first post goes with 0 and sets
        /// it to 1, the next goes with 1 and sets it back to 0. After a reply of 1, re-sending the
        /// same amount therefore goes with checkBeforeAdd 1. A booked plain line sets it to 0, so
        /// the next line starts with 0 again.
        /// </summary>
        protected int checkMade = 0;
        protected bool fictiveLocationCheck = false;
        protected bool LocatonChecked = false;
        protected bool _foundReceiverCode = false;
        protected string _currentReceiverCode = "";
        /// <summary>
        /// Index into _distributionList of the receiver shown in panelDistribution; it is reset to
        /// 0 whenever the first receiver is shown.
        /// </summary>
        protected int DocIndex = 0;
        #endregion

        #region Constructor

        /// <summary>
        /// When LocalData.IsApplicationRunning is false, only the controls are built: no form setup
        /// runs and no document header is read.
        /// </summary>
        public PurchaseDocumentForm()
        {
            InitializeComponent();
            if (!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            ControlLoad();
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Writes the document number, a slash and the date into lblDocNo. The date is shown as
        /// two-digit day, month and year separated by dots, followed by a suffix. Nothing changes
        /// when no document is loaded.
        /// </summary>
        protected virtual void ControlLoad()
        {
            if (LoadedDocument.Document != null)
            {
                lblDocNo.Text = string.Format("{0} / {1:dd.MM.yy}г.", LoadedDocument.Document.DocumentNo, LoadedDocument.Document.DocumentDate);
                string contragent = string.Format("{0}:{1}",
                    ResourceManager.GetResource("lblContragentName", "PurchaseDocumentForm", "Контрагент"),
                    LoadedDocument.Document.ContragentName);
            }
        }

        /// <summary>
        /// Shows the serial numbers form
        /// </summary>
        protected virtual void ShowDialogForItemSerioalNo(DocumentLineItem line)
        {
            // SearchLinesByBarcode sends every line with ItemTracking set here, so those items
            // never reach LoadUntrackableItem.
            Switcher.Switch(new SerialNumsForm(line), this);
        }

        /// <summary>
        /// Method for add quantity to untrackable item
        /// </summary>
        protected virtual void AddQuantyToUntrackableItem()
        {
            // Works only while a line is open. The id comes from lbItemId, not from _item.
            if (LinePanel.Visible)
            {
                var itemId = lbItemId.Text;

                if (!string.IsNullOrEmpty(tbQuanty.Text))
                {
                    decimal quantity = 0;

                    try
                    {
                        // decimal.Parse uses the current culture, so the decimal separator follows
                        // the device settings. Any text it rejects ends in the catch below.
                        quantity = decimal.Parse(tbQuanty.Text);
                        SendPreparation(itemId, quantity);
                    }
                    catch (Exception ex)
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidQuantity", "PurchaseDocumentForm", "Невалидно количество!"));
                        // A parse failure leaves quantity at 0, so this changes nothing. When
                        // SendPreparation throws after adding the amount, the amount is taken back
                        // off the pending total.
                        _currentQuanty -= quantity;
                        tbQuanty.SelectAll();
                    }
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNoQuntityEntered", "PurchaseDocumentForm", "Не сте въвели количесто!"));
                }
            }
        }

        /// <summary>
        /// Adds itemQuantity to the pending total, posts the total through SendTheLineQuanty and
        /// then acts on the reply code. locationDirection is 1 for DocumentType 0 and 0 otherwise.
        /// useShelf is 0 for items with UseShelfs and 1 for the rest, and checkBeforeAdd comes from
        /// checkMade. Example: the first post of a shelf item on a purchase sends (shelf, 1, 0, 0).
        /// An amount of 0 posts the existing total unchanged, which is how LoadItemDistribution
        /// sends what is left after the receivers.
        /// </summary>
        protected virtual void SendPreparation(string itemId, decimal itemQuantity)
        {
            // An empty id does nothing, and the amount is not added to the total.
            if (!string.IsNullOrEmpty(itemId))
            {
                _currentQuanty += itemQuantity;
                int response;

                if (_item.UseShelfs)
                {
                    // A shelf item is not posted while LocationManager.Shelf still holds
                    // Constants.DefaultShelf. Reply 21 is set locally and checkMade keeps its
                    // value.
                    if (LocationManager.Shelf != Constants.DefaultShelf)
                    {
                        if (checkMade == 1)
                        {
                            if (LoadedDocument.Document.DocumentType == 0) //purchase
                                response = SendTheLineQuanty(LocationManager.Shelf, 1, 0, 1);
                            else  //return
                                response = SendTheLineQuanty(LocationManager.Shelf, 0, 0, 1);
                            checkMade = 0;
                        }
                        else
                        {
                            if (LoadedDocument.Document.DocumentType == 0) //purchase
                                response = SendTheLineQuanty(LocationManager.Shelf, 1, 0, 0);
                            else  //return
                                response = SendTheLineQuanty(LocationManager.Shelf, 0, 0, 0);
                            checkMade = 1;
                        }
                    }
                    else
                        response = 21;
                }
                else
                {
                    // Items without shelves are posted with useShelf 1 and need no chosen shelf;
                    // LocationManager.Shelf is still sent as it stands.
                    if (checkMade == 1)
                    {
                        if (LoadedDocument.Document.DocumentType == 0) //purchase
                            response = SendTheLineQuanty(LocationManager.Shelf, 1, 1, 1);
                        else  //return
                            response = SendTheLineQuanty(LocationManager.Shelf, 0, 1, 1);
                        checkMade = 0;
                    }
                    else
                    {
                        if (LoadedDocument.Document.DocumentType == 0) //purchase
                            response = SendTheLineQuanty(LocationManager.Shelf, 1, 1, 0);
                        else  //return
                            response = SendTheLineQuanty(LocationManager.Shelf, 0, 1, 0);
                        checkMade = 1;
                    }
                }
                // Replies handled here: -1 when the post failed; 1 and 21 with their messages; 2
                // when SendTheLineQuanty found receivers or had a total of 0. Any other value
                // counts as a booked line. On -1, 1 and 21 the amount is taken back off the total
                // and the quantity box is reselected for a retry.
                switch (response)
                {
                    case -1:
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgSaveError", "PurchaseDocumentForm", "Грешка при записването!"));
                        _currentQuanty -= itemQuantity;
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                        break;

                    case 1:
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgQuantityMoreThanNormal", "PurchaseDocumentForm",
                      "Въведените количества на този артикул надвишават очакваните количества по документ! Потвърдете отново заявката!"));
                        _currentQuanty -= itemQuantity;
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                        break;
                    case 2:
                        // Reply 2 keeps the added amount in the pending total so it can be split
                        // across the receivers. FirstOrDefault gives null on an empty list, and
                        // ShowDistributionInCatalog then does nothing.
                        var receiver = _distributionList.FirstOrDefault();
                        DocIndex = 0;
                        ShowDistributionInCatalog(receiver);
                        break;
                    case 21:
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgNoShelfEntered", "PurchaseDocumentForm", "Не сте въвели рафт!"));
                        _currentQuanty -= itemQuantity;
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                        break;
                    default:
                        // Any other reply closes the line: the code box is cleared and focused,
                        // the shelf labels are hidden, the total is set to 0 and _item is dropped,
                        // so the next code starts a new line.
                        tbBCode.Focus();
                        tbBCode.Text = "";
                        LinePanel.Visible = false;
                        _currentQuanty = 0;
                        _item = null;
                        lblDescription.Visible = false;
                        lblCurrentShelf.Visible = false;
                        lblSCode.Visible = false;
                        checkMade = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Asks for receivers first, using the pending total. When any come back
        /// (GetItemDistribution returns 0), nothing is posted and 2 is returned. Otherwise the
        /// whole total is posted as one line of the document header, with LineDetail_Id null. A
        /// total of 0 also returns 2 without a post. Reply text that is not an integer makes
        /// Int32.Parse throw to the caller.
        /// </summary>
        protected virtual int SendTheLineQuanty(string shelfId, int locationDirection, int useShelf, int checkBeforeAdd)
        {
            int response = GetItemDistribution(_item.ItemId, _currentQuanty);
            if (response != 0)
            {
                if (_currentQuanty != 0)
                {
                    // DocumentQuantity and CheckedQuantity are the loaded line's values as shown
                    // in the panel; Current carries the pending total.
                    var DocLine = new Models.DocumentLine()
                    {
                        Item = new Models.Item()
                        {
                            ItemId = _item.ItemId
                        },
                        DocumentQuantity = _item.DocumentQuantity,
                        CheckedQuantity = _item.Quantity,
                        Current = _currentQuanty,
                        ScanedOrTyped = _scannedOrTyped,
                        Barcode = _scanedBarcode,
                        CheckBeforeAdd = checkBeforeAdd,
                        LineDetail_Id = null
                    };

                    var request = new UntrackableInsertRequest()
                    {
                        DocId = LoadedDocument.Document.HeaderId,
                        BussinesgroupId = LocalData.BussinesGroup_Id,
                        UserId = LocalData.User_Id,
                        ShelfId = shelfId,
                        LocationDirection = locationDirection,
                        UseShelf = useShelf,
                        Item = DocLine,
                        ActionType = LoadedDocument.Document.ActionType,
                        CartCode = ""
                    };

                    string apiUrl = string.Format("{0}api/Document/InsertUntrackableDocumentLine?", WebAPI.UrlHost);
                    // The loading indicator is shown around the blocking call and closed in
                    // finally, also when the call or the parse throws. DoEvents processes pending
                    // window messages so the indicator can be drawn first.
                    Loading.Start();
                    try
                    {
                        Application.DoEvents();

                        string documentLine;
                        // A false result maps to -1; otherwise the out text is read as the reply
                        // code.
                        var check = WebAPI.SendNewQuanty(apiUrl, request, out documentLine);

                        if (!check) return -1;
                        return Int32.Parse(documentLine);
                    }
                    finally
                    {
                        Loading.Close();
                    }
                }
            }
            return 2;
        }

        /// <summary>
        /// Sets the new item that's coming from barcoe search . Trums the line name and id
        /// </summary>
        protected virtual void LoadUntrackableItem(DocumentLineItem item)
        {
            // _item is set first because LoadItemDistribution at the end can call SendPreparation,
            // which reads _item.UseShelfs.
            _item = item;
            LinePanel.Visible = true;
            lbItemId.Text = item.ItemId;
            lbItemDescription.Text = item.Description;
            lbDocQuantyNum.Text = string.Format("{0:0}", item.DocumentQuantity.ToString());
            // The document quantity text sets the colours: black for any text other than "0".
            // Exactly "0" turns both labels red further down and also shows a warning box.
            if (lbDocQuantyNum.Text != "0")
            {
                lbDocQuantyNum.ForeColor = System.Drawing.Color.Black;
                lbDocQuanty.ForeColor = System.Drawing.Color.Black;
            }

            lbCheckedQuantyNum.Text = string.Format("{0:0}", item.Quantity.ToString());
            if (!String.IsNullOrEmpty(item.Description2))
            {
                lblDescription2.Text = item.Description2;
                lblDescription2.Visible = true;
            }
            else
                lblDescription2.Visible = false;

            // The code box is rewritten to show the item id instead of what was scanned or typed.
            tbBCode.Text = item.ItemId;
            if (lbDocQuantyNum.Text == "0")
            {
                lbDocQuantyNum.ForeColor = System.Drawing.Color.Red;
                lbDocQuanty.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("Този артикул не присъства в документа!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

            // Each load proposes 1 and selects it, so a typed amount replaces it.
            tbQuanty.Text = "1";
            tbQuanty.Focus();
            tbQuanty.SelectAll();

            // Shelf items show where the item is already stored. A shelf other than the default
            // that was chosen earlier is kept and shown as the current shelf.
            if (item.UseShelfs)
            {
                LoadExistingLocation(item.ItemId);
                SystemSounds.Asterisk.Play();
                if (LocationManager.Shelf != Constants.DefaultShelf)
                {
                    var lblcurrentshelf = ResourceManager.GetResource("lblCurrentShelf", "PurchaseDocumentForm", "Текущ рафт");
                    lblCurrentShelf.Text = string.Format("{0}:{1}", lblcurrentshelf, LocationManager.Shelf);
                }
                tbQuanty.Focus();
                tbQuanty.SelectAll();
            }

            // The receivers are asked for one unit. With receivers, the first one is shown.
            // Without them, a pending total above 0 is posted through SendPreparation.
            panelDistribution.Visible = false;
            LoadItemDistribution(item.ItemId, 1);

            // An OrderMultiple above 1 only adds a warning; the proposed amount stays 1.
            if (item.OrderMultiple > 1)
            {
                MessageBox.Show("В опаковката може да има повече от една бройка!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Loads an item base on his barcode or item id
        /// </summary>
        protected virtual void SearchLinesByBarcode(string barcode, int isSelected)
        {
            // isSelected is sent as the request Type and reflects how the code arrived: 0 after a
            // scan, 1 after typing, 2 for an id picked from lsbResults and 3 for the list's more
            // entry. An empty code hides the line panel and asks for a code.
            if (!string.IsNullOrEmpty(barcode))
            {
                var resutl = uSearchLine(barcode, isSelected);
                DocumentLineItem firstLine = null;
                if (resutl.DocLines != null)
                {
                    if (resutl.DocLines.FirstOrDefault() != null)
                        firstLine = resutl.DocLines.FirstOrDefault(dl => dl.ItemId == barcode);
                }
                if (resutl != null)
                {
                    if (resutl.DocLines != null)
                    {
                        // The list starts with a prompt entry, so a count of 2 means exactly one
                        // non-null line came back.
                        var horizontalboundResultList = new List<string>();
                        horizontalboundResultList.Add(ResourceManager.GetResource("resultListChoose", "PurchaseDocumentForm", "Избери артикул"));

                        foreach (var line in resutl.DocLines)
                        {
                            if (line != null)
                            {
                                horizontalboundResultList.Add(line.ItemId);
                            }
                        }
                        if (horizontalboundResultList.Count == 2)
                        {
                            var item = resutl.DocLines.FirstOrDefault();
                            if (item.ItemTracking)
                            {
                                ShowDialogForItemSerioalNo(item);
                            }
                            else
                            {
                                // The open untracked item found again adds the current amount
                                // instead of reloading. The amount goes to the shown receiver when
                                // panelDistribution is visible, and to a plain line otherwise.
                                if (_item != null && _item.ItemId == item.ItemId)
                                {
                                    if (panelDistribution.Visible == true)
                                    {
                                        AddQty();
                                    }
                                    else
                                    {
                                        AddQuantyToUntrackableItem();
                                        // A line the service did not take stays open as it is,
                                        // with its quantity, for the user's answer.
                                        if (LinePanel.Visible)
                                            return;
                                        // This adds the tbQuanty text to the local copy for
                                        // display only.
                                        item.Quantity += decimal.Parse(tbQuanty.Text);
                                        _item = item;
                                        LoadUntrackableItem(item);
                                    }

                                }
                                else
                                {
                                    // A new item starts without the previous item's total.
                                    _currentQuanty = 0;
                                    panelDistribution.Visible = false;
                                    LoadUntrackableItem(item);
                                }
                            }

                        }
                        else if (horizontalboundResultList.Count > 1 && (isSelected == 0 || isSelected == 3))
                        {
                            // Several lines after a scan (0) or a more request (3) fill lsbResults
                            // for a choice. After typing (1), several lines end in NoArticleFound,
                            // and a pick (2) loads the exact match below.
                            SystemSounds.Asterisk.Play();
                            lsbResults.DataSource = horizontalboundResultList;
                            lsbResults.Visible = true;
                            lsbResults.Focus();
                        }
                        else if (isSelected == 2)
                        {
                            if (firstLine.ItemTracking)
                            {
                                ShowDialogForItemSerioalNo(firstLine);
                            }
                            else
                            {
                                LoadUntrackableItem(firstLine);
                            }

                        }
                        else
                        {
                            NoArticleFound();
                        }
                    }
                    else
                    {
                        // Without full lines the service may return only ids. These are listed
                        // with a more entry, which is left out when the list already answers a
                        // more request. The count is at least 2 here, so only typed input (1) and
                        // more (3) show the list; a scan or a pick ends in NoArticleFound.
                        if (resutl.DocLinesId != null && resutl.DocLinesId.Count > 0)
                        {
                            // The open line is hidden before the id list is shown.
                            LinePanel.Visible = false;
                            var horizontalboundResultList = new List<string>();
                            horizontalboundResultList.Add(ResourceManager.GetResource("resultListChoose", "PurchaseDocumentForm", "Избери артикул"));
                            foreach (var line in resutl.DocLinesId)
                            {
                                horizontalboundResultList.Add(line);
                            }

                            if (isSelected != 3)
                                horizontalboundResultList.Add(ResourceManager.GetResource("resultListMore", "PurchaseDocumentForm", "Още артикули"));

                            if (horizontalboundResultList.Count > 1 && (isSelected == 1 || isSelected == 3))
                            {
                                SystemSounds.Asterisk.Play();
                                lsbResults.DataSource = horizontalboundResultList;
                                lsbResults.Visible = true;
                                lsbResults.Focus();
                            }
                            else
                            {
                                NoArticleFound();
                            }
                        }
                        else
                        {
                            NoArticleFound();
                        }
                    }
                }
                else
                {
                    NoArticleFound();
                }
            }
            else
            {
                LinePanel.Visible = false;
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgEmptyCodeField", "PurchaseDocumentForm", "Не сте въвели код на артикул!"));
                tbBCode.Focus();
            }
        }

        /// <summary>
        /// Builds the same request as uSearchLine, with isSale 0 and the document's IsCombined and
        /// ActionType, but reads the reply through WebAPI.SearchDocument into a
        /// DocumentLinesResult. An empty code returns null without a call.
        /// </summary>
        protected virtual DocumentLinesResult SearchLine(string barcode, int isSelected)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                Loading.Start();
                try
                {
                    Application.DoEvents();

                    string apiUrl = string.Format("{0}api/Master/GetDocumentLines_New?", WebAPI.UrlHost);
                    var request = new DocumentLineRequest();
                    request.documentId = LoadedDocument.Document.HeaderId;
                    request.bgId = LocalData.BussinesGroup_Id;
                    request.itemId = barcode;
                    request.isSale = 0;
                    request.Type = isSelected;
                    request.IsCombined = LoadedDocument.Document.IsCombined;
                    request.ActionType = LoadedDocument.Document.ActionType;

                    return WebAPI.SearchDocument(apiUrl, request);
                }
                finally
                {
                    Loading.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Lookup used by SearchLinesByBarcode. The code goes as itemId and isSelected as Type, and
        /// the loading indicator is closed in finally even when the call throws. An empty code
        /// returns null without a call.
        /// </summary>
        protected virtual BasePackage.Models.uDocumentLinesResult uSearchLine(string barcode, int isSelected)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                Loading.Start();
                try
                {
                    Application.DoEvents();

                    string apiUrl = string.Format("{0}api/Master/GetDocumentLines_New?", WebAPI.UrlHost);
                    var request = new DocumentLineRequest();
                    request.documentId = LoadedDocument.Document.HeaderId;
                    request.bgId = LocalData.BussinesGroup_Id;
                    request.itemId = barcode;
                    request.isSale = 0;
                    request.Type = isSelected;
                    request.IsCombined = LoadedDocument.Document.IsCombined;
                    request.ActionType = LoadedDocument.Document.ActionType;

                    return WebAPI.uSearchDocument(apiUrl, request);
                }
                finally
                {
                    Loading.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Posts a ClosingInfo for the user, the business group and the header's DocumentID, and
        /// returns the service code; btnConfirmClick treats 0 as success.
        /// </summary>
        protected virtual int EndDocument()
        {
            string url = string.Format("{0}api/Document/EndDocument?", WebAPI.UrlHost);
            var closingInfo = new ClosingInfo();
            closingInfo.BusinessgroupId = LocalData.BussinesGroup_Id;
            closingInfo.UserId = LocalData.User_Id;
            closingInfo.DocumentId = LoadedDocument.Document.DocumentID;

            return WebAPI.CloseDocument(url, closingInfo);
        }

        /// <summary>
        /// Replaces _distributionList with a new empty list, then asks the service for the
        /// receivers of itemId for the given quantity. Returns 0 and stores the list when it has
        /// entries, and -1 when it is null or empty. After -1 the field is therefore an empty list,
        /// not null. The finally block also runs on the early return, so the indicator is closed.
        /// </summary>
        public virtual int GetItemDistribution(string itemId, decimal quantity)
        {
            Loading.Start();
            try
            {
                Application.DoEvents();

                _distributionList = new List<DistributionPurchResponse>();

                string apiUrl = string.Format("{0}api/Master/GetItemsPurchaseDistribution?", WebAPI.UrlHost);

                var request = new ItemDistributionRequest();
                request.BussinesgroupId = LocalData.BussinesGroup_Id;
                request.DocumentID = LoadedDocument.Document.HeaderId;
                request.ItemId = itemId;
                request.Quantity = quantity;

                var list = WebAPI.CallPurchItemDistribution(apiUrl, request);

                if (list != null && list.Count > 0)
                    _distributionList = list;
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
        /// Shows one receiver: name and code in lblListDist, NeededQuantity as the amount still
        /// needed and PlaceQuantity as the proposed amount. A null receiver changes nothing. A
        /// PlaceQuantity of 0 is replaced by 1 on the list object itself, so it stays 1 when the
        /// receiver is shown again. Example: NeededQuantity 5 with PlaceQuantity 0 shows 5 needed
        /// and proposes 1.
        /// </summary>
        public virtual void ShowDistributionInCatalog(DistributionPurchResponse item)
        {
            if (item != null)
            {
                panelDistribution.Visible = true;

                lblListDist.Text = string.Format("{0} {1}/{2}",
                    ResourceManager.GetResource("lblItemDistribution", "SaleDistribForm", "Получател:"), item.ReceiverName, item.ReceiverCode);
                lblDistNeedQty.Text = string.Format("{0:0}", item.NeededQuantity);
                if (item.PlaceQuantity == 0)
                {
                    item.PlaceQuantity = 1;
                }
                tbDistQuantity.Text = string.Format("{0:0}", item.PlaceQuantity);

                fictiveLocationCheck = true;
                lblListDist.BackColor = System.Drawing.Color.Salmon;

                _currentReceiverCode = item.ReceiverCode;


                tbDistQuantity.SelectAll();
                tbDistQuantity.Focus();
            }
        }

        /// <summary>
        /// Loads the distribution for item
        /// </summary>
        protected virtual void LoadItemDistribution(string itemId, int qty)
        {
            // qty is the amount the receivers are asked for. On success the first receiver is
            // shown and DocIndex is reset. When none come back, a pending total above 0 is posted
            // through SendPreparation with 0 added; otherwise the quantity box gets focus.
            // Example: after receivers took 6 of a pending 10, this is called with 4; if no
            // receivers return, the 4 are posted as a plain line.
            int success = GetItemDistribution(itemId, qty);
            if (success == 0)
            {
                if (_distributionList != null && _distributionList.Count > 0)
                {
                    var item = _distributionList.FirstOrDefault();
                    DocIndex = 0;
                    ShowDistributionInCatalog(item);
                }
                else
                {
                    if (_currentQuanty > 0)
                        SendPreparation(itemId, 0);
                    else
                        tbHidden.Focus();
                    tbHidden.SelectAll();
                }

            }
            else
            {
                if (_currentQuanty > 0)
                    SendPreparation(itemId, 0);
                else
                {
                    tbQuanty.Focus();
                    tbQuanty.SelectAll();
                }
            }
        }

        /// <summary>
        /// Books the amount in tbDistQuantity to the receiver at DocIndex. It uses the same
        /// direction, shelf and checkMade flags as SendPreparation, but targets the receiver's
        /// DocumentId and DocumentLineId. Example: a receiver needing 5 takes an amount of 3, while
        /// an amount of 7 is refused there.
        /// </summary>
        protected virtual void AddDistributionQuantity()
        {
            if (LinePanel.Visible)
            {
                var itemId = lbItemId.Text;

                if (!string.IsNullOrEmpty(tbDistQuantity.Text))
                {
                    decimal quantity = 0;

                    try
                    {
                        quantity = decimal.Parse(tbDistQuantity.Text);
                        if (!string.IsNullOrEmpty(itemId))
                        {
                            int response;
                            // The amount must be above 0 and not above the selected receiver's
                            // NeededQuantity. A DocIndex outside the list throws, which ends in
                            // the catch below.
                            if (quantity > 0 && _distributionList.ToArray()[DocIndex].NeededQuantity >= quantity)
                            {
                                _currentDistQuanty = quantity;
                                if (_item.UseShelfs)
                                {
                                    // Same shelf rule as in SendPreparation: reply 21 without a
                                    // post while the default shelf is set.
                                    if (LocationManager.Shelf != Constants.DefaultShelf)
                                    {
                                        var receiver = _distributionList.ToArray()[DocIndex];

                                        if (checkMade == 1)
                                        {
                                            if (LoadedDocument.Document.DocumentType == 0) //purchase
                                                response = SendTheDistLineQuanty(receiver.DocumentId, receiver.DocumentLineId, LocationManager.Shelf, 1, 0, 1);
                                            else  //return
                                                response = SendTheDistLineQuanty(receiver.DocumentId, receiver.DocumentLineId, LocationManager.Shelf, 0, 0, 1);
                                            checkMade = 0;
                                        }
                                        else
                                        {
                                            if (LoadedDocument.Document.DocumentType == 0) //purchase
                                                response = SendTheDistLineQuanty(receiver.DocumentId, receiver.DocumentLineId, LocationManager.Shelf, 1, 0, 0);
                                            else  //return
                                                response = SendTheDistLineQuanty(receiver.DocumentId, receiver.DocumentLineId, LocationManager.Shelf, 0, 0, 0);
                                            checkMade = 1;
                                        }
                                    }
                                    else
                                        response = 21;
                                }
                                else
                                {
                                    var receiver = _distributionList.ToArray()[DocIndex];

                                    if (checkMade == 1)
                                    {
                                        if (LoadedDocument.Document.DocumentType == 0) //purchase
                                            response = SendTheDistLineQuanty(receiver.DocumentId, receiver.DocumentLineId, LocationManager.Shelf, 1, 1, 1);
                                        else  //return
                                            response = SendTheDistLineQuanty(receiver.DocumentId, receiver.DocumentLineId, LocationManager.Shelf, 0, 1, 1);
                                        checkMade = 0;
                                    }
                                    else
                                    {
                                        if (LoadedDocument.Document.DocumentType == 0) //purchase
                                            response = SendTheDistLineQuanty(receiver.DocumentId, receiver.DocumentLineId, LocationManager.Shelf, 1, 1, 0);
                                        else  //return
                                            response = SendTheDistLineQuanty(receiver.DocumentId, receiver.DocumentLineId, LocationManager.Shelf, 0, 1, 0);
                                        checkMade = 1;
                                    }
                                }
                            }
                            else
                            {
                                // When the amount does not fit the selected receiver, it is
                                // compared with the first receiver instead. If it fits there, the
                                // receivers are reloaded and the first one is shown for it, with
                                // nothing sent and the total kept.
                                if (quantity > 0 && _distributionList.FirstOrDefault().NeededQuantity >= quantity)
                                {
                                    LoadItemDistribution(_item.ItemId, (int)_currentQuanty);
                                    return;
                                }
                                response = 22;
                            }
                            // The remaining total is cut and the receivers are reloaded before the
                            // reply is handled. The error cases below and 22, where nothing was
                            // booked, add the quantity back.
                            _currentQuanty -= quantity;
                            // The cast to int drops any fraction, so a remaining 4.5 is asked for
                            // as 4. When no receivers come back and a total remains,
                            // LoadItemDistribution posts it as a plain line here, before the reply
                            // below is handled.
                            LoadItemDistribution(_item.ItemId, (int)_currentQuanty);

                            switch (response)
                            {
                                case -1:
                                    SystemSounds.Asterisk.Play();
                                    MessageBox.Show(ResourceManager.GetResource("msgSaveError", "PurchaseDocumentForm", "Грешка при записването!"));
                                    _currentQuanty += quantity;
                                    tbDistQuantity.Focus();
                                    tbDistQuantity.SelectAll();
                                    break;

                                case 1:
                                    SystemSounds.Asterisk.Play();
                                    MessageBox.Show(ResourceManager.GetResource("msgQuantityMoreThanNormal", "PurchaseDocumentForm",
                                      "Въведените количества на този артикул надвишават очакваните количества по документ! Потвърдете отново заявката!"));
                                    _currentQuanty += quantity;
                                    tbDistQuantity.Focus();
                                    tbDistQuantity.SelectAll();
                                    break;

                                case 21:
                                    SystemSounds.Asterisk.Play();
                                    MessageBox.Show(ResourceManager.GetResource("msgNoShelfEntered", "PurchaseDocumentForm", "Не сте въвели рафт!"));
                                    _currentQuanty += quantity;
                                    tbDistQuantity.Focus();
                                    tbDistQuantity.SelectAll();
                                    break;

                                case 22:
                                    _currentQuanty += quantity;
                                    tbDistQuantity.Focus();
                                    tbDistQuantity.SelectAll();
                                    break;

                                default:
                                    // After a booked amount the line closes only when the reload
                                    // found no receivers. Otherwise the first receiver is now
                                    // shown for the remaining total.
                                    if (_distributionList == null || _distributionList.Count < 1)
                                    {
                                        tbBCode.Focus();
                                        tbBCode.Text = "";
                                        LinePanel.Visible = false;
                                        _currentQuanty = 0;
                                        _item = null;
                                        lblCurrentShelf.Visible = false;
                                        checkMade = 0;
                                    }
                                    break;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception here, from the parse, the index or a post, drops the whole
                        // line state: total, code boxes, _item and the kept barcode. LinePanel is
                        // left visible.
                        SystemSounds.Asterisk.Play();
                        _currentQuanty = 0;
                        tbBCode.Text = null;
                        tbHidden.Text = null;
                        _item = null;
                        _scanedBarcode = null;
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidQuantity", "PurchaseDocumentForm", "Невалидно количество!"));
                        tbDistQuantity.SelectAll();
                    }
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNoQuntityEntered", "PurchaseDocumentForm", "Не сте въвели количесто!"));
                }
            }
        }

        /// <summary>
        /// Posts _currentDistQuanty as a line of the receiver's document, with LineDetail_Id set to
        /// the receiver's line and ActionType fixed at 0; no distribution lookup is made. Returns 2
        /// without a post when the amount is 0, -1 when the call fails, and the parsed reply
        /// otherwise.
        /// </summary>
        protected virtual int SendTheDistLineQuanty(string docId, string lineId, string shelfId, int locationDirection, int useShelf, int checkBeforeAdd)
        {
            if (_currentDistQuanty != 0)
            {
                var DocLine = new Models.DocumentLine()
                {
                    Item = new Models.Item()
                    {
                        ItemId = _item.ItemId
                    },
                    DocumentQuantity = _item.DocumentQuantity,
                    CheckedQuantity = _item.Quantity,
                    Current = _currentDistQuanty,
                    ScanedOrTyped = _scannedOrTyped,
                    Barcode = _scanedBarcode,
                    CheckBeforeAdd = checkBeforeAdd,
                    LineDetail_Id = lineId
                };

                var request = new UntrackableInsertRequest()
                {
                    DocId = docId,
                    BussinesgroupId = LocalData.BussinesGroup_Id,
                    UserId = LocalData.User_Id,
                    ShelfId = shelfId,
                    LocationDirection = locationDirection,
                    UseShelf = useShelf,
                    Item = DocLine,
                    ActionType = 0,
                    CartCode = ""
                };

                string apiUrl = string.Format("{0}api/Document/InsertUntrackableDocumentLine?", WebAPI.UrlHost);
                Loading.Start();

                try
                {
                    Application.DoEvents();

                    string documentLine;
                    var check = WebAPI.SendNewQuanty(apiUrl, request, out documentLine);

                    if (!check) return -1;
                    return Int32.Parse(documentLine);
                }
                finally
                {
                    Loading.Close();
                }
            }
            return 2;
        }

        /// <summary>
        /// SHOW THE EXISTING LOCATION FOR THE SELECTED ITEM
        /// </summary>
        protected virtual void LoadExistingLocation(string ItemId)
        {
            // With stored locations, the location with the lowest ShelfCode in the default string
            // order is shown with its description. Both branches put a placeholder in the
            // current-shelf label, which LoadUntrackableItem overwrites when a shelf is already
            // chosen. Without locations, the code and description labels are hidden.
            List<ItemsLocationResult> loc = LocationManager.ItemsLoacation(ItemId);

            if (loc.Count > 0)
            {
                var selectedLocation = loc.OrderBy(l => l.ShelfCode).FirstOrDefault();
                lblDescription.Visible = true;
                lblCurrentShelf.Visible = true;
                lblSCode.Visible = true;
                lblSCode.Text = string.Format("{0}:{1}",
                    ResourceManager.GetResource("lblSCode", "PurchaseDocumentForm", "Рафт"), selectedLocation.ShelfCode);
                lblDescription.Text = string.Format("{0}:{1}",
                    ResourceManager.GetResource("lblDescription", "PurchaseDocumentForm", "Описание"), selectedLocation.ShelfDescription);
                var lblcurrentshelf = ResourceManager.GetResource("lblCurrentShelf", "PurchaseDocumentForm", "Текущ рафт");
                lblCurrentShelf.Text = string.Format("{0}:..........", lblcurrentshelf);
            }
            else
            {
                lblSCode.Visible = false;
                lblCurrentShelf.Visible = true;
                var lblcurrentshelf = ResourceManager.GetResource("lblCurrentShelf", "PurchaseDocumentForm", "Текущ рафт");
                lblCurrentShelf.Text = string.Format("{0}:..........", lblcurrentshelf);
                lblDescription.Visible = false;
            }
        }
        #endregion

        #region Events

        private void tbBCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbBCodeKeyDownEnter();
            }
        }

        /// <summary>
        /// Selecting on focus lets the next scanned or typed code replace the old text.
        /// </summary>
        private void tbBCode_GotFocus(object sender, EventArgs e)
        {
            tbBCode.SelectAll();
        }

        private void btnAddQuanty_Click(object sender, EventArgs e)
        {
            btnAddQuantyClick();
        }

        /// <summary>
        /// Adds produt quantity if he has no variants
        /// </summary>
        private void tbQuanty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbQuantyKeyDownEnter();
            }
        }

        private void btnEndDocument_Click(object sender, EventArgs e)
        {
            btnEndDocumentClick();
        }

        private void btnStat_Click(object sender, EventArgs e)
        {
            btnStatClick();
        }

        /// <summary>
        /// The choice list disappears as soon as it loses focus, so a choice must be confirmed with
        /// Enter while the list has focus.
        /// </summary>
        private void lsbResults_LostFocus(object sender, EventArgs e)
        {
            lsbResults.Visible = false;
        }

        private void lsbResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (lsbResults.Focused)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    lsbResultsKeyDownEnter();
                }
            }
        }

        private void tbHidden_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbHiddenKeyDownEnter();
            }
        }

        private void tbBCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The '^' character is kept out of the box and only marks the coming Enter as a scan.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                _foundTilda = true;
            }
        }

        private void tbQuanty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A '^' while the quantity box has focus moves the focus to an emptied tbHidden, so
            // the rest of the scanned code lands there instead of in the amount.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                tbHidden.Text = "";
                tbHidden.Focus();
            }
        }

        private void tbHidden_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '^' is dropped and sets the scan flag.
            if (e.KeyChar == '^')
            {
                _foundTilda = true;
                e.Handled = true;
            }
            // '#' is not dropped and stays in the text; for a shelf item it switches the next
            // Enter to shelf selection.
            if (e.KeyChar == '#')
            {
                if (_item.UseShelfs)
                    ShelfChosing = true;
            }
        }

        private void tbNewBarCode_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Drops '^' without setting any flag.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
            }
        }

        private void btnCloseDocument_Click(object sender, EventArgs e)
        {
            btnCloseDocumentClick();
        }

        public virtual void btnConfirm_Click(object sender, EventArgs e)
        {
            btnConfirmClick();
        }

        public virtual void btnCancelEnd_Click(object sender, EventArgs e)
        {
            btnCancelEndClick();
        }

        private void btnDismissCheck_Click(object sender, EventArgs e)
        {
            btnDismissCheckClick();
        }

        private void btnAddDistQty_Click(object sender, EventArgs e)
        {
            btnAddDistQtyClick();
        }

        public virtual void tbDistQuantity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbDistQuantityKeyDownEnter();
            }
        }

        public virtual void tbDistQuantity_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Works like the tbQuanty handler and also sets the scan flag.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                _foundTilda = true;
                tbHidden.Text = "";
                tbHidden.Focus();
            }
        }

        private void btnPreviousDistr_Click(object sender, EventArgs e)
        {
            btnPreviousDistrClick();
        }

        private void btnNextDistr_Click(object sender, EventArgs e)
        {
            btnNextDistrClick();
        }

        #endregion

        #region Behavior Methods

        /// <summary>
        /// An open line is booked with its amount before the new code is searched. Typed input
        /// clears the kept barcode and searches with type 1. Exceptions are logged with the code
        /// text and reported with a generic message.
        /// </summary>
        protected virtual void tbBCodeKeyDownEnter()
        {
            try
            {
                if (LinePanel.Visible)
                    AddQuantyToUntrackableItem();

                if (_foundTilda)
                {
                    _scannedOrTyped = 0;
                    // A scan of a code other than the kept one clears the pending total and _item
                    // first. The same code scanned again keeps an item that is still open, so
                    // SearchLinesByBarcode finds it and adds to it.
                    if (_scanedBarcode != tbBCode.Text)
                    {
                        _currentQuanty = 0;
                        tbHidden.Text = null;
                        _item = null;
                    }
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
                List<string> tbCodeInfo = new List<string>();
                tbCodeInfo.Add(tbBCode.Text);
                LogManager.WriteLog(ex, "tbCode/KeyDown/Purchase", tbCodeInfo);

                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void btnAddQuantyClick()
        {
            try
            {
                // An amount of "0" or an empty box abandons the line without a post: the code box
                // is cleared and focused and LinePanel is hidden, while _item and the total are
                // left as they are. Otherwise the amount is added on top of any pending total.
                if ((tbQuanty.Text != "0" && !string.IsNullOrEmpty(tbQuanty.Text)))
                    AddQuantyToUntrackableItem();
                else
                {
                    tbBCode.Focus();
                    tbBCode.Text = "";
                    LinePanel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                List<string> tbCodeInfo = new List<string>();
                tbCodeInfo.Add(tbBCode.Text);
                LogManager.WriteLog(ex, "btnAddQuanty/Click/Purchase", tbCodeInfo);

                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void tbQuantyKeyDownEnter()
        {
            try
            {
                // Same rule as the add button: "0" or empty abandons the line; any other text is
                // booked on top of the pending total.
                if ((tbQuanty.Text != "0" && !string.IsNullOrEmpty(tbQuanty.Text)))
                    AddQuantyToUntrackableItem();
                else
                {
                    tbBCode.Focus();
                    tbBCode.Text = "";
                    LinePanel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                List<string> tbCodeInfo = new List<string>();
                tbCodeInfo.Add(tbQuanty.Text);
                LogManager.WriteLog(ex, "tbQuanty/KeyDown/Purchase", tbCodeInfo);

                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        /// <summary>
        /// Leaves the page without closing the document on the service; the loaded header is
        /// replaced with an empty one before Switcher moves away.
        /// </summary>
        protected virtual void btnEndDocumentClick()
        {
            LoadedDocument.Document = new DocumentHeader();
            Switcher.Switch(4, this);
        }

        protected virtual void btnStatClick()
        {
            Switcher.Switch(new StastisticsForm((int)Enumerators.StatisticType.CurrentDocument), this);
        }

        protected virtual void lsbResultsKeyDownEnter()
        {
            // Entries are told apart by their displayed text. An item id is copied to tbHidden and
            // searched as a pick (2). The more entry searches the tbBCode text again as type 3,
            // and the prompt closes the list and returns to the code box.
            if ((string)lsbResults.SelectedItem != ResourceManager.GetResource("resultListChoose", "PurchaseDocumentForm", "Избери артикул") && (string)lsbResults.SelectedItem != ResourceManager.GetResource("resultListMore", "PurchaseDocumentForm", "Още артикули"))
            {
                tbHidden.Text = (string)lsbResults.SelectedItem;
                SearchLinesByBarcode((string)lsbResults.SelectedItem, 2);
            }
            else if ((string)lsbResults.SelectedItem == ResourceManager.GetResource("resultListMore", "PurchaseDocumentForm", "Още артикули"))
                SearchLinesByBarcode(tbBCode.Text, 3);
            else
            {
                lsbResults.Visible = false;
                tbBCode.Text = "";
                tbBCode.Focus();
            }

        }

        /// <summary>
        /// Handles Enter after scanner input landed in tbHidden, in three modes. While receivers
        /// are shown, only text starting with '#' is used, as a receiver code. Otherwise a pending
        /// shelf choice validates the text as a shelf; failing that, the text is a scanned code. An
        /// empty box makes the first-character read throw, which ends in the catch below.
        /// </summary>
        protected virtual void tbHiddenKeyDownEnter()
        {
            try
            {
                if (panelDistribution.Visible)
                {
                    if (tbHidden.Text[0] == '#') //receivercheck
                    {
                        tbHidden.Text = tbHidden.Text.Substring(1);

                        // Example: receivers with codes A and B and the text "#B": the text
                        // becomes "B", DocIndex becomes 1, and B is shown and booked.
                        var receiver = _distributionList.FirstOrDefault(dl => dl.ReceiverCode == tbHidden.Text);

                        // An unknown code leaves DocIndex on the receiver chosen before. The null
                        // receiver is then not shown and no quantity is sent.
                        if (receiver != null)
                            DocIndex = _distributionList.IndexOf(receiver);

                        if (_distributionList.Count >= (DocIndex + 1))
                        {
                            LocatonChecked = false;
                            fictiveLocationCheck = false;

                            lblListDist.BackColor = System.Drawing.Color.Salmon;
                            ShowDistributionInCatalog(receiver);
                        }

                        // AddQty posts the amount now in tbDistQuantity, which
                        // ShowDistributionInCatalog has just set to that receiver's proposed
                        // amount.
                        if (panelDistribution.Visible && receiver != null)
                        {
                            AddQty();
                        }

                        tbDistQuantity.SelectAll();
                        tbDistQuantity.Focus();
                        _foundReceiverCode = false;
                    }
                }
                else
                {
                    if (ShelfChosing)
                    {
                        // A valid shelf becomes LocationManager.Shelf for later posts. Either way
                        // shelf mode ends and focus returns to the quantity box.
                        if (LocationManager.ShelfValidation(tbHidden.Text))
                        {
                            LocationManager.Shelf = tbHidden.Text;
                            lblCurrentShelf.Text = string.Format("{0}:{1}",
                             ResourceManager.GetResource("lblCurrentShelf", "PurchaseDocumentForm", "Текущ рафт"), LocationManager.Shelf);
                        }
                        else
                        {
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show(ResourceManager.GetResource("msgInvalidShelf", "PurchaseDocumentForm", "Невалиден Рафт!"));
                        }
                        ShelfChosing = false;
                        _foundTilda = false;
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                    }
                    else
                    {
                        _scannedOrTyped = 0;
                        // A scan of the kept code, or any scan when LocalData.ConfirmQtyScan is 1,
                        // first books the amount in the quantity box. For a plain line the pending
                        // total is cleared first, so only that amount is sent. After a booked line
                        // the code is searched again and the item reopens with 1 proposed, so with
                        // the default each repeat scan books one unit.
                        if ((tbHidden.Text == _scanedBarcode) || LocalData.ConfirmQtyScan == 1)
                        {
                            if ((tbQuanty.Text != "0" && !string.IsNullOrEmpty(tbQuanty.Text)))
                            {
                                if (panelDistribution.Visible)
                                    AddDistributionQuantity();
                                else
                                {
                                    _currentQuanty = 0;
                                    AddQuantyToUntrackableItem();
                                }
                                LocatonChecked = false;
                                fictiveLocationCheck = false;
                                // A line the service did not take stays open for the user's
                                // answer, so the scan is not searched and sent again.
                                if (LinePanel.Visible)
                                    return;
                            }
                            else
                            {
                                tbBCode.Focus();
                                tbBCode.Text = "";
                                LinePanel.Visible = false;
                            }
                        }
                        // A scan that does not confirm, or a zero amount, starts a fresh search
                        // with the total cleared. The code is kept for the next comparison.
                        _currentQuanty = 0;
                        _scanedBarcode = tbHidden.Text;
                        SearchLinesByBarcode(tbHidden.Text, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                List<string> tbCodeInfo = new List<string>();
                tbCodeInfo.Add(tbQuanty.Text);
                LogManager.WriteLog(ex, "tbHidden/KeyDown/Purchase", tbCodeInfo);

                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void btnCloseDocumentClick()
        {
            // Only shows the confirmation panel; nothing is sent until btnConfirm.
            pnEndConfirm.Visible = true;
            pnEndConfirm.Focus();
            SystemSounds.Asterisk.Play();
            lblConfirmMessage.Text = ResourceManager.GetResource("lblConfirmMessage", "PurchaseDocumentForm", "Сигурни ли сте, че искате да приключите проверката на този документ!");
        }

        protected virtual void btnConfirmClick()
        {
            // Code 0 from the service also clears the loaded header and leaves the page. Any other
            // code keeps the page open with an error message.
            if (EndDocument() == 0)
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

        protected virtual void btnCancelEndClick()
        {
            pnEndConfirm.Visible = false;
            tbBCode.Focus();
        }

        protected virtual void btnDismissCheckClick()
        {
            // Drops the open line without a post; the pending total and checkMade are not cleared
            // here.
            tbBCode.Focus();
            tbBCode.Text = "";
            LinePanel.Visible = false;
            _item = null;
        }

        protected virtual void btnPreviousDistrClick()
        {
            // Moves back one receiver unless the first is already shown; focus returns to the
            // amount box either way.
            if (0 < DocIndex)
            {
                LocatonChecked = false;
                fictiveLocationCheck = false;
                lblListDist.BackColor = System.Drawing.Color.Salmon;

                DocIndex--;
                ShowDistributionInCatalog(_distributionList.ToArray()[DocIndex]);
            }
            tbDistQuantity.SelectAll();
            tbDistQuantity.Focus();
        }

        protected virtual void btnNextDistrClick()
        {
            // Stops at the last receiver; focus returns to the amount box either way.
            if (_distributionList.Count > DocIndex + 1)
            {
                LocatonChecked = false;
                fictiveLocationCheck = false;
                lblListDist.BackColor = System.Drawing.Color.Salmon;

                DocIndex++;
                ShowDistributionInCatalog(_distributionList.ToArray()[DocIndex]);
            }
            tbDistQuantity.SelectAll();
            tbDistQuantity.Focus();
        }

        protected virtual void tbDistQuantityKeyDownEnter()
        {
            try
            {
                // Exceptions from the whole receiver booking are logged with the amount text and
                // reported with a generic message.
                AddQty();
            }
            catch (Exception ex)
            {
                List<string> tbCodeInfo = new List<string>();
                tbCodeInfo.Add(tbDistQuantity.Text);
                LogManager.WriteLog(ex, "tbQuanty/KeyDown/Purchase", tbCodeInfo);

                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void btnAddDistQtyClick()
        {
            try
            {
                AddQty();
            }
            catch (Exception ex)
            {
                List<string> tbCodeInfo = new List<string>();
                tbCodeInfo.Add(tbBCode.Text);
                LogManager.WriteLog(ex, "btnAddQuanty/Click/Purchase", tbCodeInfo);

                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }
        private void btnMinimize_Click(object sender, EventArgs e)
        {
            Switcher.Minimize(this);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns selected item number
        /// </summary>
        public string GetSelectedItem()
        {
            if (_item != null)
                return _item.ItemId;
            return null;
        }

        /// <summary>
        /// Reset the data to add a new item
        /// </summary>
        public void ResetData()
        {
            // Clears the line state kept between scans and restores the colours that
            // LoadUntrackableItem may have set red. The receiver list, checkMade and the shelf
            // labels are not touched.
            lbDocQuantyNum.ForeColor = System.Drawing.Color.Black;
            lbDocQuanty.ForeColor = System.Drawing.Color.Black;
            _currentQuanty = 0;
            tbBCode.Text = null;
            tbHidden.Text = null;
            _item = null;
            _scanedBarcode = null;
            LinePanel.Visible = false;
        }

        public void NoArticleFound()
        {
            // ResetData runs first, so a failed search drops the line that was open before.
            ResetData();
            SystemSounds.Asterisk.Play();
            MessageBox.Show(ResourceManager.GetResource("msgNoSuchItem", "PurchaseDocumentForm", "Не е намерен артикул с такъв баркод!"));
            tbBCode.SelectAll();
            tbBCode.Focus();
        }

        public void AddQty()
        {
            // A "0" or empty amount only refocuses the box. Otherwise the amount is booked and the
            // two location flags are cleared.
            if ((tbDistQuantity.Text != "0" && !string.IsNullOrEmpty(tbDistQuantity.Text)))
            {
                AddDistributionQuantity();
                LocatonChecked = false;
                fictiveLocationCheck = false;
            }
            else
            {
                tbDistQuantity.Focus();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes components only when disposing and the container exists, then lets the base
        /// class release the rest.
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
        /// Builds the controls. panelDistribution sits inside LinePanel, so receivers can be seen
        /// only while a line is open. LinePanel is as large as the page and is added before
        /// tbBCode, so an open line covers the code box. pnEndConfirm is added first, which puts it
        /// on top of everything else when shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.LinePanel = new System.Windows.Forms.Panel();
            this.panelDistribution = new System.Windows.Forms.Panel();
            this.btnAddDistQty = new System.Windows.Forms.Button();
            this.lblDistNeedQty = new System.Windows.Forms.Label();
            this.lblNeedQtyDesc = new System.Windows.Forms.Label();
            this.tbDistQuantity = new System.Windows.Forms.TextBox();
            this.lblDistInpQty = new System.Windows.Forms.Label();
            this.btnPreviousDistr = new System.Windows.Forms.Button();
            this.btnNextDistr = new System.Windows.Forms.Button();
            this.lblListDist = new System.Windows.Forms.Label();
            this.lblDescription2 = new System.Windows.Forms.Label();
            this.btnDismissCheck = new System.Windows.Forms.Button();
            this.lblCurrentShelf = new System.Windows.Forms.Label();
            this.lbCheckedQuantyNum = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lbDocQuantyNum = new System.Windows.Forms.Label();
            this.lbCheckedQuanty = new System.Windows.Forms.Label();
            this.lbDocQuanty = new System.Windows.Forms.Label();
            this.lblSCode = new System.Windows.Forms.Label();
            this.lblQtyDescription = new System.Windows.Forms.Label();
            this.tbQuanty = new System.Windows.Forms.TextBox();
            this.btnAddQuanty = new System.Windows.Forms.Button();
            this.lbItemDescription = new System.Windows.Forms.Label();
            this.lbItemId = new System.Windows.Forms.Label();
            this.pnEndConfirm = new System.Windows.Forms.Panel();
            this.lblConfirmMessage = new System.Windows.Forms.Label();
            this.btnCancelEnd = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.tbBCode = new System.Windows.Forms.TextBox();
            this.lsbResults = new System.Windows.Forms.ListBox();
            this.btnStat = new System.Windows.Forms.Button();
            this.btnEndDocument = new System.Windows.Forms.Button();
            this.lblSearchDesciprion = new System.Windows.Forms.Label();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.tbHidden = new System.Windows.Forms.TextBox();
            this.btnCloseDocument = new System.Windows.Forms.Button();
            this.LinePanel.SuspendLayout();
            this.panelDistribution.SuspendLayout();
            this.pnEndConfirm.SuspendLayout();
            this.SuspendLayout();
            // 
            // LinePanel
            // 
            this.LinePanel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.LinePanel.Controls.Add(this.panelDistribution);
            this.LinePanel.Controls.Add(this.lblDescription2);
            this.LinePanel.Controls.Add(this.btnDismissCheck);
            this.LinePanel.Controls.Add(this.lblCurrentShelf);
            this.LinePanel.Controls.Add(this.lbCheckedQuantyNum);
            this.LinePanel.Controls.Add(this.lblDescription);
            this.LinePanel.Controls.Add(this.lbDocQuantyNum);
            this.LinePanel.Controls.Add(this.lbCheckedQuanty);
            this.LinePanel.Controls.Add(this.lbDocQuanty);
            this.LinePanel.Controls.Add(this.lblSCode);
            this.LinePanel.Controls.Add(this.lblQtyDescription);
            this.LinePanel.Controls.Add(this.tbQuanty);
            this.LinePanel.Controls.Add(this.btnAddQuanty);
            this.LinePanel.Controls.Add(this.lbItemDescription);
            this.LinePanel.Controls.Add(this.lbItemId);
            this.LinePanel.Location = new System.Drawing.Point(1, 0);
            this.LinePanel.Name = "LinePanel";
            this.LinePanel.Size = new System.Drawing.Size(314, 270);
            this.LinePanel.Visible = false;
            // 
            // panelDistribution
            // 
            this.panelDistribution.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.panelDistribution.Controls.Add(this.btnAddDistQty);
            this.panelDistribution.Controls.Add(this.lblDistNeedQty);
            this.panelDistribution.Controls.Add(this.lblNeedQtyDesc);
            this.panelDistribution.Controls.Add(this.tbDistQuantity);
            this.panelDistribution.Controls.Add(this.lblDistInpQty);
            this.panelDistribution.Controls.Add(this.btnPreviousDistr);
            this.panelDistribution.Controls.Add(this.btnNextDistr);
            this.panelDistribution.Controls.Add(this.lblListDist);
            this.panelDistribution.Location = new System.Drawing.Point(-1, 136);
            this.panelDistribution.Name = "panelDistribution";
            this.panelDistribution.Size = new System.Drawing.Size(315, 110);
            this.panelDistribution.Visible = false;
            // 
            // btnAddDistQty
            // 
            this.btnAddDistQty.BackColor = System.Drawing.Color.Lime;
            this.btnAddDistQty.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnAddDistQty.Location = new System.Drawing.Point(208, 70);
            this.btnAddDistQty.Name = "btnAddDistQty";
            this.btnAddDistQty.Size = new System.Drawing.Size(33, 28);
            this.btnAddDistQty.TabIndex = 8;
            this.btnAddDistQty.Text = "+";
            this.btnAddDistQty.Click += new System.EventHandler(this.btnAddDistQty_Click);
            // 
            // lblDistNeedQty
            // 
            this.lblDistNeedQty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDistNeedQty.Location = new System.Drawing.Point(138, 48);
            this.lblDistNeedQty.Name = "lblDistNeedQty";
            this.lblDistNeedQty.Size = new System.Drawing.Size(93, 21);
            this.lblDistNeedQty.Text = "qty";
            // 
            // lblNeedQtyDesc
            // 
            this.lblNeedQtyDesc.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblNeedQtyDesc.Location = new System.Drawing.Point(72, 48);
            this.lblNeedQtyDesc.Name = "lblNeedQtyDesc";
            this.lblNeedQtyDesc.Size = new System.Drawing.Size(67, 25);
            this.lblNeedQtyDesc.Text = "Нужни:";
            // 
            // tbDistQuantity
            // 
            this.tbDistQuantity.Location = new System.Drawing.Point(127, 73);
            this.tbDistQuantity.Name = "tbDistQuantity";
            this.tbDistQuantity.Size = new System.Drawing.Size(75, 23);
            this.tbDistQuantity.TabIndex = 4;
            this.tbDistQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDistQuantity_KeyDown);
            this.tbDistQuantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDistQuantity_KeyPress);
            // 
            // lblDistInpQty
            // 
            this.lblDistInpQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblDistInpQty.Location = new System.Drawing.Point(72, 73);
            this.lblDistInpQty.Name = "lblDistInpQty";
            this.lblDistInpQty.Size = new System.Drawing.Size(60, 27);
            this.lblDistInpQty.Text = "Брой:";
            // 
            // btnPreviousDistr
            // 
            this.btnPreviousDistr.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnPreviousDistr.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnPreviousDistr.Location = new System.Drawing.Point(9, 53);
            this.btnPreviousDistr.Name = "btnPreviousDistr";
            this.btnPreviousDistr.Size = new System.Drawing.Size(58, 45);
            this.btnPreviousDistr.TabIndex = 1;
            this.btnPreviousDistr.Text = "<";
            this.btnPreviousDistr.Click += new System.EventHandler(this.btnPreviousDistr_Click);
            // 
            // btnNextDistr
            // 
            this.btnNextDistr.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnNextDistr.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnNextDistr.Location = new System.Drawing.Point(248, 56);
            this.btnNextDistr.Name = "btnNextDistr";
            this.btnNextDistr.Size = new System.Drawing.Size(58, 45);
            this.btnNextDistr.TabIndex = 0;
            this.btnNextDistr.Text = ">";
            this.btnNextDistr.Click += new System.EventHandler(this.btnNextDistr_Click);
            // 
            // lblListDist
            // 
            this.lblListDist.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.lblListDist.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblListDist.Location = new System.Drawing.Point(9, 5);
            this.lblListDist.Name = "lblListDist";
            this.lblListDist.Size = new System.Drawing.Size(294, 43);
            this.lblListDist.Text = "label1";
            // 
            // lblDescription2
            // 
            this.lblDescription2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDescription2.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lblDescription2.Location = new System.Drawing.Point(1, 80);
            this.lblDescription2.Name = "lblDescription2";
            this.lblDescription2.Size = new System.Drawing.Size(292, 19);
            this.lblDescription2.Text = "lblDescription2";
            // 
            // btnDismissCheck
            // 
            this.btnDismissCheck.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnDismissCheck.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnDismissCheck.Location = new System.Drawing.Point(264, -3);
            this.btnDismissCheck.Name = "btnDismissCheck";
            this.btnDismissCheck.Size = new System.Drawing.Size(32, 19);
            this.btnDismissCheck.TabIndex = 45;
            this.btnDismissCheck.Text = "x";
            this.btnDismissCheck.Click += new System.EventHandler(this.btnDismissCheck_Click);
            // 
            // lblCurrentShelf
            // 
            this.lblCurrentShelf.BackColor = System.Drawing.Color.Lime;
            this.lblCurrentShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentShelf.Location = new System.Drawing.Point(2, 118);
            this.lblCurrentShelf.Name = "lblCurrentShelf";
            this.lblCurrentShelf.Size = new System.Drawing.Size(296, 23);
            this.lblCurrentShelf.Text = "Текущ Рафт:";
            this.lblCurrentShelf.Visible = false;
            // 
            // lbCheckedQuantyNum
            // 
            this.lbCheckedQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuantyNum.Location = new System.Drawing.Point(93, 200);
            this.lbCheckedQuantyNum.Name = "lbCheckedQuantyNum";
            this.lbCheckedQuantyNum.Size = new System.Drawing.Size(80, 27);
            this.lbCheckedQuantyNum.Text = "label4";
            this.lbCheckedQuantyNum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(173, 99);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(138, 18);
            this.lblDescription.Text = "Описание:";
            this.lblDescription.Visible = false;
            // 
            // lbDocQuantyNum
            // 
            this.lbDocQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocQuantyNum.Location = new System.Drawing.Point(88, 172);
            this.lbDocQuantyNum.Name = "lbDocQuantyNum";
            this.lbDocQuantyNum.Size = new System.Drawing.Size(85, 24);
            this.lbDocQuantyNum.Text = "label3";
            this.lbDocQuantyNum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCheckedQuanty
            // 
            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuanty.Location = new System.Drawing.Point(-1, 196);
            this.lbCheckedQuanty.Name = "lbCheckedQuanty";
            this.lbCheckedQuanty.Size = new System.Drawing.Size(108, 23);
            this.lbCheckedQuanty.Text = "Маркирани";
            // 
            // lbDocQuanty
            // 
            this.lbDocQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocQuanty.Location = new System.Drawing.Point(-3, 169);
            this.lbDocQuanty.Name = "lbDocQuanty";
            this.lbDocQuanty.Size = new System.Drawing.Size(97, 23);
            this.lbDocQuanty.Text = "Документ";
            // 
            // lblSCode
            // 
            this.lblSCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblSCode.Location = new System.Drawing.Point(2, 99);
            this.lblSCode.Name = "lblSCode";
            this.lblSCode.Size = new System.Drawing.Size(173, 19);
            this.lblSCode.Text = "Последен Рафт:";
            this.lblSCode.Visible = false;
            // 
            // lblQtyDescription
            // 
            this.lblQtyDescription.Location = new System.Drawing.Point(180, 168);
            this.lblQtyDescription.Name = "lblQtyDescription";
            this.lblQtyDescription.Size = new System.Drawing.Size(47, 22);
            this.lblQtyDescription.Text = "брой:";
            // 
            // tbQuanty
            // 
            this.tbQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbQuanty.Location = new System.Drawing.Point(227, 164);
            this.tbQuanty.Name = "tbQuanty";
            this.tbQuanty.Size = new System.Drawing.Size(36, 24);
            this.tbQuanty.TabIndex = 5;
            this.tbQuanty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbQuanty_KeyDown);
            this.tbQuanty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbQuanty_KeyPress);
            // 
            // btnAddQuanty
            // 
            this.btnAddQuanty.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnAddQuanty.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.btnAddQuanty.Location = new System.Drawing.Point(266, 164);
            this.btnAddQuanty.Name = "btnAddQuanty";
            this.btnAddQuanty.Size = new System.Drawing.Size(31, 23);
            this.btnAddQuanty.TabIndex = 4;
            this.btnAddQuanty.Text = "+";
            this.btnAddQuanty.Click += new System.EventHandler(this.btnAddQuanty_Click);
            // 
            // lbItemDescription
            // 
            this.lbItemDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbItemDescription.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItemDescription.Location = new System.Drawing.Point(2, 57);
            this.lbItemDescription.Name = "lbItemDescription";
            this.lbItemDescription.Size = new System.Drawing.Size(271, 23);
            this.lbItemDescription.Text = "ItemDescription";
            // 
            // lbItemId
            // 
            this.lbItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbItemId.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItemId.Location = new System.Drawing.Point(2, 0);
            this.lbItemId.Name = "lbItemId";
            this.lbItemId.Size = new System.Drawing.Size(258, 57);
            this.lbItemId.Text = "ItemId";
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
            // tbBCode
            // 
            this.tbBCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbBCode.Location = new System.Drawing.Point(49, 28);
            this.tbBCode.Name = "tbBCode";
            this.tbBCode.Size = new System.Drawing.Size(245, 24);
            this.tbBCode.TabIndex = 38;
            this.tbBCode.GotFocus += new System.EventHandler(this.tbBCode_GotFocus);
            this.tbBCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBCode_KeyDown);
            this.tbBCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBCode_KeyPress);
            // 
            // lsbResults
            // 
            this.lsbResults.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lsbResults.Location = new System.Drawing.Point(49, 50);
            this.lsbResults.Name = "lsbResults";
            this.lsbResults.Size = new System.Drawing.Size(245, 135);
            this.lsbResults.TabIndex = 37;
            this.lsbResults.Visible = false;
            this.lsbResults.LostFocus += new System.EventHandler(this.lsbResults_LostFocus);
            this.lsbResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbResults_KeyDown);
            // 
            // btnStat
            // 
            this.btnStat.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnStat.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnStat.Location = new System.Drawing.Point(2, 236);
            this.btnStat.Name = "btnStat";
            this.btnStat.Size = new System.Drawing.Size(148, 28);
            this.btnStat.TabIndex = 36;
            this.btnStat.Text = "Справка";
            this.btnStat.Click += new System.EventHandler(this.btnStat_Click);
            // 
            // btnEndDocument
            // 
            this.btnEndDocument.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnEndDocument.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnEndDocument.Location = new System.Drawing.Point(154, 236);
            this.btnEndDocument.Name = "btnEndDocument";
            this.btnEndDocument.Size = new System.Drawing.Size(158, 28);
            this.btnEndDocument.TabIndex = 35;
            this.btnEndDocument.Text = "Меню";
            this.btnEndDocument.Click += new System.EventHandler(this.btnEndDocument_Click);
            // 
            // lblSearchDesciprion
            // 
            this.lblSearchDesciprion.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblSearchDesciprion.Location = new System.Drawing.Point(4, 29);
            this.lblSearchDesciprion.Name = "lblSearchDesciprion";
            this.lblSearchDesciprion.Size = new System.Drawing.Size(51, 23);
            this.lblSearchDesciprion.Text = "Код:";
            // 
            // lblDocNo
            // 
            this.lblDocNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDocNo.Location = new System.Drawing.Point(4, 3);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(258, 23);
            this.lblDocNo.Text = "DocNo";
            // 
            // tbHidden
            // 
            // Out of sight above the page rather than hidden: a hidden box cannot take the focus
            // for a scan here, as it can on the handheld.
            this.tbHidden.Location = new System.Drawing.Point(191, -30);
            this.tbHidden.Name = "tbHidden";
            this.tbHidden.Size = new System.Drawing.Size(68, 23);
            this.tbHidden.TabIndex = 43;
            this.tbHidden.TabStop = false;
            this.tbHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbHidden_KeyDown);
            this.tbHidden.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbHidden_KeyPress);
            // 
            // btnCloseDocument
            // 
            this.btnCloseDocument.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnCloseDocument.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCloseDocument.Location = new System.Drawing.Point(3, 201);
            this.btnCloseDocument.Name = "btnCloseDocument";
            this.btnCloseDocument.Size = new System.Drawing.Size(309, 30);
            this.btnCloseDocument.TabIndex = 48;
            this.btnCloseDocument.Text = "Край на документ";
            this.btnCloseDocument.Click += new System.EventHandler(this.btnCloseDocument_Click);
            // 
            // PurchaseDocumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnEndConfirm);
            this.Controls.Add(this.LinePanel);
            this.Controls.Add(this.tbHidden);
            this.Controls.Add(this.tbBCode);
            this.Controls.Add(this.lsbResults);
            this.Controls.Add(this.btnStat);
            this.Controls.Add(this.btnEndDocument);
            this.Controls.Add(this.lblSearchDesciprion);
            this.Controls.Add(this.lblDocNo);
            this.Controls.Add(this.btnCloseDocument);
            this.Name = "PurchaseDocumentForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.LinePanel.ResumeLayout(false);
            this.panelDistribution.ResumeLayout(false);
            this.pnEndConfirm.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
