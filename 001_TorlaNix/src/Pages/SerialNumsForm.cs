/*
 * Drives scanning of serial numbers against one document line through a web API. On load, and
 * again after each successful add or remove, it fetches the line's serials from the server,
 * refreshes the list and the document and processed counts, and tracks additions made here in
 * _current. Entering a serial checks it locally, posts an insert request and turns the numeric
 * reply code into a message; removing posts a delete for the selected list entry. For
 * shelf-tracked lines on documents of type 1, Enter opens the shelf panel first, and the serial is
 * only sent once a shelf code is confirmed there. LocationManager.Shelf is shared state that is
 * read by both insert and delete requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

using TorlaNix.Models;
using TorlaNix.Controlls;

namespace TorlaNix.Pages
{
    public partial class SerialNumsForm : fBase
    {
        //Fields
        protected DocumentLineItem _lineItem;
        /// <summary>
        /// Mirrors the list box and is the only source for the duplicate check; LoadLineInfo
        /// replaces it with the server's list every time it runs.
        /// </summary>
        protected List<TorlaNix.Models.SerialNo> _Serials = new List<TorlaNix.Models.SerialNo>();
        /// <summary>
        /// Counts serials added in this session; it is added to _lineItem.Quantity both for the
        /// processed label and for the quantity limit in SendSerial.
        /// </summary>
        protected decimal _current = 0;

        //Constructor
        public SerialNumsForm()
        {
            InitializeComponent();
            // When the application is not running, construction stops after building the controls,
            // so no form setup or server call happens.
            if (LocalData.IsApplicationRunning == false)
                return;
            WMSUtils.DoInitializeForm(this);

            ControlLoad();
        }

        public SerialNumsForm(DocumentLineItem line)
        {
            InitializeComponent();
            WMSUtils.DoInitializeForm(this);

            // Must be assigned before ControlLoad, because LoadLineInfo and GetSerials read the
            // line item.
            _lineItem = line;
            ControlLoad();
        }
        
        //Methods
        protected virtual void ControlLoad()
        {
            LoadLineInfo();
        }
        protected virtual void LoadLineInfo()
        {
            // Each refresh makes a blocking server round trip, so the list always shows the
            // server's state rather than local additions.
            _Serials = GetSerials();

            lbItem.Text = _lineItem.ItemId;
            // The "{0:0}" format rounds the decimal quantity to a whole number, so 4.6 is shown as
            // "5 бр.".
            lbDocumentQuanty.Text = string.Format("{0:0} бр.", _lineItem.DocumentQuantity);
            lbCheckedQuanty.Text = string.Format("{0:0} бр.", _lineItem.Quantity + _current);
            lsbSerialNumsList.Items.Clear();

            foreach (TorlaNix.Models.SerialNo s in _Serials)
            {
                lsbSerialNumsList.Items.Add(s.SerialNumber);
            }

            tbSerial.Text = string.Empty;
            tbSerial.Focus();
        }
        /// <summary>
        /// Linear scan using ordinal, case-sensitive string equality, so "ab1" and "AB1" count as
        /// different serials.
        /// </summary>
        protected virtual bool CheckForSerialNo(string serialNo, List<TorlaNix.Models.SerialNo> list)
        {
            foreach (TorlaNix.Models.SerialNo s in list)
            {
                if (s.SerialNumber == serialNo)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Shows the loading indicator, calls GetItemSerials with the item, document number and
        /// business group, and parses the XML reply.
        /// </summary>
        protected virtual List<SerialNo> GetSerials()
        {
            Loading.Start();
            try
            {
                // Lets the loading indicator paint before the blocking web call starts.
                Application.DoEvents();

                string addres = string.Format("{0}api/Document/GetItemSerials?itemId={1}&documentNo={2}&bgId={3}",
                    WebAPI.UrlHost, _lineItem.ItemId, LoadedDocument.Document.DocumentNo, LocalData.BussinesGroup_Id);
                string xml = WebAPI.Call(addres);

                List<TorlaNix.Models.SerialNo> serials = new List<TorlaNix.Models.SerialNo>();

                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities referenced
                // by the reply.
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                // Only the first child of each element under the root is inspected; an element
                // whose first child is not named SerialNumber contributes nothing.
                foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                {
                    XmlNode m = n.FirstChild;
                    if (m.Name == "SerialNumber")
                        serials.Add(new SerialNo() { SerialNumber = m.InnerText });
                }

                return serials;
            }
            finally
            {
                // Closed also when the call or the parse throws.
                Loading.Close();
            }
        }
        /// <summary>
        /// Checks run in this order: text not empty, serial not already listed, quantity limit,
        /// then the server insert. Each failure plays a sound and shows its own message.
        /// </summary>
        protected virtual void SendSerial()
        {
            string serialNo = tbSerial.Text;
            if (string.IsNullOrEmpty(serialNo) == false)
            {
                if (CheckForSerialNo(serialNo, _Serials) == false)
                {
                    // Example: with Quantity 3, _current 1 and DocumentQuantity 5, the check is
                    // 1+1+3 = 5 ≤ 5 and passes; the next serial gives 6 and is refused.
                    if ((_current + 1) + _lineItem.Quantity <= _lineItem.DocumentQuantity)
                    {
                        int result;
                        // DocumentType 0 sends direction -1 and locationDirection 1; any other
                        // type sends 1 and 0. The last argument is 0 when shelves are used and a
                        // shelf is set, and 1 for lines without shelves.
                        if (_lineItem.UseShelfs && LocationManager.Shelf != null)
                        {
                            if (LoadedDocument.Document.DocumentType == 0)
                                result = AddSerialsToLine(serialNo, -1, LocationManager.Shelf, 1, 0);
                            else
                                result = AddSerialsToLine(serialNo, 1, LocationManager.Shelf, 0, 0);
                        }
                        else if (_lineItem.UseShelfs == false)
                        {
                            if (LoadedDocument.Document.DocumentType == 0)
                                result = AddSerialsToLine(serialNo, -1, LocationManager.Shelf, 1, 1);
                            else
                                result = AddSerialsToLine(serialNo, 1, LocationManager.Shelf, 0, 1);
                        }
                        else
                        {
                            // A shelf-tracked line with no shelf chosen gets code 3 locally,
                            // without any request being sent.
                            result = 3;
                        }

                        // Reply codes handled: 0 added, 1 not available, -1 save error,
                        // NoConnection, 2 already in stock, 3 no shelf. Any other code shows
                        // nothing and leaves the text in place.
                        if (result == 0)
                        {
                            _current += 1;
                            _Serials.Add(new SerialNo() { SerialNumber = serialNo });
                            LoadLineInfo();
                        }
                        else if (result == 1)
                        {
                            System.Media.SystemSounds.Asterisk.Play();
                            MessageBox.Show("Артикул с този сериен номер не е наличен!");
                            tbSerial.Text = string.Empty;
                            tbSerial.Focus();
                        }
                        else if (result == -1)
                        {
                            System.Media.SystemSounds.Asterisk.Play();
                            MessageBox.Show("Грешка при записването на сериен номер!");
                            tbSerial.Text = string.Empty;
                            tbSerial.Focus();
                        }
                        else if (result == (int)Enumerators.RequestResult.NoConnection)
                        {
                            System.Media.SystemSounds.Asterisk.Play();
                            MessageBox.Show("Нямате връзка с интернет!");
                            tbSerial.Text = string.Empty;
                            tbSerial.Focus();
                        }
                        else if (result == 2)
                        {
                            System.Media.SystemSounds.Asterisk.Play();
                            MessageBox.Show("Артикул с този сериен е вече наличен в склада!");
                            tbSerial.Text = string.Empty;
                            tbSerial.Focus();
                        }
                        else if (result == 3)
                        {
                            System.Media.SystemSounds.Asterisk.Play();
                            MessageBox.Show("Не сте избрали рафт!");
                            // Unlike the other errors, the typed serial is kept so it can be sent
                            // again after a shelf is chosen.
                            tbSerial.Focus();
                        }
                    }
                    else
                    {
                        System.Media.SystemSounds.Asterisk.Play();
                        MessageBox.Show("Количеството на този артикул надвишава общото количество в документа!");
                        tbSerial.Text = string.Empty;
                        tbSerial.Focus();
                    }
                }
                else
                {
                    System.Media.SystemSounds.Asterisk.Play();
                    MessageBox.Show("Вече съществува артикул с такъв сериен номер!");
                    tbSerial.Text = string.Empty;
                    tbSerial.Focus();
                }
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show("Не сте въвели сериен номер!");
                tbSerial.Focus();
            }
        }
        /// <summary>
        /// Sends a single-unit line (Current = 1) with the already-checked quantity and the chosen
        /// shelf and flags. It returns NoConnection when sending fails; otherwise it parses the
        /// reply body as an int, so a non-numeric reply throws FormatException.
        /// </summary>
        protected virtual int AddSerialsToLine(string serial, int direction, string shelfId, int locationDirection, int useShelf)
        {
            var line = new DocumentLine()
            {
                Item = new Item() { ItemId = _lineItem.ItemId },
                DocumentQuantity = _lineItem.DocumentQuantity,
                CheckedQuantity = _lineItem.Quantity,
                Current = 1,
            };

            var request = new TrackableInsertRequest();
            request.BgId = LocalData.BussinesGroup_Id;
            request.DocNo = LoadedDocument.Document.DocumentNo;
            request.Line = line;
            request.ShelfID = shelfId;
            request.UseShelf = useShelf;
            request.Serial = serial;
            request.LocationDirection = locationDirection;
            request.Direction = direction;

            string url = string.Format("{0}api/Document/InsertTrackableDocumentLine?", WebAPI.UrlHost);

            Loading.Start();
            // Repaints the loading indicator before the synchronous send blocks the UI thread.
            Application.DoEvents();
            string responseMessage;
            bool success = WebAPI.SendNewQuanty(url, request, out responseMessage);
            Loading.Close();

            if (success == false)
            {
                return (int)Enumerators.RequestResult.NoConnection;
            }
            else
                return int.Parse(responseMessage);
        }
        /// <summary>
        /// Uses whatever shelf is currently in LocationManager.Shelf, which may be left over from
        /// an earlier entry. Failure maps to NoConnection, and the reply is parsed as an int in the
        /// same way as for inserts.
        /// </summary>
        protected virtual int RemoveSerial(string serial, int locationType, int useShelf)
        {

            var request = new DeletingRequest();
            request.ItemId = _lineItem.ItemId;
            request.Serial = serial;
            request.ShelfCode = LocationManager.Shelf;
            request.DocNo = LoadedDocument.Document.DocumentNo;
            request.BgID = LocalData.BussinesGroup_Id;
            request.locatingType = locationType;
            request.UseShelf = useShelf;

            string url = string.Format("{0}api/Document/DeleteTrackableDocumentLine?", WebAPI.UrlHost);
            string responseMessage;
            bool success = WebAPI.SendNewQuanty(url, request, out responseMessage);

            if (success == false)
            {
                return (int)Enumerators.RequestResult.NoConnection;
            }
            else
                return int.Parse(responseMessage);
        }
        /// <summary>
        /// Fills the shelf panel from the item's known locations. When there are several, it shows
        /// the one whose ShelfCode sorts first as a string, so "A10" comes before "A2".
        /// </summary>
        protected virtual void LoadExistingLocation(string ItemId)
        {
            List<ItemsLocationResult> locations = LocationManager.ItemsLoacation(ItemId);
            if (locations.Count > 0)
            {
                ItemsLocationResult location = locations.OrderBy(l => l.ShelfCode).FirstOrDefault();
                lblText.Text = "Този артикул вече е подреден";
                lblSCode.Text = string.Format("Рафт:{0}", location.ShelfCode);
                lblDescription.Text = string.Format("Описание:{0}", location.ShelfDescription);
                lblQuanty.Text = string.Format("Брой на артикул:{0}", location.Quanty);
                lblSCode.Visible = true;
                lblDescription.Visible = true;
                lblQuanty.Visible = true;
                tbShelfId.Focus();
            }
            else
            {
                // With no known location, only the prompt stays visible; the details labels are
                // hidden rather than cleared.
                lblText.Text = "Въведете код на рафт!";
                lblSCode.Visible = false;
                lblDescription.Visible = false;
                lblQuanty.Visible = false;
                tbShelfId.Focus();
            }
        }

        //Events
        private void tbSerial_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbSerialKeyDownEnter();
            }
        }
        private void btnReady_Click(object sender, EventArgs e)
        {
            btnReadyClick();
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {
            btnRemoveClick();
        }
        private void tbShelfId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbShelfIdKeyDownEnter();
            }
        }
        /// <summary>
        /// Discards the caret character so it never reaches the serial box.
        /// </summary>
        private void tbSerial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
            }
        }
        private void tbShelfId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
            }
        }
        protected virtual void tbSerialKeyDownEnter()
        {
            // Only documents of type 1 with shelf-tracked lines ask for a shelf first; sending is
            // then deferred to tbShelfIdKeyDownEnter.
            if (_lineItem.UseShelfs == true && LoadedDocument.Document.DocumentType == 1)
            {
                LoadExistingLocation(_lineItem.ItemId);
                System.Media.SystemSounds.Asterisk.Play();
                shelfPanel.Visible = true;
                tbShelfId.Focus();
                tbShelfId.SelectAll();
            }
            else
            {
                SendSerial();
                tbSerial.Focus();
            }
        }
        protected virtual void btnReadyClick()
        {
            // Type 1 returns to the main screen; any other type returns to the issue-document
            // screen.
            if (LoadedDocument.Document.DocumentType == 1) //Приходен
                Switcher.Switch(ScreenType.fMain, this);
            else  //Разходен
                Switcher.Switch(Response.fIssnDocument, this);
        }
        protected virtual void btnRemoveClick()
        {
            // SelectedItem is null when nothing is selected, and that case falls through to the
            // "not selected" message.
            string selectedSerial = (string)lsbSerialNumsList.SelectedItem;

            if (string.IsNullOrEmpty(selectedSerial) == false)
            {
                int result;
                if (_lineItem.UseShelfs)
                {
                    // Mirrors the insert mapping: DocumentType 0 sends locationType 1, any other
                    // sends 0. useShelf is 0 for shelf-tracked lines and 1 otherwise.
                    if (LoadedDocument.Document.DocumentType == 0)
                        result = RemoveSerial(selectedSerial, 1, 0);
                    else
                        result = RemoveSerial(selectedSerial, 0, 0);
                }
                else
                {
                    if (LoadedDocument.Document.DocumentType == 0)
                        result = RemoveSerial(selectedSerial, 1, 1);
                    else
                        result = RemoveSerial(selectedSerial, 0, 1);
                }

                if (result == 0)
                {
                    // Session additions are undone first, then the stored quantity. Example: with
                    // _current 0 and Quantity 4, Quantity becomes 3.
                    if (_current > 0)
                        _current--;
                    else
                        _lineItem.Quantity--;

                    LoadLineInfo();
                }
                else if (result == (int)Enumerators.RequestResult.NoConnection)
                {
                    System.Media.SystemSounds.Asterisk.Play();
                    MessageBox.Show("Нямате връзка с интернет!");
                    tbSerial.Focus();
                }
                else
                {
                    System.Media.SystemSounds.Asterisk.Play();
                    MessageBox.Show("Грешка при изтриване!");
                    tbSerial.Focus();
                }
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show("Не сте маркирали сериен номер!");
                tbSerial.Focus();
            }
        }
        protected virtual void tbShelfIdKeyDownEnter()
        {
            // An empty entry falls back to Constants.DefaultShelf. The value is stored in shared
            // LocationManager.Shelf, so later sends and removals on any line use it too.
            if (string.IsNullOrEmpty(tbShelfId.Text))
                LocationManager.Shelf = Constants.DefaultShelf;
            else
                LocationManager.Shelf = tbShelfId.Text;

            // Runs the full SendSerial validation with the serial still waiting in tbSerial.
            SendSerial();

            tbShelfId.Text = "";
            // The panel is hidden whatever SendSerial's result was.
            shelfPanel.Visible = false;
            tbSerial.Focus();
        }
        private void SerialNumsForm_Resize(object sender, EventArgs e)
        {

        } 
    }
}
