/*
 * Moves stock of one item from one shelf to another on a Windows CE WinForms page. The user scans
 * or types an item code, and the page asks a web API for matching items, then for the item's
 * shelves or serial, checks the stock on the source shelf and posts a relocation request.
 * SearchLinesByBarcode resolves the code and picks the next step. TbShelfManipulating checks the
 * source shelf or serial and stores its stock in _quanty, and SaveLocation validates the amount
 * and calls LocationManager.Relocate. Key handlers set flags such as IsShefl, IsCode and
 * _isTrackable that carry state between these steps. Optional fixed source and target shelves,
 * chosen through DefaultShelfPanel, let one scan skip the shelf prompts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using TorlaNix.Controlls;

using System.Xml;
using System.Xml.Serialization;

using TorlaNix.Models;

namespace TorlaNix.Pages
{
    /// <summary>
    /// Page derived from fBase whose steps are virtual methods, so a derived page can replace them;
    /// many event handlers only forward to these methods.
    /// </summary>
    public class RelocationForm : fBase
    {
        #region Properties

        /// <summary>
        /// Set when '^' is typed in the code, shelf or new-shelf box, and by a successful direct
        /// save; while it is set, tbQuanty_KeyDown refuses the amount. SearchLinesByBarcode and
        /// tbQuanty_KeyDown clear it.
        /// </summary>
        protected bool IsCode = false;
        /// <summary>
        /// Set by a '#' typed in any of the four text boxes, and by SearchLinesByBarcode before it
        /// checks a fixed or '#TEMP' source shelf. tbNewShelfKeyDownEnter and
        /// tbDefaultShelfKeyDownEnter accept input only while it is set, and tbBCode_KeyDown
        /// refuses the item code while it is set.
        /// </summary>
        protected bool IsShefl = false;

        /// <summary>
        /// Stock of the item on the source shelf, from the last successful TbShelfManipulating
        /// lookup; SaveLocation refuses larger amounts, and it is reset to 0 after a move or a
        /// dismiss.
        /// </summary>
        protected decimal _quanty;
        /// <summary>
        /// True when the server reports the item as trackable. Then tbShelf holds a serial number
        /// instead of a shelf code, and the amount is fixed at 1 and saved without the quantity
        /// panel.
        /// </summary>
        protected bool _isTrackable = false;
        /// <summary>
        /// Set only by the one-argument constructor. In this mode the item's shelves are listed,
        /// and the fixed source shelf button is shown.
        /// </summary>
        protected bool _fullRelocation;

        /// <summary>
        /// Item id from the last ShowItem call, read back by GetSelectedItem.
        /// </summary>
        protected string prItem_Id = null;

        /// <summary>
        /// Set by '^' in the quantity box. The next Enter in the code box first saves the pending
        /// move with _directSaveItem as the item id, then searches the newly entered code.
        /// </summary>
        protected bool _directLoadAndSave = false;
        protected string _directSaveItem = String.Empty;

        /// <summary>
        /// Tells which shelf button last opened DefaultShelfPanel: 1 for the source, 2 for the
        /// target, and 0 before either is used. tbDefaultShelfKeyDownEnter uses it to decide which
        /// shelf to set.
        /// </summary>
        protected int _buttonListener = 0;

        /// <summary>
        /// Fixed source and target shelves; Constants.DefaultShelf means none is fixed. A fixed
        /// source skips the shelf list in full mode. A fixed target fills the new shelf and goes
        /// straight on to the amount or the save.
        /// </summary>
        protected string _fromShelf = Constants.DefaultShelf;
        protected string _toShelf = Constants.DefaultShelf;

        /// <summary>
        /// Shelves listed by ShowItem, in the same order as its numbered rows;
        /// lsbShelfsKeyDownEnter indexes into it by the row number.
        /// </summary>
        protected List<TorlaNix.Models.ShelfItem> _locations;

        #endregion

        public RelocationForm()
        {
            InitializeComponent();

            // When LocalData.IsApplicationRunning is false, only the controls are built; no form
            // setup or focus happens.
            if (!LocalData.IsApplicationRunning)
                return;

            WMSUtils.DoInitializeForm(this);

            ControlLoad();

            BringToFront();
        }

        //Full Relocation
        public RelocationForm(bool fullRelocation)
        {
            InitializeComponent();

            // _fullRelocation must be set before ControlLoad, which reads it to decide whether
            // btnDefFromShelf is shown.
            _fullRelocation = fullRelocation;

            WMSUtils.DoInitializeForm(this);

            ControlLoad();

            BringToFront();
        }

        #region Methods

        protected virtual void ControlLoad()
        {
            // _fromShelf is read only in full mode; elsewhere the source comes from the serial
            // lookup or '#TEMP', so the fixed source button is hidden.
            if (!_fullRelocation) //без избор на рафт
                btnDefFromShelf.Visible = false;

            tbBCode.Focus();
        }

        //Търсене по артикул , след което при един избор задължително ни прескача на проверка и преместване
        protected virtual void SearchLinesByBarcode(string barcode)
        {
            // Resolves a code to item ids through SearchLine. With one match, the code box is
            // replaced by that id and the next step depends on the mode. In full mode with no
            // fixed source, the item's shelves are shown; with a fixed source, that shelf is
            // checked at once. Other non-trackable items are checked on the '#TEMP' shelf, and
            // trackable items wait for a serial in tbShelf. Several matches fill lsbResults behind
            // a placeholder row, and no match or an empty code gives a message.
            try
            {
                if (!String.IsNullOrEmpty(barcode))
                {
                    List<string> results = SearchLine(barcode);

                    if (results != null && results.Count > 0)
                    {
                        if (results.Count == 1)
                        {
                            // From here on the code box holds the matched id, which later lookups
                            // and SaveLocation use in place of the scanned text.
                            tbBCode.Text = results.First();
                            _isTrackable = CheckItIsTrackable(tbBCode.Text);

                            if (_fullRelocation)
                            {
                                if (_fromShelf == Constants.DefaultShelf)
                                {
                                    // The location lookup is made with the code as passed in, not
                                    // with the matched id.
                                    var item = CheckLocation(barcode);

                                    if (item != null)
                                    {
                                        pnMain.Visible = true;
                                        ShowItem(CheckLocation(barcode));

                                        lbShelTitle.Visible = true;

                                    }
                                    else
                                    {
                                        pnMain.Visible = false;
                                        LinePanel.Visible = false;
                                        SystemSounds.Asterisk.Play();
                                        MessageBox.Show("В склада няма такъв артикул!");
                                        tbBCode.SelectAll();
                                        tbBCode.Focus();
                                    }
                                }
                                else
                                {
                                    // A fixed source shelf is put into tbShelf and checked at
                                    // once, with no shelf list.
                                    pnMain.Visible = true;
                                    tbShelf.Text = _fromShelf;
                                    IsShefl = true;
                                    TbShelfManipulating();
                                }
                            }
                            else if (!_fullRelocation && !_isTrackable)
                            {
                                pnMain.Visible = true;

                                // '#TEMP' is used as the source shelf for non-trackable items
                                // outside full mode, and IsShefl is set just as a typed '#' would
                                // set it.
                                tbShelf.Text = "#TEMP";
                                IsShefl = true;
                                TbShelfManipulating();
                            }
                            else if (!_fullRelocation && _isTrackable)
                            {
                                // A trackable item needs its serial, typed into tbShelf; Enter
                                // there runs TbShelfManipulating.
                                pnMain.Visible = true;

                                tbShelf.Visible = true;
                                lbShelTitle.Visible = true;
                                tbShelf.Focus();
                            }

                            if (_isTrackable)
                                lbShelTitle.Text = "Сериен номер:";

                            // Clearing the data source empties the choice list once an item has
                            // been resolved.
                            lsbResults.DataSource = null;
                        }
                        else
                        {
                            pnMain.Visible = false;
                            LinePanel.Visible = false;

                            // The placeholder row comes first. lsbResultsKeyDownEnter treats
                            // choosing it as a cancel, and any other row as a new search with that
                            // id.
                            List<string> res = new List<string>();
                            res.Add("Избери артикул");
                            foreach (string item in results)
                            {
                                res.Add(item);
                            }

                            SystemSounds.Asterisk.Play();
                            lsbResults.DataSource = res;
                            lsbResults.Visible = true;
                            lsbResults.Focus();
                        }
                    }
                    else
                    {
                        pnMain.Visible = false;
                        LinePanel.Visible = false;
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("В склада няма такъв артикул!");
                        tbBCode.SelectAll();
                        tbBCode.Focus();
                    }
                }
                else
                {
                    pnMain.Visible = false;
                    LinePanel.Visible = false;
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show("Не сте въвели код на артикул!");
                    tbBCode.SelectAll();
                    tbBCode.Focus();
                }

                // IsCode is cleared after each search, both here and in the catch, including after
                // a direct save that has just set it.
                IsCode = false;
            }
            catch (Exception ex)
            {
                // Failures, including XML and number parse errors from the lookups, are logged
                // with the code box text and reported as a database or connection error.
                IsCode = false;

                List<string> list = new List<string>();
                list.Add(tbBCode.Text);

                LogManager.WriteLog(ex, "SearchLinesByBarcode/Relocation", list);

                SystemSounds.Asterisk.Play();
                MessageBox.Show("Възникна грешка с базата или връзката бе изгубена!");
            }
        }

        protected virtual List<string> SearchLine(string barcode)
        {
            // Calls GetItemByBarcode with the escaped code and the business group, and returns the
            // inner text of each child of the response root as one item id. An empty code gives
            // null, which the caller handles like no match.
            if (!String.IsNullOrEmpty(barcode))
            {
                Loading.Start();
                // DoEvents handles pending window messages, such as painting the loading
                // indicator, before the blocking web call.
                Application.DoEvents();

                string url = string.Format("{0}api/Document/GetItemByBarcode?itemId={1}&bgId={2}", WebAPI.UrlHost, Uri.EscapeDataString(barcode), LocalData.BussinesGroup_Id);
                string response = WebAPI.Call(url);

                // An empty response gives an empty list, not null, and the caller reports it as
                // no such item.
                List<string> items = new List<string>();
                if (!string.IsNullOrEmpty(response))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, external resources referenced in the response are not
                    // fetched; the other XML lookups below do the same.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(response);

                    XmlNodeList Productlist = xmlDoc.DocumentElement.ChildNodes;
                    foreach (XmlNode Product in Productlist)
                    {
                        items.Add(Product.InnerText);
                    }
                }

                Loading.Close();

                return items;
            }

            return null;
        }

        protected virtual void TbShelfManipulating()
        {
            // Checks the source side of a move and records its stock. For a trackable item,
            // tbShelf holds a serial and GetLocationBySerial gives the shelf and count; otherwise
            // LocationManager.CheckLocation gives the count of the item on the shelf in tbShelf.
            // On success the source shows in LinePanel. If a target shelf is fixed, the method
            // carries on into the amount step itself, so one scan can finish a move.
            try
            {
                if (_isTrackable)
                {
                    // The serial is passed first and the item id second.
                    SerialShelfRequest loc = GetLocationBySerial(tbShelf.Text, tbBCode.Text);

                    if (loc != null)
                    {
                        _quanty = loc.ShelfQuanty;
                        // SaveLocation later reads the shelf code back from this label by
                        // splitting it at ':'.
                        lblCurrentShelf.Text = string.Format("Текущ рафт:{0}", loc.ShelfCode);
                        lblCurrentQuanty.Text = string.Format("Брой на артикул:{0:0}", loc.ShelfQuanty);

                        LinePanel.Visible = true;
                        if (_toShelf == Constants.DefaultShelf)
                            tbNewShelf.Focus();
                        else
                        {
                            // A fixed target fills the new shelf, and because the item is
                            // trackable on this branch, one unit is saved at once.
                            tbNewShelf.Text = _toShelf;
                            IsShefl = false;
                            tbQuanty.Text = "1";

                            if (_isTrackable)
                            {
                                SaveLocation();
                            }
                            else
                            {
                                quantyPanel.Visible = true;
                                tbQuanty.SelectAll();
                                tbQuanty.Focus();
                            }
                        }
                    }
                    else
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Не е намерен такъв артикул!");
                        tbShelf.Text = string.Empty;
                    }
                }
                else
                {
                    // An empty shelf code is looked up only while IsShefl is set.
                    if (IsShefl || !string.IsNullOrEmpty(tbShelf.Text))
                    {
                        var onLoc = LocationManager.CheckLocation(tbBCode.Text, tbShelf.Text);

                        // IsShefl is cleared before the result is checked, so the new-shelf box
                        // needs its own '#' before its Enter is accepted.
                        IsShefl = false;

                        // A result of 0 or more is the stock on that shelf, -6 gets the connection
                        // message, and any other negative value gets not-found. Example: 4 lets up
                        // to 4 units move, while 0 shows the panel but SaveLocation then refuses
                        // every amount.
                        if (onLoc >= 0)
                        {
                            _quanty = onLoc;

                            lblCurrentShelf.Text = string.Format("Текущ рафт:{0}", tbShelf.Text);
                            lblCurrentQuanty.Text = string.Format("Брой на артикул:{0:0}", onLoc);

                            LinePanel.Visible = true;
                            if (_toShelf == Constants.DefaultShelf)
                                tbNewShelf.Focus();
                            else
                            {
                                // With a fixed target, the new shelf is filled and the amount
                                // defaults to 1 for the user to confirm or change.
                                tbNewShelf.Text = _toShelf;
                                IsShefl = false;
                                tbQuanty.Text = "1";

                                if (_isTrackable)
                                {
                                    SaveLocation();
                                }
                                else
                                {
                                    quantyPanel.Visible = true;
                                    tbQuanty.SelectAll();
                                    tbQuanty.Focus();
                                }
                            }
                        }
                        else if (onLoc == -6)
                        {
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show("Имате проблем с връзката ви към интернет!");
                            tbShelf.Text = string.Empty;
                        }
                        else
                        {
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show("Не е намерен такъв артикул на този рафт!");
                            tbShelf.Text = string.Empty;
                        }
                    }
                    else
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Невалиден код на рафт!");
                        tbShelf.Text = string.Empty;
                    }
                }

            }
            catch (Exception ex)
            {
                List<string> list = new List<string>();
                // The log gets the shelf or serial text that was being checked.
                list.Add(tbShelf.Text);

                LogManager.WriteLog(ex, "TbShelfManipulating()/Relocation", list);

                SystemSounds.Asterisk.Play();
                MessageBox.Show("Възникна грешка с базата или връзката бе изгубена!");
            }
        }

        protected virtual void SaveLocation()
        {
            // Builds a RelocationRequest from the form and calls LocationManager.Relocate. The new
            // shelf, the amount and the code box must all be filled, which is why direct-save mode
            // needs a fresh code in tbBCode before its Enter.
            try
            {
                if (!String.IsNullOrEmpty(tbNewShelf.Text) && !String.IsNullOrEmpty(tbQuanty.Text) && !String.IsNullOrEmpty(tbBCode.Text))
                {
                    // _quanty is the stock found on the source shelf by the last lookup. Amounts
                    // above it, and 0 or a negative amount, are refused. decimal.Parse throws on
                    // text that is not a number, and the catch below handles that.
                    if (decimal.Parse(tbQuanty.Text) <= 0)
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Невалидна бройка!");
                        tbQuanty.SelectAll();
                        tbQuanty.Focus();
                    }
                    else if (_quanty < decimal.Parse(tbQuanty.Text))
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Въвели сте бройка по голяма от наличната на рафта!");
                        tbQuanty.SelectAll();
                        tbQuanty.Focus();
                    }
                    else
                    {
                        RelocationRequest input = new RelocationRequest();

                        // For a trackable item, the old shelf is the text after the first ':' in
                        // lblCurrentShelf, so "Текущ рафт:A1" gives "A1" and only the part up to
                        // any further ':' is used. The serial from tbShelf is also sent.
                        if (_isTrackable)
                        {
                            input.BussinesgroupId = LocalData.BussinesGroup_Id;
                            input.OldShelfId = lblCurrentShelf.Text.Split(':')[1];
                            input.NewShelfId = tbNewShelf.Text;
                            input.Quanty = decimal.Parse(tbQuanty.Text);
                            // In direct-save mode, the id saved by tbQuanty_KeyPress is used,
                            // because the code box already holds the next code.
                            if (_directLoadAndSave)
                                input.ItemId = _directSaveItem;
                            else
                                input.ItemId = tbBCode.Text;
                            input.HasSerial = true;
                            input.Serial = tbShelf.Text;
                        }
                        else
                        {
                            input.BussinesgroupId = LocalData.BussinesGroup_Id;
                            // For other items, the old shelf is the text of tbShelf, which may be
                            // '#TEMP' or a fixed source shelf.
                            input.OldShelfId = tbShelf.Text;
                            input.NewShelfId = tbNewShelf.Text;
                            input.Quanty = decimal.Parse(tbQuanty.Text);
                            if (_directLoadAndSave)
                                input.ItemId = _directSaveItem;
                            else
                                input.ItemId = tbBCode.Text;
                            input.HasSerial = false;
                            input.Serial = string.Empty;
                        }

                        int result = LocationManager.Relocate(input);

                        // Relocate returning 0 means success; any other value leaves every field
                        // as it is, so the user can try again.
                        if (result == 0)
                        {
                            tbShelf.Text = string.Empty;
                            tbNewShelf.Text = string.Empty;
                            tbQuanty.Text = string.Empty;

                            quantyPanel.Visible = false;
                            pnMain.Visible = false;
                            LinePanel.Visible = false;
                            tbShelf.Visible = false;
                            lbShelTitle.Visible = false;

                            // In direct-save mode the newly entered code is kept for the search
                            // that tbBCode_KeyDown runs next, and IsCode is set; otherwise the
                            // code box is cleared.
                            if (_directLoadAndSave)
                            {
                                IsCode = true;
                                _directLoadAndSave = false;
                                _directSaveItem = String.Empty;
                            }
                            else
                                tbBCode.Text = string.Empty;

                            // _quanty and _isTrackable are reset, so the next item starts from its
                            // own lookup.
                            _quanty = 0;
                            _isTrackable = false;
                            tbBCode.Focus();
                        }
                        else
                        {
                            SystemSounds.Asterisk.Play();
                            MessageBox.Show("Грешка при преместването!");
                        }
                    }

                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show("Невалидни данни!");
                }

            }
            catch (Exception ex)
            {
                // Parse errors from the amount land here too, so the log records the amount text.
                List<string> list = new List<string>();
                list.Add(tbQuanty.Text);

                LogManager.WriteLog(ex, "SaveLocation/Relocation", list);

                SystemSounds.Asterisk.Play();
                MessageBox.Show("Възникна грешка с базата или връзката бе изгубена!");
            }
        }

        protected virtual bool CheckItIsTrackable(string itemId)
        {
            // Reads the inner text of the first child of the response root as an integer; 1 means
            // trackable, and any other number means not. An empty or malformed response throws
            // here, and the catch in SearchLinesByBarcode reports it.
            string url = string.Format("{0}api/Document/CheckItemIsTrackable?itemId={1}", WebAPI.UrlHost, itemId);
            string response = WebAPI.Call(url);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(response);

            int tracable = int.Parse(xmlDoc.DocumentElement.FirstChild.InnerText);

            if (tracable == 1)
                return true;
            else
                return false;
        }

        protected virtual SerialShelfRequest GetLocationBySerial(string serial, string itemId)
        {
            // Copies the ShelfId, ShelfCode and ShelfQuanty children of the response root into a
            // new SerialShelfRequest and ignores other names. A missing child leaves that property
            // at its default, and a new object is returned even when no child matches.
            string url = string.Format("{0}api/Document/IsItValidSerial?itemId={1}&serial={2}&bgId={3}", WebAPI.UrlHost, itemId, serial, LocalData.BussinesGroup_Id);
            string response = WebAPI.Call(url);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(response);

            XmlNodeList list = xmlDoc.DocumentElement.ChildNodes;

            SerialShelfRequest _result = new SerialShelfRequest();

            foreach (XmlNode node in list)
            {
                switch (node.Name)
                {
                    case "ShelfId":
                        _result.ShelfId = node.InnerText;
                        break;
                    case "ShelfCode":
                        _result.ShelfCode = node.InnerText;
                        break;
                    case "ShelfQuanty":
                        // decimal.Parse reads the count with the device's current culture.
                        _result.ShelfQuanty = decimal.Parse(node.InnerText);
                        break;
                }
            }

            return _result;
        }

        protected virtual LocationResult CheckLocation(string itemCode)
        {
            // Sends the item code and business group through WebAPI.CallForLocation;
            // SearchLinesByBarcode treats a null result as no such item in the warehouse.
            string url = string.Format("{0}api/Relocation/CheckLocation?", WebAPI.UrlHost);

            LocationRequest input = new LocationRequest()
            {
                itemId = itemCode,
                bgId = LocalData.BussinesGroup_Id
            };

            return WebAPI.CallForLocation(url, input);
        }

        protected virtual void ShowItem(LocationResult item)
        {
            // Fills the item labels. Only when UseShelf is 1 does it also list the shelves as
            // numbered rows and move focus to that list.
            lsbResults.Visible = false;
            lblItemId.Text = string.Format("Артикул:{0}", item.ItemId);
            prItem_Id = item.ItemId;
            lblDescription.Text = string.Format("Описание:{0}", item.Description);
            lblFreeQty.Text = string.Format("Свободно количество:{0}", item.Quanty);

            if (item.UseShelf == 1)
            {
                var list = new List<string>();
                // Rows are numbered from 1, so row n matches _locations[n - 1]. Example: a third
                // shelf B2 holding 4 units shows as "3. B2 / Брой:4".
                int i = 1;
                // _locations refers to the same list, so the renamed unlocated code set below is
                // what lsbShelfsKeyDownEnter compares against.
                _locations = item.Locations;
                foreach (var shelfItem in item.Locations)
                {
                    // The server names the stock with no shelf "$Unlocated"; this page calls it
                    // "Неподредени".
                    if (shelfItem.ShelfCode == "$Unlocated")
                        shelfItem.ShelfCode = Constants.ItemsWithNoLocation;
                    list.Add(string.Format("{0}. {1} / Брой:{2}", i, shelfItem.ShelfCode, shelfItem.Quanty));
                    i++;
                }

                SystemSounds.Asterisk.Play();
                lsbShelfs.DataSource = list;
                lsbShelfs.Visible = true;
                lsbShelfs.Focus();
            }
        }

        #endregion

        #region Events

        private void lsbResults_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is handled only while the choice list itself has focus.
            if (lsbResults.Focused)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        lsbResultsKeyDownEnter();
                        break;
                    default:
                        break;
                }
            }
        }
        private void lsbResults_LostFocus(object sender, EventArgs e)
        {
            // Leaving the choice list hides it.
            lsbResults.Visible = false;
        }

        private void tbShelf_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    TbShelfManipulating();
                    break;
                default:
                    break;
            }
        }
        private void tbBCode_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // A '#' typed in the code box marks the entry as a shelf code, and it is
                    // refused.
                    if (!IsShefl)
                    {
                        // In direct-save mode, the pending move is saved first and the new code is
                        // then searched either way.
                        if (_directLoadAndSave)
                            SaveLocation();

                        SearchLinesByBarcode(tbBCode.Text);
                    }
                    else
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Невалиден код на артикул!");
                        tbBCode.Text = string.Empty;
                        IsShefl = false;
                    }
                    break;
                default:
                    break;
            }
        }

        private void tbNewShelf_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    tbNewShelfKeyDownEnter();
                    break;
                default:
                    break;
            }
        }

        private void tbQuanty_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // After a '^' in a code or shelf box, the amount is refused; the flag is
                    // cleared in both cases.
                    if (!IsCode)
                    {
                        SaveLocation();
                    }
                    else
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Невалидна бройка!");
                        tbQuanty.Text = string.Empty;
                    }

                    IsCode = false;
                    break;
                default:
                    break;
            }
        }

        private void btnAddQuanty_Click(object sender, EventArgs e)
        {
            SaveLocation();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            btnBackClick();
        }

        private void btnDefFromShelf_Click(object sender, EventArgs e)
        {
            btnDefFromShelfClick();
        }
        private void tbDefaultShelf_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '^' is swallowed here. A '#' marks the entry as a shelf code, which
            // tbDefaultShelfKeyDownEnter requires.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
            }

            if (e.KeyChar == '#')
            {
                IsShefl = true;
            }
        }
        private void tbDefaultShelf_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    tbDefaultShelfKeyDownEnter();
                    break;
                default:
                    break;
            }
        }

        private void btnDefToShelf_Click(object sender, EventArgs e)
        {
            btnDefToShelfClick();
        }
        private void DefaultShelfPanel_LostFocus(object sender, EventArgs e)
        {
            // Leaving the panel discards the typed shelf without changing the fixed shelves.
            tbDefaultShelf.Text = string.Empty;
            DefaultShelfPanel.Visible = false;
        }

        private void btnDismissCheck_Click(object sender, EventArgs e)
        {
            btnDismissCheckClick();
        }

        private void lsbShelfs_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                // '^' in the shelf list is swallowed and moves focus to tbShelf.
                e.Handled = true;
                tbShelf.Focus();
            }
        }

        private void lsbShelfs_KeyDown(object sender, KeyEventArgs e)
        {
            if (lsbShelfs.Focused)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        lsbShelfsKeyDownEnter();
                        break;
                    default:
                        break;
                }
            }
        }

        private void tbShelf_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '^' is swallowed and sets IsCode, and '#' sets IsShefl; the code and new-shelf boxes
            // follow the same rule.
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

        private void tbBCode_KeyPress(object sender, KeyPressEventArgs e)
        {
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

        private void tbNewShelf_KeyPress(object sender, KeyPressEventArgs e)
        {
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
            if (e.KeyChar == '^')
            {
                // '^' in the quantity box switches to direct-save mode. The amount becomes 1, the
                // current item id is kept in _directSaveItem, and the code box is cleared for the
                // next code, whose Enter saves this move first.
                e.Handled = true;
                tbQuanty.Text = "1";
                _directLoadAndSave = true;
                _directSaveItem = tbBCode.Text;
                tbBCode.Text = "";
                tbBCode.Focus();
            }
        }

        #endregion

        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Passes the key to the base form; neither case adds any behavior.
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    break;
                default:
                    break;
            }
        }

        protected virtual void lsbResultsKeyDownEnter()
        {
            // Choosing the placeholder row cancels; any other row is passed back into
            // SearchLinesByBarcode as the code.
            if ((string)lsbResults.SelectedItem != "Избери артикул")
                SearchLinesByBarcode((string)lsbResults.SelectedItem);
            else
            {
                lsbResults.Visible = false;
                tbBCode.Text = "";
                tbBCode.Focus();
            }
        }

        protected virtual void tbNewShelfKeyDownEnter()
        {
            try
            {
                // The new shelf is accepted only after a '#' was typed into it. Both flags are
                // then cleared and the amount defaults to 1. Trackable items are saved at once,
                // while others open the quantity panel so the user can change the amount.
                if (IsShefl)
                {
                    IsShefl = false;
                    IsCode = false;
                    tbQuanty.Text = "1";

                    if (_isTrackable)
                    {
                        SaveLocation();
                    }
                    else
                    {
                        quantyPanel.Visible = true;
                        tbQuanty.SelectAll();
                        tbQuanty.Focus();
                    }
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show("Невалиден код на рафт!");
                    tbNewShelf.Text = string.Empty;
                }

            }
            catch (Exception ex)
            {
                List<string> list = new List<string>();
                list.Add(tbNewShelf.Text);

                LogManager.WriteLog(ex, "tbNewShelfKeyDownEnter/Relocation", list);

                SystemSounds.Asterisk.Play();
                MessageBox.Show("Възникна грешка с базата или връзката бе изгубена!");
            }
        }

        protected virtual void btnBackClick()
        {
            // Replaces this page with RelocationMenu through Switcher.
            Switcher.Switch(new RelocationMenu(), this);
        }

        protected virtual void btnDefFromShelfClick()
        {
            // If the target button was last in use but no target is fixed, its green highlight is
            // reset.
            if (_buttonListener == 2)
            {
                if (_toShelf == Constants.DefaultShelf)
                    btnDefToShelf.BackColor = System.Drawing.Color.Salmon;
            }

            // A fixed source shelf is cleared by this click. Otherwise, the click opens the shelf
            // panel and turns the button green; a second click while the panel is open for the
            // source closes it.
            if (_fromShelf != Constants.DefaultShelf)
            {
                btnDefFromShelf.Text = "От рафт";
                btnDefFromShelf.BackColor = System.Drawing.Color.Salmon;
                _fromShelf = Constants.DefaultShelf;

                _buttonListener = 1;
                tbBCode.Focus();
            }
            else
            {
                if (DefaultShelfPanel.Visible && _buttonListener == 1)
                {
                    DefaultShelfPanel.Visible = false;
                    btnDefFromShelf.Text = "От рафт";
                    btnDefFromShelf.BackColor = System.Drawing.Color.Salmon;
                    _fromShelf = Constants.DefaultShelf;

                    _buttonListener = 1;
                    tbBCode.Focus();
                }
                else
                {
                    DefaultShelfPanel.Visible = true;
                    tbDefaultShelf.Text = string.Empty;
                    btnDefFromShelf.BackColor = System.Drawing.Color.LawnGreen;
                    _buttonListener = 1;

                    tbDefaultShelf.Focus();
                }
            }
        }

        protected virtual void tbDefaultShelfKeyDownEnter()
        {
            // The entered text becomes the fixed source or target, according to _buttonListener.
            // The '#' is not swallowed, so it stays in the stored shelf; for example, '#B7' after
            // the target button sets _toShelf to "#B7". Without a '#', the panel stays open and
            // shows a message.
            if (IsShefl)
            {
                if (_buttonListener == 1)
                {
                    _fromShelf = tbDefaultShelf.Text;
                    btnDefFromShelf.Text = _fromShelf;
                }

                if (_buttonListener == 2)
                {
                    _toShelf = tbDefaultShelf.Text;
                    btnDefToShelf.Text = _toShelf;
                }

                IsShefl = false;

                tbDefaultShelf.Text = string.Empty;
                DefaultShelfPanel.Visible = false;

                tbBCode.SelectAll();
                tbBCode.Focus();
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show("Невалидни данни за рафт!");
                tbDefaultShelf.Focus();
            }
        }

        protected virtual void btnDefToShelfClick()
        {
            // Same toggle as btnDefFromShelfClick, but for the target shelf, with _buttonListener
            // 2.
            if (_buttonListener == 1)
            {
                if (_fromShelf == Constants.DefaultShelf)
                    btnDefFromShelf.BackColor = System.Drawing.Color.Salmon;
            }

            if (_toShelf != Constants.DefaultShelf)
            {
                btnDefToShelf.Text = "На рафт";
                btnDefToShelf.BackColor = System.Drawing.Color.Salmon;
                _toShelf = Constants.DefaultShelf;

                _buttonListener = 2;
                tbBCode.Focus();
            }
            else
            {
                if (DefaultShelfPanel.Visible && _buttonListener == 2)
                {
                    DefaultShelfPanel.Visible = false;
                    btnDefToShelf.Text = "На рафт";
                    btnDefToShelf.BackColor = System.Drawing.Color.Salmon;
                    _toShelf = Constants.DefaultShelf;

                    _buttonListener = 2;
                    tbBCode.Focus();
                }
                else
                {
                    DefaultShelfPanel.Visible = true;
                    tbDefaultShelf.Text = string.Empty;
                    btnDefToShelf.BackColor = System.Drawing.Color.LawnGreen;
                    _buttonListener = 2;

                    tbDefaultShelf.Focus();
                }
            }
        }

        protected virtual void btnDismissCheckClick()
        {
            // Clears every input, the shelf list and the per-item state so the next code starts
            // fresh. The fixed shelves, the key flags and direct-save mode are left as they are.
            tbBCode.Text = string.Empty;
            tbShelf.Text = string.Empty;
            tbNewShelf.Text = string.Empty;
            tbQuanty.Text = string.Empty;
            _locations = new List<TorlaNix.Models.ShelfItem>();

            lsbShelfs.Visible = false;
            quantyPanel.Visible = false;
            pnMain.Visible = false;
            LinePanel.Visible = false;
            tbShelf.Visible = false;
            lbShelTitle.Visible = false;

            tbBCode.Focus();
            _quanty = 0;
            _isTrackable = false;
        }

        protected virtual void lsbShelfsKeyDownEnter()
        {
            string selectedRow = (string)lsbShelfs.SelectedItem;
            // The row number is read from the text before the first '.', so "3. B2 / Брой:4"
            // selects _locations[2].
            int shelfIndex = int.Parse(selectedRow.Substring(0, selectedRow.IndexOf('.')));

            var item = _locations[shelfIndex - 1];

            // The unlocated row passes an empty shelf code on to TbShelfManipulating.
            if (item.ShelfCode != Constants.ItemsWithNoLocation)
                tbShelf.Text = item.ShelfCode;
            else
                tbShelf.Text = string.Empty;

            TbShelfManipulating();
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            btnDismissCheckClick();
        }

        public string GetSelectedItem()
        {
            // Returns the id stored by ShowItem, or null when no item has been shown.
            if (!String.IsNullOrEmpty(prItem_Id))
                return prItem_Id;
            else
                return null;
        }

        private void RelocationForm_Resize(object sender, EventArgs e)
        {
        }

        #region Designer

        /// <summary>
        /// Container that owns inputPanel1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// pnMain holds the item labels, lsbShelfs, tbShelf and LinePanel, and LinePanel holds
        /// quantyPanel, so hiding pnMain hides the whole move area. The code box, choice list,
        /// shelf buttons and DefaultShelfPanel sit on the form itself.
        /// </summary>
        public System.Windows.Forms.Button btnBack;
        public System.Windows.Forms.Panel LinePanel;
        public System.Windows.Forms.TextBox tbBCode;
        public System.Windows.Forms.ListBox lsbResults;
        public System.Windows.Forms.Label lbShelTitle;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btnDefFromShelf;
        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.Label lblItemId;
        public System.Windows.Forms.Label lblFreeQty;
        public System.Windows.Forms.Button btnDefToShelf;
        public System.Windows.Forms.TextBox tbNewShelf;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label lblCurrentQuanty;
        public System.Windows.Forms.Label lblCurrentShelf;
        public System.Windows.Forms.TextBox tbShelf;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox tbQuanty;
        public System.Windows.Forms.Panel quantyPanel;
        public System.Windows.Forms.Button btnAddQuanty;
        public System.Windows.Forms.Panel DefaultShelfPanel;
        public System.Windows.Forms.TextBox tbDefaultShelf;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Panel pnMain;
        public System.Windows.Forms.ListBox lsbShelfs;
        public System.Windows.Forms.Label lblJustText;
        public System.Windows.Forms.Button btnExit;
        public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        public System.Windows.Forms.Button btnMenu;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their handlers. The text boxes' KeyPress handlers carry
        /// the '^' and '#' rules that IsCode and IsShefl depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnBack = new System.Windows.Forms.Button();
            this.tbNewShelf = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCurrentQuanty = new System.Windows.Forms.Label();
            this.lblCurrentShelf = new System.Windows.Forms.Label();
            this.tbShelf = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbQuanty = new System.Windows.Forms.TextBox();
            this.LinePanel = new System.Windows.Forms.Panel();
            this.lblJustText = new System.Windows.Forms.Label();
            this.quantyPanel = new System.Windows.Forms.Panel();
            this.btnAddQuanty = new System.Windows.Forms.Button();
            this.tbBCode = new System.Windows.Forms.TextBox();
            this.lsbResults = new System.Windows.Forms.ListBox();
            this.lbShelTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDefFromShelf = new System.Windows.Forms.Button();
            this.btnDefToShelf = new System.Windows.Forms.Button();
            this.DefaultShelfPanel = new System.Windows.Forms.Panel();
            this.tbDefaultShelf = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnMain = new System.Windows.Forms.Panel();
            this.btnMenu = new System.Windows.Forms.Button();
            this.lsbShelfs = new System.Windows.Forms.ListBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblItemId = new System.Windows.Forms.Label();
            this.lblFreeQty = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.LinePanel.SuspendLayout();
            this.quantyPanel.SuspendLayout();
            this.DefaultShelfPanel.SuspendLayout();
            this.pnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnBack.ForeColor = System.Drawing.Color.Black;
            this.btnBack.Location = new System.Drawing.Point(6, 242);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(303, 25);
            this.btnBack.TabIndex = 41;
            this.btnBack.Text = "Меню";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // tbNewShelf
            // 
            this.tbNewShelf.Location = new System.Drawing.Point(106, 94);
            this.tbNewShelf.Name = "tbNewShelf";
            this.tbNewShelf.Size = new System.Drawing.Size(159, 23);
            this.tbNewShelf.TabIndex = 8;
            this.tbNewShelf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbNewShelf_KeyDown);
            this.tbNewShelf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNewShelf_KeyPress);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(8, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 24);
            this.label3.Text = "Нов Рафт:";
            // 
            // lblCurrentQuanty
            // 
            this.lblCurrentQuanty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblCurrentQuanty.Location = new System.Drawing.Point(8, 32);
            this.lblCurrentQuanty.Name = "lblCurrentQuanty";
            this.lblCurrentQuanty.Size = new System.Drawing.Size(257, 25);
            this.lblCurrentQuanty.Text = "Бройка:";
            // 
            // lblCurrentShelf
            // 
            this.lblCurrentShelf.BackColor = System.Drawing.Color.Lime;
            this.lblCurrentShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentShelf.Location = new System.Drawing.Point(8, 7);
            this.lblCurrentShelf.Name = "lblCurrentShelf";
            this.lblCurrentShelf.Size = new System.Drawing.Size(296, 23);
            this.lblCurrentShelf.Text = "Текущ Рафт:";
            // 
            // tbShelf
            // 
            this.tbShelf.Location = new System.Drawing.Point(96, 116);
            this.tbShelf.Name = "tbShelf";
            this.tbShelf.Size = new System.Drawing.Size(188, 23);
            this.tbShelf.TabIndex = 44;
            this.tbShelf.Visible = false;
            this.tbShelf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbShelf_KeyDown);
            this.tbShelf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbShelf_KeyPress);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(2, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 22);
            this.label2.Text = "брой:";
            // 
            // tbQuanty
            // 
            this.tbQuanty.Location = new System.Drawing.Point(42, 7);
            this.tbQuanty.Name = "tbQuanty";
            this.tbQuanty.Size = new System.Drawing.Size(36, 23);
            this.tbQuanty.TabIndex = 5;
            this.tbQuanty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbQuanty_KeyDown);
            this.tbQuanty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbQuanty_KeyPress);
            // 
            // LinePanel
            // 
            this.LinePanel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.LinePanel.Controls.Add(this.lblJustText);
            this.LinePanel.Controls.Add(this.quantyPanel);
            this.LinePanel.Controls.Add(this.tbNewShelf);
            this.LinePanel.Controls.Add(this.label3);
            this.LinePanel.Controls.Add(this.lblCurrentQuanty);
            this.LinePanel.Controls.Add(this.lblCurrentShelf);
            this.LinePanel.Location = new System.Drawing.Point(1, 49);
            this.LinePanel.Name = "LinePanel";
            this.LinePanel.Size = new System.Drawing.Size(312, 171);
            this.LinePanel.Visible = false;
            // 
            // lblJustText
            // 
            this.lblJustText.BackColor = System.Drawing.Color.Lime;
            this.lblJustText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblJustText.Location = new System.Drawing.Point(8, 62);
            this.lblJustText.Name = "lblJustText";
            this.lblJustText.Size = new System.Drawing.Size(296, 24);
            this.lblJustText.Text = "Избери нов рафт";
            // 
            // quantyPanel
            // 
            this.quantyPanel.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.quantyPanel.Controls.Add(this.label2);
            this.quantyPanel.Controls.Add(this.tbQuanty);
            this.quantyPanel.Controls.Add(this.btnAddQuanty);
            this.quantyPanel.Location = new System.Drawing.Point(185, 125);
            this.quantyPanel.Name = "quantyPanel";
            this.quantyPanel.Size = new System.Drawing.Size(122, 38);
            this.quantyPanel.Visible = false;
            // 
            // btnAddQuanty
            // 
            this.btnAddQuanty.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnAddQuanty.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.btnAddQuanty.Location = new System.Drawing.Point(84, 7);
            this.btnAddQuanty.Name = "btnAddQuanty";
            this.btnAddQuanty.Size = new System.Drawing.Size(31, 23);
            this.btnAddQuanty.TabIndex = 4;
            this.btnAddQuanty.Text = "+";
            this.btnAddQuanty.Click += new System.EventHandler(this.btnAddQuanty_Click);
            // 
            // tbBCode
            // 
            this.tbBCode.Location = new System.Drawing.Point(51, 4);
            this.tbBCode.Name = "tbBCode";
            this.tbBCode.Size = new System.Drawing.Size(234, 23);
            this.tbBCode.TabIndex = 43;
            this.tbBCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBCode_KeyDown);
            this.tbBCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBCode_KeyPress);
            // 
            // lsbResults
            // 
            this.lsbResults.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lsbResults.Location = new System.Drawing.Point(51, 26);
            this.lsbResults.Name = "lsbResults";
            this.lsbResults.Size = new System.Drawing.Size(234, 92);
            this.lsbResults.TabIndex = 42;
            this.lsbResults.Visible = false;
            this.lsbResults.LostFocus += new System.EventHandler(this.lsbResults_LostFocus);
            this.lsbResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbResults_KeyDown);
            // 
            // lbShelTitle
            // 
            this.lbShelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbShelTitle.Location = new System.Drawing.Point(4, 116);
            this.lbShelTitle.Name = "lbShelTitle";
            this.lbShelTitle.Size = new System.Drawing.Size(98, 22);
            this.lbShelTitle.Text = "От рафт:";
            this.lbShelTitle.Visible = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 23);
            this.label1.Text = "Код:";
            // 
            // btnDefFromShelf
            // 
            this.btnDefFromShelf.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnDefFromShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnDefFromShelf.Location = new System.Drawing.Point(5, 193);
            this.btnDefFromShelf.Name = "btnDefFromShelf";
            this.btnDefFromShelf.Size = new System.Drawing.Size(156, 40);
            this.btnDefFromShelf.TabIndex = 48;
            this.btnDefFromShelf.Text = "От рафт";
            this.btnDefFromShelf.Click += new System.EventHandler(this.btnDefFromShelf_Click);
            // 
            // btnDefToShelf
            // 
            this.btnDefToShelf.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnDefToShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnDefToShelf.Location = new System.Drawing.Point(167, 193);
            this.btnDefToShelf.Name = "btnDefToShelf";
            this.btnDefToShelf.Size = new System.Drawing.Size(145, 40);
            this.btnDefToShelf.TabIndex = 48;
            this.btnDefToShelf.Text = "На рафт";
            this.btnDefToShelf.Click += new System.EventHandler(this.btnDefToShelf_Click);
            // 
            // DefaultShelfPanel
            // 
            this.DefaultShelfPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.DefaultShelfPanel.Controls.Add(this.tbDefaultShelf);
            this.DefaultShelfPanel.Controls.Add(this.label4);
            this.DefaultShelfPanel.Location = new System.Drawing.Point(33, 100);
            this.DefaultShelfPanel.Name = "DefaultShelfPanel";
            this.DefaultShelfPanel.Size = new System.Drawing.Size(244, 80);
            this.DefaultShelfPanel.Visible = false;
            this.DefaultShelfPanel.LostFocus += new System.EventHandler(this.DefaultShelfPanel_LostFocus);
            // 
            // tbDefaultShelf
            // 
            this.tbDefaultShelf.Location = new System.Drawing.Point(23, 44);
            this.tbDefaultShelf.Name = "tbDefaultShelf";
            this.tbDefaultShelf.Size = new System.Drawing.Size(204, 23);
            this.tbDefaultShelf.TabIndex = 1;
            this.tbDefaultShelf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDefaultShelf_KeyDown);
            this.tbDefaultShelf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDefaultShelf_KeyPress);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(82, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 28);
            this.label4.Text = "Рафт";
            // 
            // pnMain
            // 
            this.pnMain.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.pnMain.Controls.Add(this.btnMenu);
            this.pnMain.Controls.Add(this.LinePanel);
            this.pnMain.Controls.Add(this.lsbShelfs);
            this.pnMain.Controls.Add(this.lblDescription);
            this.pnMain.Controls.Add(this.lblItemId);
            this.pnMain.Controls.Add(this.tbShelf);
            this.pnMain.Controls.Add(this.lbShelTitle);
            this.pnMain.Controls.Add(this.lblFreeQty);
            this.pnMain.Location = new System.Drawing.Point(0, 3);
            this.pnMain.Name = "pnMain";
            this.pnMain.Size = new System.Drawing.Size(315, 264);
            this.pnMain.Visible = false;
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnMenu.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnMenu.Location = new System.Drawing.Point(86, 229);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(140, 27);
            this.btnMenu.TabIndex = 56;
            this.btnMenu.Text = "Меню";
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // lsbShelfs
            // 
            this.lsbShelfs.Location = new System.Drawing.Point(96, 116);
            this.lsbShelfs.Name = "lsbShelfs";
            this.lsbShelfs.Size = new System.Drawing.Size(204, 82);
            this.lsbShelfs.TabIndex = 51;
            this.lsbShelfs.Visible = false;
            this.lsbShelfs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lsbShelfs_KeyPress);
            this.lsbShelfs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbShelfs_KeyDown);
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(4, 49);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(303, 35);
            this.lblDescription.Text = "Описание:";
            // 
            // lblItemId
            // 
            this.lblItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblItemId.Location = new System.Drawing.Point(4, 5);
            this.lblItemId.Name = "lblItemId";
            this.lblItemId.Size = new System.Drawing.Size(274, 44);
            this.lblItemId.Text = "Артикул:";
            // 
            // lblFreeQty
            // 
            this.lblFreeQty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblFreeQty.Location = new System.Drawing.Point(4, 83);
            this.lblFreeQty.Name = "lblFreeQty";
            this.lblFreeQty.Size = new System.Drawing.Size(222, 20);
            this.lblFreeQty.Text = "Свободно количество:";
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnExit.Location = new System.Drawing.Point(292, 3);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(21, 19);
            this.btnExit.TabIndex = 50;
            this.btnExit.Text = "X";
            // 
            // RelocationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.tbBCode);
            this.Controls.Add(this.lsbResults);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDefFromShelf);
            this.Controls.Add(this.btnDefToShelf);
            this.Controls.Add(this.DefaultShelfPanel);
            this.Controls.Add(this.btnExit);
            this.Name = "RelocationForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.Resize += new System.EventHandler(this.RelocationForm_Resize);
            this.LinePanel.ResumeLayout(false);
            this.quantyPanel.ResumeLayout(false);
            this.DefaultShelfPanel.ResumeLayout(false);
            this.pnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
