/*
 * Lets a user scan serial numbers against one revision line and remove them again, sending each
 * change to the web API as it happens. GetSerials fetches the shown list from the server, and
 * LoadLineInfo redraws it after every successful add or remove. Enter in the serial box either
 * sends at once or, for lines that use shelves, opens the shelf panel; Enter there stores the
 * shelf in LocationManager.Shelf and then sends. The count shown is the line's Quantity plus
 * _current. Every step is virtual so a subclass can replace it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Models;

namespace TorlaNix.Pages
{
    public class RevisionSerialForm : fBase
    {
        #region Components

        public Panel shelfPanel;
        public Label lblQuanty;
        public Label lblDescription;
        public Label label7;
        public TextBox tbShelfId;
        public Label lblSCode;
        public Label lblText;
        public Label label4;
        public Label lbItem;
        public Button btnReady;
        public Label lbCheckedQuanty;
        public Label label2;
        public Button btnRemove;
        public Label label1;
        public ListBox lsbSerialNumsList;
        public TextBox tbSerial;

        #endregion

        /// <summary>
        /// Read by the load, send and remove steps; the parameterless constructor leaves it null.
        /// </summary>
        protected RevisionLine _lineItem;
        private System.ComponentModel.IContainer components = null;
        protected List<SerialNo> _Serials = new List<SerialNo>();
        /// <summary>
        /// Counts serials added while this form is open; with Quantity 5 and two successful scans
        /// the label shows 7. Removal takes from this first, then from Quantity.
        /// </summary>
        protected decimal _current = 0;

        /// <summary>
        /// Stops after building controls when the application is not running, and sets no line, so
        /// nothing is loaded.
        /// </summary>
        public RevisionSerialForm()
        {
            InitializeComponent();
            if (!LocalData.IsApplicationRunning)
                return;
            WMSUtils.DoInitializeForm(this);
        }

        /// <summary>
        /// The line must be stored before ControlLoad, because LoadLineInfo reads its ItemId and
        /// Quantity and GetSerials sends its ItemId.
        /// </summary>
        public RevisionSerialForm(RevisionLine line)
        {
            InitializeComponent();
            WMSUtils.DoInitializeForm(this);
            this._lineItem = line;
            ControlLoad();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected virtual void ControlLoad()
        {
            LoadLineInfo();
        }

        /// <summary>
        /// Refetches the serial list from the server, replacing _Serials, then rebuilds the list
        /// box from it and clears the serial box for the next scan.
        /// </summary>
        protected virtual void LoadLineInfo()
        {
            this._Serials = GetSerials();
            lbItem.Text = _lineItem.ItemId;
            lbCheckedQuanty.Text = string.Format("{0:0} бр.", (_lineItem.Quantity + _current).ToString());
            lsbSerialNumsList.Items.Clear();
            foreach (SerialNo item in _Serials)
            {
                lsbSerialNumsList.Items.Add(item.SerialNumber);
            }
            tbSerial.Text = string.Empty;
            tbSerial.Focus();
        }

        /// <summary>
        /// Linear search for an exact, case-sensitive match, used to reject a serial already in the
        /// loaded list before any request is made.
        /// </summary>
        protected virtual bool CheckForSerialNo(string serialNo, List<SerialNo> list)
        {
            foreach (SerialNo item in list)
            {
                if (item.SerialNumber == serialNo)
                {
                    return true;
                }
            }
            return false;
        }

        protected virtual List<SerialNo> GetSerials()
        {
            Loading.Start();
            // DoEvents lets the loading indicator paint before the blocking web call.
            Application.DoEvents();
            RevisedSerialRequest request = new RevisedSerialRequest()
            {
                BgId = LocalData.BussinesGroup_Id,
                ItemId = this._lineItem.ItemId
            };
            string url = string.Format("{0}api/Revision/GetItemsRevisedSerial?", WebAPI.UrlHost);
            List<SerialNo> models = WebAPI.SerachSerials(url, request);
            // A null reply becomes an empty list, so callers can iterate without a check.
            List<SerialNo> serials = models ?? new List<SerialNo>();
            Loading.Close();
            return serials;
        }

        /// <summary>
        /// Checks the typed serial, picks the shelf mode and maps the returned code to a message.
        /// Most failures clear the text box; a missing shelf or empty input keeps it so the user
        /// can retry.
        /// </summary>
        protected virtual void SendSerial()
        {
            string serialNo = tbSerial.Text;
            if (!string.IsNullOrEmpty(serialNo))
            {
                if (!CheckForSerialNo(serialNo, _Serials))
                {
                    int result;
                    // A shelf line needs a shelf other than DefaultShelf, and useShelf 0 here
                    // becomes UseShelf true in the request. A shelf line with only the default
                    // shelf gets code 3 locally and sends nothing.
                    if (_lineItem.UseShelfs && LocationManager.Shelf != Constants.DefaultShelf)
                    {
                        result = AddSerialsToLine(serialNo, LocationManager.Shelf, 0);
                    }
                    else if (!_lineItem.UseShelfs)
                    {
                        result = AddSerialsToLine(serialNo, LocationManager.Shelf, 1);
                    }
                    else
                    {
                        result = 3;
                    }
                    // A code not tested below shows no message and leaves the text in place.
                    if (result == (int)Enumerators.RequestResult.Succes)
                    {
                        // The local add is followed by LoadLineInfo, which replaces _Serials with
                        // the server's list.
                        _current++;
                        _Serials.Add(new SerialNo()
                        {
                            SerialNumber = serialNo
                        });
                        LoadLineInfo();
                    }
                    else if (result == 1)
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Артикул с този сериен номер не е наличен!");
                        tbSerial.Text = string.Empty;
                        tbSerial.Focus();
                    }
                    else if (result == -1)
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Грешка при записването на сериен номер!");
                        tbSerial.Text = string.Empty;
                        tbSerial.Focus();
                    }
                    else if (result == (int)Enumerators.RequestResult.NoConnection)
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Нямате връзка с интернет!");
                        tbSerial.Text = string.Empty;
                        tbSerial.Focus();
                    }
                    else if (result == 2)
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Артикул с този сериен е вече наличен в склада!");
                        tbSerial.Text = string.Empty;
                        tbSerial.Focus();
                    }
                    else if (result == 3)
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show("Не сте избрали рафт!");
                        tbSerial.Focus();
                    }
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show("Вече съществува артикул с такъв сериен номер!");
                    tbSerial.Text = string.Empty;
                    tbSerial.Focus();
                }
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show("Не сте въвели сериен номер!");
                tbSerial.Focus();
            }
        }

        /// <summary>
        /// Sends one serial with Current 1 to AddRevisionLine; useShelf 1 maps to UseShelf false,
        /// and DefaultShelf goes out as a null ShelfCode. The reply body is read as an integer
        /// result code, so it must be a bare number for int.Parse.
        /// </summary>
        protected virtual int AddSerialsToLine(string serial, string shelfId, int useShelf)
        {
            List<string> serialNos = new List<string>();
            serialNos.Add(serial);
            AddRevisionLinesRequest request = new AddRevisionLinesRequest()
            {
                itemId = this._lineItem.ItemId,
                HeaderId = LoadedRevision.Revision.Id,
                UseShelf = (useShelf == 1 ? false : true),
                Current = 1,
                bgid = LocalData.BussinesGroup_Id,
                userId = LocalData.User_Id,
                Serials = serial,
                ItemTracking = true,
                ShelfCode = shelfId == Constants.DefaultShelf ? null : shelfId
            };
            string url = string.Format("{0}api/Revision/AddRevisionLine?", WebAPI.UrlHost);
            Loading.Start();
            Application.DoEvents();
            string json = string.Empty;
            bool sent = WebAPI.SendNewQuanty(url, request, out json);
            Loading.Close();
            // Reset after every attempt, sent or not, so each scan on a shelf line needs the shelf
            // code entered again.
            LocationManager.Shelf = Constants.DefaultShelf;
            if (!sent)
            {
                return (int)Enumerators.RequestResult.NoConnection;
            }
            else return int.Parse(json);

        }

        /// <summary>
        /// Deletes one serial through DeleteTrackableDocumentLine, keyed by revision number rather
        /// than header id. ShelfCode is whatever LocationManager.Shelf holds, which is DefaultShelf
        /// after any add from this form. The reply is parsed as an integer code in the same way as
        /// in AddSerialsToLine.
        /// </summary>
        protected virtual int RemoveSerial(string serial, int locationType, int useShelf)
        {
            DeletingRequest request = new DeletingRequest();
            request.ItemId = _lineItem.ItemId;
            request.Serial = serial;
            request.ShelfCode = LocationManager.Shelf;
            request.DocNo = LoadedRevision.Revision.RevisionNo;
            request.BgID = LocalData.BussinesGroup_Id;
            request.locatingType = locationType;
            request.UseShelf = useShelf;
            string jsonValue = string.Empty;
            string url = string.Format("{0}api/Document/DeleteTrackableDocumentLine?", WebAPI.UrlHost);
            bool sent = WebAPI.SendNewQuanty(url, request, out jsonValue);
            if (!sent)
            {
                return (int)Enumerators.RequestResult.NoConnection;
            }
            else return int.Parse(jsonValue);
        }

        /// <summary>
        /// Turns the shelf panel into a prompt for a shelf code by hiding the shelf, description
        /// and quantity labels.
        /// </summary>
        protected virtual void LoadExistingLocation(string ItemId)
        {
            lblText.Text = "Въведете код на рафт!";
            lblSCode.Visible = false;
            lblDescription.Visible = false;
            lblQuanty.Visible = false;
            tbShelfId.Focus();
        }

        private void tbSerial_KeyDown(object sender, KeyEventArgs e)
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

        #region InitializeComponent
        /// <summary>
        /// The shelf panel starts hidden and, when shown, covers the lower part of the serial list
        /// and both buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.shelfPanel = new System.Windows.Forms.Panel();
            this.lblQuanty = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbShelfId = new System.Windows.Forms.TextBox();
            this.lblSCode = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbItem = new System.Windows.Forms.Label();
            this.btnReady = new System.Windows.Forms.Button();
            this.lbCheckedQuanty = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lsbSerialNumsList = new System.Windows.Forms.ListBox();
            this.tbSerial = new System.Windows.Forms.TextBox();
            this.shelfPanel.SuspendLayout();
            this.SuspendLayout();

            this.shelfPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.shelfPanel.Controls.Add(this.lblQuanty);
            this.shelfPanel.Controls.Add(this.lblDescription);
            this.shelfPanel.Controls.Add(this.label7);
            this.shelfPanel.Controls.Add(this.tbShelfId);
            this.shelfPanel.Controls.Add(this.lblSCode);
            this.shelfPanel.Controls.Add(this.lblText);
            this.shelfPanel.Location = new System.Drawing.Point(0, 116);
            this.shelfPanel.Name = "shelfPanel";
            this.shelfPanel.Size = new System.Drawing.Size(312, 149);
            this.shelfPanel.Visible = false;

            this.lblQuanty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblQuanty.Location = new System.Drawing.Point(12, 78);
            this.lblQuanty.Name = "lblQuanty";
            this.lblQuanty.Size = new System.Drawing.Size(257, 23);
            this.lblQuanty.Text = "Брой на артикул:";

            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblDescription.Location = new System.Drawing.Point(12, 52);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(297, 23);
            this.lblDescription.Text = "Описание:";

            this.label7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(3, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 26);
            this.label7.Text = "Рафт код:";

            this.tbShelfId.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbShelfId.Location = new System.Drawing.Point(100, 115);
            this.tbShelfId.Name = "tbShelfId";
            this.tbShelfId.Size = new System.Drawing.Size(207, 24);
            this.tbShelfId.TabIndex = 15;
            this.tbShelfId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbShelfId_KeyDown);
            this.tbShelfId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbShelfId_KeyPress);

            this.lblSCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblSCode.Location = new System.Drawing.Point(12, 29);
            this.lblSCode.Name = "lblSCode";
            this.lblSCode.Size = new System.Drawing.Size(165, 23);
            this.lblSCode.Text = "Рафт:";

            this.lblText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblText.ForeColor = System.Drawing.Color.Black;
            this.lblText.Location = new System.Drawing.Point(3, 5);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(306, 24);
            this.lblText.Text = "Този артикул вече е подреден";

            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(140, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 21);
            this.label4.Text = "ОБРАБОТЕНИ:";

            this.lbItem.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbItem.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItem.Location = new System.Drawing.Point(141, 58);
            this.lbItem.Name = "lbItem";
            this.lbItem.Size = new System.Drawing.Size(169, 21);
            this.lbItem.Text = "Артикул";

            this.btnReady.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnReady.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnReady.Location = new System.Drawing.Point(143, 198);
            this.btnReady.Name = "btnReady";
            this.btnReady.Size = new System.Drawing.Size(156, 56);
            this.btnReady.TabIndex = 34;
            this.btnReady.Text = "Готово";
            this.btnReady.Click += new System.EventHandler(this.btnReady_Click);

            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuanty.Location = new System.Drawing.Point(238, 78);
            this.lbCheckedQuanty.Name = "lbCheckedQuanty";
            this.lbCheckedQuanty.Size = new System.Drawing.Size(76, 21);
            this.lbCheckedQuanty.Text = "Издадени:";

            this.label2.Location = new System.Drawing.Point(0, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 20);
            this.label2.Text = "Серийни номера";

            this.btnRemove.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnRemove.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnRemove.Location = new System.Drawing.Point(0, 231);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(137, 23);
            this.btnRemove.TabIndex = 33;
            this.btnRemove.Text = "Прехани";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);

            this.label1.Location = new System.Drawing.Point(143, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 22);
            this.label1.Text = "Сериен номер:";

            this.lsbSerialNumsList.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lsbSerialNumsList.Location = new System.Drawing.Point(0, 31);
            this.lsbSerialNumsList.Name = "lsbSerialNumsList";
            this.lsbSerialNumsList.Size = new System.Drawing.Size(137, 182);
            this.lsbSerialNumsList.TabIndex = 32;

            this.tbSerial.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbSerial.Location = new System.Drawing.Point(143, 31);
            this.tbSerial.Name = "tbSerial";
            this.tbSerial.Size = new System.Drawing.Size(156, 24);
            this.tbSerial.TabIndex = 28;
            this.tbSerial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSerial_KeyDown);
            this.tbSerial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSerial_KeyPress);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.Controls.Add(this.shelfPanel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbItem);
            this.Controls.Add(this.btnReady);
            this.Controls.Add(this.lbCheckedQuanty);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lsbSerialNumsList);
            this.Controls.Add(this.tbSerial);
            this.Name = "RevisionSerialForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.Resize += new System.EventHandler(this.RevisionSerialForm_Resize);
            this.shelfPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Swallows the caret character so it never lands in the serial text; the shelf box does
        /// the same.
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

        private void RevisionSerialForm_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shelf lines detour through the shelf panel and send from tbShelfIdKeyDownEnter; other
        /// lines send straight away.
        /// </summary>
        protected virtual void tbSerialKeyDownEnter()
        {
            if (_lineItem.UseShelfs)
            {
                LoadExistingLocation(_lineItem.ItemId);
                SystemSounds.Asterisk.Play();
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

        /// <summary>
        /// Leaves the form through Switcher without sending anything more, since each add and
        /// remove was already sent on its own.
        /// </summary>
        protected virtual void btnReadyClick()
        {
            Switcher.Switch(10, this);
        }

        /// <summary>
        /// Removes the selected list entry on the server, then refetches the list.
        /// </summary>
        protected virtual void btnRemoveClick()
        {
            string serialNo = (string)lsbSerialNumsList.SelectedItem;
            if (!string.IsNullOrEmpty(serialNo))
            {
                int result;
                // locatingType is the LocationType set when the revision was opened; useShelf is 0
                // for shelved lines and 1 otherwise, following the same inverted flag used when
                // adding.
                if (_lineItem.UseShelfs)
                    result = RemoveSerial(serialNo, LocationManager.LocationType, 0);
                else
                    result = RemoveSerial(serialNo, LocationManager.LocationType, 1);
                if (result == (int)Enumerators.RequestResult.Succes)
                {
                    // Undoes this form's adds first; once _current is 0 the removal comes out of
                    // the stored Quantity. With Quantity 5 and _current 1, two removals give
                    // _current 0, then Quantity 4, showing 4.
                    if (_current > 0)
                        _current--;
                    else _lineItem.Quantity--;
                    LoadLineInfo();
                }
                else if (result == (int)Enumerators.RequestResult.NoConnection)
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show("Нямате връзка с интернет!");
                    tbSerial.Focus();
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show("Грешка при изтриване!");
                    tbSerial.Focus();
                }
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show("Не сте маркирали сериен номер!");
                tbSerial.Focus();
            }
        }

        /// <summary>
        /// An empty box stores DefaultShelf, which SendSerial turns into code 3 for a shelf line.
        /// The panel hides afterwards whatever the result.
        /// </summary>
        protected virtual void tbShelfIdKeyDownEnter()
        {
            if (string.IsNullOrEmpty(tbShelfId.Text))
                LocationManager.Shelf = Constants.DefaultShelf;
            else LocationManager.Shelf = tbShelfId.Text;
            SendSerial();
            tbShelfId.Text = "";
            shelfPanel.Visible = false;
            tbSerial.Focus();
        }
    }
}
