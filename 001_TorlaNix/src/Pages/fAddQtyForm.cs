/*
 * Lets the user book a quantity of one scanned article against the loaded purchase document,
 * either as a plain document line or split among distribution receivers returned by the web API.
 * The constructor loads the item into the labels, looks up its shelf and asks the server for a
 * distribution of one piece; when receivers come back, the distribution panel shows them one at a
 * time and Enter books the share typed for the receiver on screen. Enter with the panel hidden
 * sends the typed quantity through SendPreparation and SendTheLineQuanty, which first asks again
 * for a distribution and posts a plain line only when there is none. _currentQuantity holds the
 * amount still to book across these calls, checkMade alternates the check flag sent with each
 * request, and a null _currentLoadedItem marks the line as booked. Scans start with a '^' key and
 * go into a box placed out of sight; on Enter a receiver code, the same barcode or another barcode
 * each lead somewhere different.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Models;

namespace TorlaNix.Pages
{
    public partial class fAddQtyForm : fBase
    {
        protected bool LocatonChecked = false;
        /// <summary>
        /// Index in _distributionList of the receiver on screen; ShowDistributionInCatalog and the
        /// arrow buttons set it, and AddDistributionQuantity books the share to the entry at this
        /// index.
        /// </summary>
        protected int DocIndex = 0;
        /// <summary>
        /// Amount of the article still to book. SendPreparation raises it, error handlers and
        /// booked shares change it again, and a booked line resets it to 0.
        /// </summary>
        protected decimal _currentQuantity = 0;
        /// <summary>
        /// The last share sent to a receiver; AddQty treats any nonzero value as the sign to leave
        /// for article selection.
        /// </summary>
        protected decimal _currentDistributionQuantity = 0;	
        /// <summary>
        /// True between a '^' key and the next Enter, so that Enter reads the text in tbHidden as a
        /// scan rather than acting on a typed amount.
        /// </summary>
        protected bool _foundTilda = false;
        /// <summary>
        /// Set to null once a line is booked; AddQuantyToUntrackableItem and AddQty read the null
        /// as the signal that the article is done.
        /// </summary>
        protected DocumentLineItem _currentLoadedItem = new DocumentLineItem();
        /// <summary>
        /// Replaced on every GetItemDistribution call, and left empty rather than null after a
        /// lookup that found no receiver.
        /// </summary>
        protected List<DistributionPurchResponse> _distributionList;
        /// <summary>
        /// Alternates between 0 and 1 and is passed as the check-before-add argument of each send.
        /// </summary>
        protected int checkMade = 0; 
        /// <summary>
        /// Compared with later scans to tell another piece of this article from a different
        /// article.
        /// </summary>
        protected string _currentScannedBarcode;
        /// <summary>
        /// Sent as ScanedOrTyped on every line and share; this class never changes it from 0.
        /// </summary>
        protected int _scannedOrTyped = 0; 
        protected bool _foundReceiverCode = false;
        /// <summary>
        /// Code of the receiver on the panel, compared with a scanned '#' code to book the share at
        /// once.
        /// </summary>
        protected string _currentReceiverCode = "";



        /// <summary>
        /// Runs the designer setup first, so every label and box exists before LoadItem writes into
        /// them.
        /// </summary>
        public fAddQtyForm(DocumentLineItem item, string scannedBarcode)
        {
            InitializeComponent();
            // Outside a running application the form keeps only its designer layout and no item is
            // loaded.
            if (!LocalData.IsApplicationRunning)
                return;
				
            WMSUtils.DoInitializeForm(this);
            LoadItem(item, scannedBarcode);
        }
         
        /// <summary>
        /// Fills the labels from the item, shows its shelf when it uses shelves, asks the server
        /// for a distribution of one piece and leaves one as the default quantity. It can raise two
        /// warning boxes: one for a pack that may hold several pieces and one for an article whose
        /// document count reads "0".
        /// </summary>
        protected virtual void LoadItem(DocumentLineItem item, string scannedBarcode)
        {
            // проверка дали в артикула има повече от 1 бр. - кутия/палет
            if (item.OrderMultiple>1)
            {
                MessageBox.Show("В опаковката може да има повече от една бройка!", @"Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            
            // Kept for Enter: a later scan equal to this barcode adds to the same article instead
            // of opening article selection for another.
            _currentScannedBarcode = scannedBarcode;
            
            _currentLoadedItem = item;
            lbItemId.Text = item.ItemId;
            lbItemDescription.Text = item.Description;

            
            // This text is compared with "0" here and again after the shelf step: any other text
            // colours the count black, while "0" colours it red and raises the warning.
            lbDocQuantyNum.Text = string.Format("{0:0}", item.DocumentQuantity.ToString());
            if (lbDocQuantyNum.Text != "0")
            {
                lbDocQuantyNum.ForeColor = System.Drawing.Color.Black;
                lbDocQuanty.ForeColor = System.Drawing.Color.Black; 
            }
            // Starting count of pieces already checked; AddQuantyToUntrackableItem adds each
            // entered amount to this text.
            lbCheckedQuantyNum.Text = string.Format("{0:0}", item.Quantity.ToString());


            if (!String.IsNullOrEmpty(item.Description2))
            {
                lblItemDescription2.Text = item.Description2; 
            }
            else
                lblItemDescription2.Visible = false; 


            // LoadExistingLocation writes a placeholder into the current-shelf label first; when
            // LocationManager already holds a shelf other than the default, that shelf overwrites
            // the placeholder.
            if (item.UseShelfs)
            {
                LoadExistingLocation(item.ItemId);

                SystemSounds.Asterisk.Play();

                if (LocationManager.Shelf != Constants.DefaultShelf)
                {
                    string ShelfLabelCur = ResourceManager.GetResource("lblCurrentShelf", "PurchaseDocumentForm", "Текущ рафт");
                    lblCurrentShelf.Text = string.Format("{0}:{1}", ShelfLabelCur, LocationManager.Shelf);
                }
            }


            if (lbDocQuantyNum.Text == "0")
            {
                lbDocQuantyNum.ForeColor = System.Drawing.Color.Red;
                lbDocQuanty.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("Този артикул не присъства в документа!", @"Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

            }


            // The lookup is for one piece; when receivers come back, the distribution panel is
            // shown in the area of the shelf and count labels.
            LoadItemDistributionPanel(item.ItemId, 1);  

            // Runs after the lookup, so the default of one is set whether or not receivers were
            // found.
            tbEnterQuantity.Text = "1";
            tbEnterQuantity.Focus();
            tbEnterQuantity.SelectAll(); 

        }

        /// <summary>
        /// Shows where the item already lies, taking the first of the server's locations in
        /// ShelfCode order, or only a placeholder for the current shelf when there are none.
        /// </summary>
        protected virtual void LoadExistingLocation(string ItemId)
        {
            List<ItemsLocationResult> locations = LocationManager.ItemsLoacation(ItemId);


            if (locations.Count > 0)
            {
                // With several locations only the first after sorting is shown; FirstOrDefault
                // cannot yield null here because the list has at least one entry.
                ItemsLocationResult selectedLocation = locations.OrderBy(l => l.ShelfCode).FirstOrDefault();
                lblDescription.Visible = true;
                lblCurrentShelf.Visible = true;
                lblLastShelf.Visible = true;
                lblLastShelf.Text = string.Format("{0}:{1}", ResourceManager.GetResource("lblSCode", "PurchaseDocumentForm", "Рафт"), selectedLocation.ShelfCode);
                lblDescription.Text = string.Format("{0}:{1}", ResourceManager.GetResource("lblDescription", "PurchaseDocumentForm", "Описание"), selectedLocation.ShelfDescription);
                string ShelfLabelCur = ResourceManager.GetResource("lblCurrentShelf", "PurchaseDocumentForm", "Текущ рафт");
                lblCurrentShelf.Text = string.Format("{0}:..........", ShelfLabelCur);
            }
            else
            {
                lblLastShelf.Visible = false;
                lblCurrentShelf.Visible = true;
                string ShelfLabelCur = ResourceManager.GetResource("lblCurrentShelf", "PurchaseDocumentForm", "Текущ рафт");
                lblCurrentShelf.Text = string.Format("{0}:..........", ShelfLabelCur);
                lblDescription.Visible = false;
            }
        }

        /// <summary>
        /// Asks for a distribution of qty pieces; a non-empty list puts its first receiver on the
        /// panel, while no distribution sends the focus back to the quantity box.
        /// </summary>
        protected virtual void LoadItemDistributionPanel(string itemId, int qty)
        {
            int findDistributions = GetItemDistribution(itemId, qty);
            if (findDistributions == 0)
            {
                if (_distributionList != null && _distributionList.Count > 0)
                {
                    var item = _distributionList.FirstOrDefault();
                    ShowDistributionInCatalog(item); 
                }
                else
                {
                    if (_currentQuantity > 0)
                            SendPreparation(itemId, 0);
                        else
                    {                        
                        // подготвям полето скрито за сканиране код на получателя от дистрибуцията
                        tbHidden.Focus();
                        tbHidden.SelectAll(); 

                    } 
                }
            }
            else
            {
                tbEnterQuantity.Focus();
                tbEnterQuantity.SelectAll(); 
            }
        }

        /// <summary>
        /// Adds itemQuantity to the amount held and sends the total as one line; a zero
        /// itemQuantity resends what is already held, as LoadItemDistribution does with what
        /// remains after shares. Location direction is 1 for document type 0 and 0 otherwise, and
        /// the shelf argument is 0 when the item uses shelves and 1 when it does not.
        /// </summary>
        protected virtual void SendPreparation(string itemId, decimal itemQuantity)
        {
            if (!string.IsNullOrEmpty(itemId))
            { 
                // Added before the request so that SendTheLineQuanty sends the total; the error
                // cases below take it off again. Example: 0 held and 3 entered sends 3, and an
                // answer of 1 brings the amount back to 0.
                _currentQuantity += itemQuantity; 

                int result = 0; 
                   
                if (_currentLoadedItem.UseShelfs)
                {
                    if (LocationManager.Shelf != Constants.DefaultShelf)
                    {
                        // checkMade is passed as the last argument and then flipped, so successive
                        // sends go out with 0, 1, 0 and so on; a booked line sets it back to 0,
                        // and a missing shelf leaves it unchanged.
                        if (checkMade == 1)
                        {
                            if (LoadedDocument.Document.DocumentType == 0) //receive
                                result = SendTheLineQuanty(LocationManager.Shelf, 1, 0, 1);
                            else // pick
                                result = SendTheLineQuanty(LocationManager.Shelf, 0, 0, 1);
                            checkMade = 0;

                            
                        }
                        else
                        {
                            if (LoadedDocument.Document.DocumentType == 0) //receive
                                result = SendTheLineQuanty(LocationManager.Shelf, 1, 0, 0);
                            else // pick
                                result = SendTheLineQuanty(LocationManager.Shelf, 0, 0, 0);
                            checkMade = 1;
                        }
                    }
                    else
                        result = 21;
                }
                else
                {
                    if (checkMade == 1)
                    {
                        if (LoadedDocument.Document.DocumentType == 0) //receive
                            result = SendTheLineQuanty(LocationManager.Shelf, 1, 1, 1);
                        else // pick
                            result = SendTheLineQuanty(LocationManager.Shelf, 0, 1, 1);
                        checkMade = 0;
                    }
                    else
                    {
                        if (LoadedDocument.Document.DocumentType == 0) //receive
                            result = SendTheLineQuanty(LocationManager.Shelf, 1, 1, 0);
                        else // pick
                            result = SendTheLineQuanty(LocationManager.Shelf, 0, 1, 0);
                        checkMade = 1;
                    }
                }

                // Codes -1, 1 and 21 are errors that take itemQuantity off again. Code 2, which
                // SendTheLineQuanty returns without sending when a distribution exists or nothing
                // is held, shows the first receiver. Any other code counts as a booked line.
                switch (result)
                {
                    case -1:
                        ErrorAddingQty("msgSaveError", "Грешка при записването!", itemQuantity);
                        break;
                    case 1:
                        ErrorAddingQty("msgQuantityMoreThanNormal", "Въведените количества на този артикул надвишават очакваните количества по документ! Потвърдете отново заявката!", itemQuantity);
                        break;
                    case 2:
                        // FirstOrDefault yields null when the lookup found nothing, and
                        // ShowDistributionInCatalog then leaves the panel as it is.
                        var item = _distributionList.FirstOrDefault();
                        ShowDistributionInCatalog(item);
                        break;
                    case 21:
                        ErrorAddingQty("msgNoShelfEntered", "Не сте въвели рафт!", itemQuantity);
                        break;
                    default:
                        _currentQuantity = 0;
                        // A null item is the sign, checked in AddQuantyToUntrackableItem and
                        // AddQty, that the line is booked and the screen can return to article
                        // selection.
                        _currentLoadedItem = null;
                        lblDescription.Visible = false;
                        lblCurrentShelf.Visible = false;
                        lblLastShelf.Visible = false;
                        checkMade = 0; 
                        break;
                }
            }
        }

        /// <summary>
        /// Looks the distribution up again for the whole amount held and posts a plain line only
        /// when none is found and the amount is not zero. It returns -1 when the request fails and
        /// otherwise the server's answer as a number; with a distribution found or nothing held it
        /// returns 2 without a request.
        /// </summary>
        protected virtual int SendTheLineQuanty(string shelfId, int locationDirection, int useShelf, int checkBeforeAdd)
        {
            var findDistribution = GetItemDistribution(_currentLoadedItem.ItemId, _currentQuantity);
            if (findDistribution != 0)
            {
                if (_currentQuantity != 0)
                {
                    var item = new DocumentLine
                    {
 
                        Item = new Item { ItemId = _currentLoadedItem.ItemId },
                        DocumentQuantity = _currentLoadedItem.DocumentQuantity,
                        CheckedQuantity = _currentLoadedItem.Quantity,
                        Current = _currentQuantity,
                        ScanedOrTyped = _scannedOrTyped,
                        Barcode = _currentScannedBarcode,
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
                        Item = item,
                        ActionType = LoadedDocument.Document.ActionType,
                        CartCode = ""
                    };

                    string url = string.Format("{0}api/Document/InsertUntrackableDocumentLine?", WebAPI.UrlHost);

                    // Started before the try so that the finally closes it on every path,
                    // including a throw from the request or the parse.
                    Loading.Start();
                    string responce ;
                    bool sendRequest;
                    try
                    {
                        // Lets pending window messages run before the blocking request.
                        Application.DoEvents();
                        // The answer text comes back through responce and must be an integer:
                        // int.Parse throws on anything else, and the exception reaches the caller
                        // once Loading is closed.
                        sendRequest = WebAPI.SendNewQuanty(url, request, out responce);
                        if (!sendRequest)
                        {
                            return -1;
                        }
                        
                        return int.Parse(responce);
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
        /// Puts one receiver on the panel: its name and code, the amount it still needs and a
        /// suggested share taken from PlaceQuantity. A null entry leaves the panel untouched.
        /// </summary>
        protected virtual void ShowDistributionInCatalog(DistributionPurchResponse item)
        { 
            
            if (item != null)
            {
                DistributionPanel.Visible = true;

                lblDistribution.Text = string.Format("{0} {1}/{2}", ResourceManager.GetResource("lblItemDistribution", "SaleDistribForm", "Получател:"), item.ReceiverName, item.ReceiverCode);

                lblDistributionNeededCount.Text = string.Format("{0:0}", item.NeededQuantity);
                // The zero is replaced in the list entry itself, so showing the same receiver
                // again suggests 1 as well, until the list is fetched anew.
                if (item.PlaceQuantity == 0)
                {
                    // създавам количество 1 при висока дистрибуция - placeQty=0
                    item.PlaceQuantity = 1;
                } 

                tbDistributionAddQty.Text = string.Format("{0:0}", item.PlaceQuantity);

                lblDistribution.BackColor = System.Drawing.Color.Salmon; 

                // The receiver on screen: its code, which a scanned '#' receiver code must match,
                // and its place in the list, which a share is booked on.
                _currentReceiverCode = item.ReceiverCode;
                // IndexOf gives -1 for an entry outside the current list; every caller in this
                // class passes an entry taken from that list.
                DocIndex = _distributionList.IndexOf(item);

                // The share box text is selected so that a typed or scanned amount replaces the
                // suggestion.
                tbDistributionAddQty.SelectAll();
                tbDistributionAddQty.Focus();

            }
        }
 

        /// <summary>
        /// Returns 0 when the server lists at least one receiver for quantity pieces of the item,
        /// and -1 otherwise. The list is replaced by an empty one before the request, so after a
        /// miss or a throw it is empty rather than the previous list.
        /// </summary>
        protected virtual int GetItemDistribution(string itemId, decimal quantity)
        {
            Loading.Start();
            try
            {
                Application.DoEvents();

                _distributionList = new List<DistributionPurchResponse>();

                string requestUrl = string.Format("{0}api/Document/GetItemsPurchaseDistribution?", WebAPI.UrlHost);

                var request = new ItemDistributionRequest()
                {
                    BussinesgroupId = LocalData.BussinesGroup_Id,
                    DocumentID = LoadedDocument.Document.HeaderId,
                    ItemId = itemId,
                    Quantity = quantity
                };

                var list = WebAPI.CallPurchItemDistribution(requestUrl, request);

                if (list != null && list.Count > 0)
                {
                    this._distributionList = list;
                }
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
        /// Books the share typed for the receiver at DocIndex, when the share is above zero and no
        /// more than that receiver needs, then fetches the receivers again for what remains.
        /// Example: 5 held, the receiver needs 3, a share of 2 is sent and booked; 3 remains and
        /// the receivers are fetched for 3.
        /// </summary>
        protected virtual void AddDistributionQuantity()
        {
            // The article comes from the label filled by LoadItem; when that label is empty,
            // nothing is sent after parsing.
            string itemId = lbItemId.Text;
            if (!string.IsNullOrEmpty(tbDistributionAddQty.Text))
            {
                decimal distributionQuantity = 0;
                try
                {
                    distributionQuantity = decimal.Parse(tbDistributionAddQty.Text);

                    if (!string.IsNullOrEmpty(itemId))
                    { 
                        int result;
                        // The share is checked against what the receiver on screen still needs;
                        // zero, a negative amount or more than the need goes to the other branch.
                        if (distributionQuantity > 0 && _distributionList.ToArray()[DocIndex].NeededQuantity >= distributionQuantity)
                        {
                            // нанасяне на количество в дистрибуцията
                            _currentDistributionQuantity = distributionQuantity;
                            DistributionPurchResponse item;

                            if (_currentLoadedItem.UseShelfs)
                            {
                                if (LocationManager.Shelf != Constants.DefaultShelf)
                                {
                                    item = _distributionList.ToArray()[DocIndex];

                                    
                                    // checkMade alternates here as in SendPreparation and is the
                                    // same field, so line and share sends continue one sequence of
                                    // check flags.
                                    if (checkMade == 1)
                                    {
                                        if (LoadedDocument.Document.DocumentType == 0) //receive
                                            result = SendTheDistLineQuanty(item.DocumentId, item.DocumentLineId, LocationManager.Shelf, 1, 0, 1);
                                        else // pick
                                            result = SendTheDistLineQuanty(item.DocumentId, item.DocumentLineId, LocationManager.Shelf, 0, 0, 1);
                                        checkMade = 0;
                                    }
                                    else
                                    {
                                        if (LoadedDocument.Document.DocumentType == 0) //receive
                                            result = SendTheDistLineQuanty(item.DocumentId, item.DocumentLineId, LocationManager.Shelf, 1, 0, 0);
                                        else // pick
                                            result = SendTheDistLineQuanty(item.DocumentId, item.DocumentLineId, LocationManager.Shelf, 0, 0, 0);
                                        checkMade = 1;
                                    }
                                }
                                else
                                    result = 21;
                            }
                            else
                            {
                                item = _distributionList.ToArray()[DocIndex];

                                if (checkMade == 1)
                                {
                                    if (LoadedDocument.Document.DocumentType == 0) //receive
                                        result = SendTheDistLineQuanty(item.DocumentId, item.DocumentLineId, LocationManager.Shelf, 1, 1, 1);
                                    else // pick
                                        result = SendTheDistLineQuanty(item.DocumentId, item.DocumentLineId, LocationManager.Shelf, 0, 1, 1);
                                    checkMade = 0;
                                }
                                else
                                {
                                    if (LoadedDocument.Document.DocumentType == 0) //receive
                                        result = SendTheDistLineQuanty(item.DocumentId, item.DocumentLineId, LocationManager.Shelf, 1, 1, 0);
                                    else // pick
                                        result = SendTheDistLineQuanty(item.DocumentId, item.DocumentLineId, LocationManager.Shelf, 0, 1, 0);
                                    checkMade = 1;
                                }
                            }

                        }
                        else
                        {
                            // ДОБАВЯНЕ НА КОЛИЧЕСТВО В ПРАЗНАТА ДИСТРИБУЦИЯ
                            // проверява наличността
                            if (distributionQuantity > 0 && _distributionList.FirstOrDefault().NeededQuantity >= distributionQuantity)
                            {
                                // Nothing is sent: the receivers are shown again from the first,
                                // for the share to be entered there. The cast truncates the
                                // remaining amount. Example: 2.7 is requested as 2.
                                LoadItemDistribution(_currentLoadedItem.ItemId, (int)_currentQuantity);

                                return;
                            }
                            else
                                result = 22; // количеството е по-вечко от наличното в дистрибуцията
                        }



                        // The amount is deducted before the result is known. Error cases -1, 1 and
                        // 21 add it back in ErrorAddingQtyDistribution; a share not sent (22) is not
                        // deducted, so the receivers are loaded again for the whole amount.
                        if (result != 22)
                            _currentQuantity-= distributionQuantity;

                        // Runs for every code, errors included, and before any error message, so
                        // the panel then shows the first receiver of the fresh list. Example: 5
                        // held and a share of 2 failing with -1 fetches the receivers for 3, then
                        // the error handler brings the amount back to 5.
                        LoadItemDistribution(_currentLoadedItem.ItemId, (int)_currentQuantity);


                        switch (result)
                        {
                            case -1:
                                ErrorAddingQtyDistribution("msgSaveError", "Грешка при записването!", distributionQuantity);
                                break;
                            case 1:
                                ErrorAddingQtyDistribution("msgQuantityMoreThanNormal", "Въведените количества на този артикул надвишават очакваните количества по документ! Потвърдете отново заявката!", distributionQuantity);
                                break;
                            case 21:
                                ErrorAddingQtyDistribution("msgNoShelfEntered", "Не сте въвели рафт!", distributionQuantity);
                                break;
                            case 22:
                                tbDistributionAddQty.Focus();
                                tbDistributionAddQty.SelectAll();
                                break;
                            default:
                                // LoadItemDistribution has just replaced the list; an empty one
                                // means the lookup found no receiver, so the article is done and
                                // the screen goes back to selection.
                                if (_distributionList == null || _distributionList.Count < 1)
                                {
                                    Switcher.Switch(new fSelectItemPurchaseForm(), this);
                                    _currentQuantity = 0;
                                    _currentLoadedItem = null;
                                    lblCurrentShelf.Visible = false;
                                    checkMade = 0;
                                }
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception above ends here, from text that is not a number to a failed
                    // request or an answer that is not an integer; the loaded item and barcode are
                    // dropped, so AddQty then returns to article selection.
                    SystemSounds.Asterisk.Play();

                    _currentQuantity = 0;
                    tbHidden.Text = null;
                    _currentLoadedItem = null;
                    _currentScannedBarcode = null;

                    MessageBox.Show(ResourceManager.GetResource("msgInvalidQuantity", "PurchaseDocumentForm", "Невалидно количество!"));
                    _currentQuantity -= distributionQuantity;
                    tbDistributionAddQty.SelectAll();
                }
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNoQuntityEntered", "PurchaseDocumentForm", "Не сте въвели количесто!"));
            }
        }

        /// <summary>
        /// The checked-quantity label is raised by the entered amount right after SendPreparation,
        /// whatever the server answered. The screen switches back to article selection once the
        /// line is booked (the item cleared); otherwise it stays, so that a quantity over the
        /// document can be confirmed again.
        /// </summary>
        protected virtual void AddQuantyToUntrackableItem()
        {
            string itemId = lbItemId.Text;
            if (!string.IsNullOrEmpty(tbEnterQuantity.Text))
            {
                decimal itemQuantity = 0;
                try
                {
                    // Text that is not a number throws here, before anything is added or sent.
                    itemQuantity = decimal.Parse(tbEnterQuantity.Text);
                    SendPreparation(itemId, itemQuantity);
                    lbCheckedQuantyNum.Text = (decimal.Parse(lbCheckedQuantyNum.Text) + decimal.Parse(tbEnterQuantity.Text)).ToString();

                    if (_currentLoadedItem == null)
                        Switcher.Switch(new fSelectItemPurchaseForm(), this);
                }
                catch (Exception)
                {
                    SystemSounds.Asterisk.Play();

                    MessageBox.Show(ResourceManager.GetResource("msgInvalidQuantity", "PurchaseDocumentForm", "Невалидно количество!"));
                    // Takes off what SendPreparation added when the failure came after that step,
                    // such as an answer that is not a number; after a failed parse itemQuantity is
                    // still 0 and nothing changes.
                    _currentQuantity -= itemQuantity;
                    lbCheckedQuantyNum.Text = (decimal.Parse(lbCheckedQuantyNum.Text) - _currentQuantity).ToString();
                    tbEnterQuantity.SelectAll();
                }
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNoQuntityEntered", "PurchaseDocumentForm", "Не сте въвели количесто!"));
            }
        }

        /// <summary>
        /// Fetches the receivers for what remains after a share. When none are found and an amount
        /// is still held, SendPreparation with zero posts that amount as a plain line; with nothing
        /// held the focus returns to the quantity box.
        /// </summary>
        protected virtual void LoadItemDistribution(string itemId, int qty)
        {
            var findDistributions = GetItemDistribution(itemId, qty);
            if (findDistributions == 0)
            {
                if (_distributionList != null && _distributionList.Count > 0)
                {
                    var item = _distributionList.FirstOrDefault();
                    ShowDistributionInCatalog(item);
                }
                else
                {
                    if (_currentQuantity > 0)
                        SendPreparation(itemId, 0);
                    else
                        tbHidden.Focus();

                    tbHidden.SelectAll();
                } 
            }
            else
            {
                if (_currentQuantity > 0)
                    SendPreparation(itemId, 0);
                else
                {
                    tbEnterQuantity.Focus(); 
                    tbEnterQuantity.SelectAll();
                }
                
            }
        }

        /// <summary>
        /// Posts one share against the receiver's own document and line: DocId is the entry's
        /// DocumentId, LineDetail_Id its DocumentLineId and ActionType 0. Unlike SendTheLineQuanty
        /// it makes no distribution lookup; it returns -1 on a failed request, the server's answer
        /// as a number otherwise, and 2 without a request when no share is set.
        /// </summary>
        protected virtual int SendTheDistLineQuanty(string docId, string lineId, string shelfId, int locationDirection, int useShelf, int checkBeforeAdd)
        {
            if (_currentDistributionQuantity != 0)
            {
                var item = new DocumentLine
                {
                    Item = new Item { ItemId = _currentLoadedItem.ItemId },
                    DocumentQuantity = _currentLoadedItem.DocumentQuantity,
                    CheckedQuantity = _currentLoadedItem.Quantity,
                    Current = _currentDistributionQuantity, // количество в дистрибуцията
                    ScanedOrTyped = _scannedOrTyped,
                    Barcode = _currentScannedBarcode,
                    CheckBeforeAdd = 1,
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
                    Item = item,
                    ActionType = 0,
                    CartCode = "" 
                };


                string url = string.Format("{0}api/Document/InsertUntrackableDocumentLine?", WebAPI.UrlHost);

                Loading.Start();
                string responce;
                bool sendRequest;
                try
                {
                    Application.DoEvents();
                    sendRequest = WebAPI.SendNewQuanty(url, request, out responce);
                    if (!sendRequest)
                    {
                        return -1;
                    }
                    
                    return int.Parse(responce);
                }
                finally
                {
                    Loading.Close();
                } 
            }

            return 2;
        }
 
        private void DistributionPanel_GotFocus(object sender, EventArgs e)
        {
             
        }

        /// <summary>
        /// A '^' key starts a scan: the character is swallowed, and the flag makes the following
        /// Enter read the hidden box as scanned text.
        /// </summary>
        private void fAddQtyForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                _foundTilda = true;
                tbHidden.Focus();
                // Selecting the old text lets the scanned characters replace it instead of being
                // appended to it.
                tbHidden.SelectAll();
            }
        }

        /// <summary>
        /// Only Enter is handled. With a scan pending, a '#' code on the distribution panel picks a
        /// receiver, the same barcode adds to this article and any other barcode opens article
        /// selection for it; without a scan, Enter books the typed share or quantity.
        /// </summary>
        private void fAddQtyForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (DistributionPanel.Visible)
                {
                    if (_foundTilda)
                    {
                        //проверка за това че е получател, а не баркод
                        if (tbHidden.Text.StartsWith("#"))
                        {
                            _foundTilda = false;
                            // The '#' is dropped, so the code is compared with ReceiverCode and
                            // _currentReceiverCode without it.
                            tbHidden.Text = tbHidden.Text.Substring(1);

                            var item = _distributionList.FirstOrDefault(dl => dl.ReceiverCode == tbHidden.Text);

                            // The matched receiver is shown only when DocIndex is not on the last
                            // entry, and DocIndex then moves to it. A code with no match yields
                            // null, which ShowDistributionInCatalog ignores.
                            if (_distributionList.Count > DocIndex + 1)
                            {
                                LocatonChecked = false;
                                lblDistribution.BackColor = System.Drawing.Color.Salmon;

                                ShowDistributionInCatalog(item);
                            }

                            tbDistributionAddQty.SelectAll();
                            tbDistributionAddQty.Focus();

                            _foundReceiverCode = false;
                            // проверка, ако е получател и той е същия се добавя количеството

                            if (_currentReceiverCode == tbHidden.Text)
                            {
                                AddQty();
                            }

                            return;
                        }
                    }
                }


                // Without the panel, the scan is compared with the barcode this form opened with:
                // the same barcode books the typed quantity again, and any other opens article
                // selection with it.
                if(_foundTilda && !DistributionPanel.Visible)
                {
                    //отварям друг Selectform с докумнет сканиран
                    if (_currentScannedBarcode == tbHidden.Text)
                    {
                        AddQuantyToUntrackableItem();
                        _foundTilda = false;
                        return;
                    }
                    Switcher.Switch(new fSelectItemPurchaseForm(tbHidden.Text), this);
                    return;
                } else if (_foundTilda && DistributionPanel.Visible)
                {
                    //отварям друг Selectform с докумнет сканиран
                    if (_currentScannedBarcode == tbHidden.Text)
                    {
                        AddQty();
                        _foundTilda = false;
                        return;
                    }
                    // No return follows, but the two branches below both need _foundTilda false,
                    // so nothing more runs after the switch.
                    Switcher.Switch(new fSelectItemPurchaseForm(tbHidden.Text), this);
                }

                if (DistributionPanel.Visible && !_foundTilda)
                {
                    try
                    {
                        // An exception from booking the share is logged with the typed share and
                        // answered with the msgInvalidParams message.
                        AddQty();
                    }
                    catch (Exception ex)
                    {
                        var formInputs = new List<string> { tbDistributionAddQty.Text };
                        LogManager.WriteLog(ex, "tbQuanty/KeyDown/Purchase", formInputs, null);
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
                    }
                }
                else if (!DistributionPanel.Visible && !_foundTilda)
                {
                    try
                    {
                        // Zero or an empty box books nothing and returns to article selection with
                        // this form's barcode.
                        if (tbEnterQuantity.Text != "0"  && !string.IsNullOrEmpty(tbEnterQuantity.Text))
                            AddQuantyToUntrackableItem();
                            else
                        {
                            ReturnToSelectItemFormWithBarcode(_currentScannedBarcode);
                        }
                            
                    }
                    catch (Exception ex)
                    {
                        var formInputs = new List<string> { tbEnterQuantity.Text };
                        LogManager.WriteLog(ex, "tbQuanty/KeyDown/Purchase", formInputs, null);
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
                    }
                }
                 
            }
        }

        private void lbItemId_ParentChanged(object sender, EventArgs e)
        {
             
        }

        private void btnDismissCheck_Click(object sender, EventArgs e)
        {
            ReturnToSelectItemForm();
        }

        /// <summary>
        /// Undoes the amount SendPreparation added before sending, so the same entry can be sent
        /// again from the quantity box.
        /// </summary>
        protected void ErrorAddingQty(string componentName, string errorMessage, decimal itemQuantity)
        {
            SystemSounds.Asterisk.Play();
            MessageBox.Show(ResourceManager.GetResource(componentName, "PurchaseDocumentForm", errorMessage));
            _currentQuantity -= itemQuantity;
            tbEnterQuantity.Focus();
            tbEnterQuantity.SelectAll();
        }

       
       /// <summary>
       /// The sign is the reverse of ErrorAddingQty because here the share was taken off, not
       /// added, before the send.
       /// </summary>
       protected void ErrorAddingQtyDistribution(string componentName, string errorMessage, decimal itemQuantity)
        {
            SystemSounds.Asterisk.Play();
            MessageBox.Show(ResourceManager.GetResource(componentName, "PurchaseDocumentForm", errorMessage));
            _currentQuantity += itemQuantity;
            tbDistributionAddQty.Focus();
            tbDistributionAddQty.SelectAll();
        }

       /// <summary>
       /// Moves to the next receiver; on the last one only the focus returns to the share box.
       /// </summary>
       private void btnDistributionNext_Click(object sender, EventArgs e)
       {
           if (_distributionList.Count > DocIndex + 1)
           {
               LocatonChecked = false;

               lblDistribution.BackColor = System.Drawing.Color.Salmon;

               DocIndex++;
               ShowDistributionInCatalog(_distributionList.ToArray()[DocIndex]);
           }

           tbDistributionAddQty.SelectAll();
           tbDistributionAddQty.Focus();
       }

       /// <summary>
       /// Moves to the previous receiver; on the first one only the focus returns to the share box.
       /// </summary>
       private void btnDistributionPrevious_Click(object sender, EventArgs e)
       {
           if (0 < DocIndex)
           {
               LocatonChecked = false;

               lblDistribution.BackColor = System.Drawing.Color.Salmon;

               DocIndex--;
               ShowDistributionInCatalog(_distributionList.ToArray()[DocIndex]);
           }

           tbDistributionAddQty.SelectAll();
           tbDistributionAddQty.Focus();
       }

       /// <summary>
       /// After a non-zero share is sent, or its entry failed, the screen returns to article
       /// selection, even when the remaining receivers were shown. A share that was not sent, being
       /// more than the receiver needs, stays on screen to be entered again.
       /// </summary>
       public void AddQty()
       {
           // Zero or an empty box sends nothing and puts the focus back in the share box.
           if (tbDistributionAddQty.Text != "0" && !string.IsNullOrEmpty(tbDistributionAddQty.Text))
           {
               AddDistributionQuantity();
               LocatonChecked = false;
               if (_currentDistributionQuantity != 0 || _currentLoadedItem == null)
                   ReturnToSelectItemForm();
           }
           else
           {
               tbDistributionAddQty.Focus();
           }
       }

       /// <summary>
       /// Opens article selection with no barcode; the dismiss button and AddQty both lead here.
       /// </summary>
       protected virtual void ReturnToSelectItemForm()
       {
           Switcher.Switch(new fSelectItemPurchaseForm(), this);
       }

        /// <summary>
        /// Passes the barcode on to article selection; Enter with a zero or empty quantity uses
        /// this.
        /// </summary>
        protected virtual void ReturnToSelectItemFormWithBarcode(string barcode)
        {
            Switcher.Switch(new fSelectItemPurchaseForm(barcode), this);
        }
    }
}
