using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Models;
using TorlaNix.Models.Revision;

namespace TorlaNix.Pages
{
    /// <summary>
    /// Counting screen of the revision in LoadedRevision: a '#' code chooses the shelf, an item code
    /// finds the item in the revision; an untracked item's quantity is booked here, a serial-tracked
    /// item opens RevisionSerialForm.
    /// </summary>
    public class RevisionForm : fBase
    {
        #region Controls

        public System.Windows.Forms.Label lblRevNo;
        public System.Windows.Forms.TextBox tbHidden;
        public System.Windows.Forms.Label lblSearchDesciprion;
        public System.Windows.Forms.TextBox tbCode;
        public System.Windows.Forms.Label lblCurrentShelf;
        public System.Windows.Forms.ListBox lsbItemsResult;
        public System.Windows.Forms.Panel LinePanel;
        public System.Windows.Forms.Label lbItemId;
        public System.Windows.Forms.Label lbItemDescription;
        public System.Windows.Forms.Label lbCheckedQuanty;
        public System.Windows.Forms.Label lbCheckedQuantyNum;
        public System.Windows.Forms.Label lblQtyDescription;
        public System.Windows.Forms.TextBox tbQuanty;
        public System.Windows.Forms.Button btnAddQuanty;
        public System.Windows.Forms.Button btnEndRevision;
        public System.Windows.Forms.Button btnStat;
        public System.Windows.Forms.Button btnMenu;
        public System.Windows.Forms.Panel pnEndConfirm;
        public System.Windows.Forms.Label lblConfirmMessage;
        public System.Windows.Forms.Button btnConfirm;
        public System.Windows.Forms.Button btnCancelEnd;

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// The untracked item on screen; null when no line is shown.
        /// </summary>
        protected TorlaNix.Models.DocumentLineItem _item;
        /// <summary>
        /// The last scanned code, or empty when the code was typed; sent as Barcode with the quantity,
        /// and a scan in tbHidden equal to it confirms the quantity.
        /// </summary>
        protected string _scanedBarcode;
        /// <summary>
        /// Set when the '^' prefix is seen, which marks the input as scanned rather than typed.
        /// </summary>
        protected bool _foundTilda = false;
        /// <summary>
        /// 0 means scanned and 1 means typed; sent as ScanedOrTyped with the quantity.
        /// </summary>
        protected int _scannedOrTyped = 0;

        public RevisionForm()
        {
            InitializeComponent();
            if (!LocalData.IsApplicationRunning) return;
            WMSUtils.DoInitializeForm(this);
            ControlLoad();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides fBase.UtilizeState; calls made through fBase do not reach this method.
        /// </summary>
        public void UtilizeState(System.Object parameter)
        {
        }

        /// <summary>
        /// Shows the revision's number and date, and the current shelf when the revision uses
        /// shelves. The shelf is kept in RevisionShelf, so it survives the serial screen.
        /// </summary>
        protected virtual void ControlLoad()
        {
            if (LoadedRevision.Revision != null)
            {
                lblRevNo.Text = string.Format("{0} / {1:dd.MM.yy}г.", LoadedRevision.Revision.RevisionNo, LoadedRevision.Revision.RevisionDate);
                lblCurrentShelf.Visible = LoadedRevision.Revision.UseShelfs;
                lblCurrentShelf.Text = string.Format("{0}:{1}",
                    ResourceManager.GetResource("lblCurrentShelf", "RevisionForm", "Текущ рафт"),
                    string.IsNullOrEmpty(RevisionShelf.CurrentShelf) ? ".........." : RevisionShelf.CurrentShelf);
            }
            tbCode.Focus();
        }

        /// <summary>
        /// Books the quantity in tbQuanty for the item on screen, on the current shelf when the item
        /// is counted by shelves. 0 from the server closes the line.
        /// </summary>
        protected virtual void AddQuantyToUntrackableItem()
        {
            if (LinePanel.Visible)
            {
                if (!string.IsNullOrEmpty(tbQuanty.Text))
                {
                    try
                    {
                        decimal quantity = decimal.Parse(tbQuanty.Text);
                        int response;
                        // 21 is a local code: the item is counted by shelves and no shelf is chosen.
                        if (_item.UseShelfs && string.IsNullOrEmpty(RevisionShelf.CurrentShelf))
                            response = 21;
                        else
                        {
                            AddRevisionLinesRequest request = new AddRevisionLinesRequest()
                            {
                                itemId = _item.ItemId,
                                HeaderId = LoadedRevision.Revision.Id,
                                ItemTracking = false,
                                UseShelf = _item.UseShelfs,
                                ShelfCode = _item.UseShelfs ? RevisionShelf.CurrentShelf : null,
                                bgid = LocalData.BussinesGroup_Id,
                                userId = LocalData.User_Id,
                                Current = quantity,
                                ScanedOrTyped = _scannedOrTyped,
                                Barcode = _scanedBarcode
                            };
                            string url = string.Format("{0}api/Revision/AddRevisionLine?", WebAPI.UrlHost);
                            Loading.Start();
                            try
                            {
                                Application.DoEvents();
                                string json;
                                if (WebAPI.SendNewQuanty(url, request, out json))
                                    response = Int32.Parse(json);
                                else
                                    response = (int)Enumerators.RequestResult.NoConnection;
                            }
                            finally
                            {
                                Loading.Close();
                            }
                        }
                        switch (response)
                        {
                            case (int)Enumerators.RequestResult.Succes:
                                tbCode.Text = "";
                                tbCode.Focus();
                                LinePanel.Visible = false;
                                _item = null;
                                break;
                            case 21:
                                SystemSounds.Asterisk.Play();
                                MessageBox.Show(ResourceManager.GetResource("msgNoShelfEntered", "RevisionForm", "Не сте въвели рафт!"));
                                tbCode.Focus();
                                break;
                            case (int)Enumerators.RequestResult.NoConnection:
                                SystemSounds.Asterisk.Play();
                                MessageBox.Show(ResourceManager.GetResource("msgNoConnection", "RevisionForm", "Нямате връзка с интернет!"));
                                tbQuanty.Focus();
                                tbQuanty.SelectAll();
                                break;
                            default:
                                SystemSounds.Asterisk.Play();
                                MessageBox.Show(ResourceManager.GetResource("msgSaveError", "RevisionForm", "Грешка при записването!"));
                                tbQuanty.Focus();
                                tbQuanty.SelectAll();
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgInvalidQuantity", "RevisionForm", "Невалидно количество!"));
                        tbQuanty.SelectAll();
                    }
                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNoQuntityEntered", "RevisionForm", "Не сте въвели количесто!"));
                }
            }
        }

        /// <summary>
        /// Shows an untracked item with what the revision has counted of it so far, and proposes 1.
        /// </summary>
        protected virtual void LoadUntrackableItem(TorlaNix.Models.RevisionLine revisionLine)
        {
            _item = new DocumentLineItem()
            {
                ItemId = revisionLine.ItemId,
                Quantity = revisionLine.Quantity,
                UseShelfs = revisionLine.UseShelfs,
                ProducerTecDocNo = revisionLine.ProducerTecDocNo
            };
            LinePanel.Visible = true;
            lbItemId.Text = revisionLine.ItemId;
            lbItemDescription.Text = revisionLine.Description;
            lbCheckedQuantyNum.Text = string.Format("{0:0}", revisionLine.Quantity);
            tbCode.Text = revisionLine.ItemId;
            tbQuanty.Text = "1";
            tbQuanty.Focus();
            tbQuanty.SelectAll();
        }

        /// <summary>
        /// Takes isSelected alongside the barcode, so the same barcode can be searched in
        /// different modes.
        /// </summary>
        protected virtual void SearchLinesByBarcode(string specialBarcode, int isSelected)
        {
            if (!string.IsNullOrEmpty(specialBarcode))
            {
                RevisionResult result;
                Loading.Start();
                try
                {
                    Application.DoEvents();
                    // isSelected is the search mode: 0 scanned, 1 typed (parts of a code match too),
                    // 2 picked from the list.
                    RevisionSearchRequest request = new RevisionSearchRequest()
                    {
                        RevisionId = LoadedRevision.Revision.Id,
                        bgID = LocalData.BussinesGroup_Id,
                        code = specialBarcode,
                        Selected = isSelected
                    };
                    string url = string.Format("{0}api/Revision/SearchRevision?", WebAPI.UrlHost);
                    result = WebAPI.SearchRevision(url, request);
                }
                finally
                {
                    Loading.Close();
                }
                lsbItemsResult.Visible = false;
                if (result == null)
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "RevisionForm", "Възникна грешка с базата или връзката бе изгубена!"));
                    tbCode.Focus();
                }
                else if (result.line != null)
                {
                    if (result.line.ItemTracking)
                        ShowDialogForItemSerioalNo(result.line);
                    else
                        LoadUntrackableItem(result.line);
                }
                else if (result.ItemIds != null && result.ItemIds.Count > 0)
                {
                    LinePanel.Visible = false;
                    _item = null;
                    List<string> resultList = new List<string>();
                    resultList.Add(ResourceManager.GetResource("resultListChoose", "RevisionForm", "Избери артикул"));
                    resultList.AddRange(result.ItemIds);
                    SystemSounds.Asterisk.Play();
                    lsbItemsResult.DataSource = resultList;
                    lsbItemsResult.Visible = true;
                    lsbItemsResult.Focus();
                }
                else
                {
                    LinePanel.Visible = false;
                    _item = null;
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNoSuchItem", "RevisionForm", "Не е намерен артикул с такъв баркод!"));
                    tbCode.Focus();
                    tbCode.SelectAll();
                }
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgEmptyCodeField", "RevisionForm", "Не сте въвели код на артикул!"));
                tbCode.Focus();
            }
        }

        /// <summary>
        /// A scanned shelf code becomes the current shelf when the server knows it.
        /// </summary>
        protected virtual void LoadExistingLocation(string shelf)
        {
            if (LocationManager.ShelfValidation(shelf))
            {
                RevisionShelf.CurrentShelf = shelf;
                lblCurrentShelf.Text = string.Format("{0}:{1}",
                    ResourceManager.GetResource("lblCurrentShelf", "RevisionForm", "Текущ рафт"), shelf);
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidShelf", "RevisionForm", "Невалиден Рафт!"));
            }
        }

        protected virtual void ShowDialogForItemSerioalNo(TorlaNix.Models.RevisionLine line)
        {
            Switcher.Switch(new RevisionSerialForm(line), this);
        }

        /// <summary>
        /// Enter in the code box: a code starting with '#' is a shelf, anything else an item searched
        /// as a scan or as typed text.
        /// </summary>
        protected virtual void tbCodeKeyDownEnter()
        {
            try
            {
                string code = tbCode.Text;
                if (!string.IsNullOrEmpty(code) && code[0] == '#')
                {
                    LoadExistingLocation(code);
                    tbCode.Text = "";
                    if (LinePanel.Visible)
                    {
                        tbQuanty.Focus();
                        tbQuanty.SelectAll();
                    }
                    else
                        tbCode.Focus();
                }
                else if (_foundTilda)
                {
                    _scannedOrTyped = 0;
                    _scanedBarcode = code;
                    SearchLinesByBarcode(code, 0);
                }
                else
                {
                    _scannedOrTyped = 1;
                    _scanedBarcode = string.Empty;
                    SearchLinesByBarcode(code, 1);
                }
                _foundTilda = false;
            }
            catch (Exception ex)
            {
                List<string> tbCodeInfo = new List<string>();
                tbCodeInfo.Add(tbCode.Text);
                LogManager.WriteLog(ex, "tbCode/KeyDown/Revision", tbCodeInfo);

                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "RevisionForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void btnMenuclick()
        {
            LoadedRevision.Revision = new RevisionHeader();
            RevisionShelf.CurrentShelf = null;
            Switcher.Switch(new fMenu(), this);
        }

        /// <summary>
        /// Picking an item searches it by its id; picking the header closes the list.
        /// </summary>
        protected virtual void lsbItemsResultKeyDownEnter()
        {
            string selected = (string)lsbItemsResult.SelectedItem;
            if (!string.IsNullOrEmpty(selected) && selected != ResourceManager.GetResource("resultListChoose", "RevisionForm", "Избери артикул"))
            {
                SearchLinesByBarcode(selected, 2);
            }
            else
            {
                lsbItemsResult.Visible = false;
                tbCode.Text = "";
                tbCode.Focus();
            }
        }

        /// <summary>
        /// "0" or an empty box closes the line without booking.
        /// </summary>
        protected virtual void tbQuantyKeyDownEnter()
        {
            if (tbQuanty.Text != "0" && !string.IsNullOrEmpty(tbQuanty.Text))
                AddQuantyToUntrackableItem();
            else
            {
                tbCode.Text = "";
                tbCode.Focus();
                LinePanel.Visible = false;
                _item = null;
            }
        }

        protected virtual void btnAddQuantyClick()
        {
            tbQuantyKeyDownEnter();
        }

        /// <summary>
        /// Enter in tbHidden after a scan made in the quantity box: a '#' code chooses the shelf;
        /// an item code confirms the quantity shown when it is the same code (or ConfirmQtyScan is 1)
        /// and is then searched as the next item.
        /// </summary>
        protected virtual void tbHiddenKeyDownEnter()
        {
            try
            {
                string code = tbHidden.Text;
                tbHidden.Text = "";
                if (!string.IsNullOrEmpty(code) && code[0] == '#')
                {
                    LoadExistingLocation(code);
                    tbQuanty.Focus();
                    tbQuanty.SelectAll();
                }
                else
                {
                    _scannedOrTyped = 0;
                    if (LinePanel.Visible && (code == _scanedBarcode || LocalData.ConfirmQtyScan == 1))
                    {
                        if (tbQuanty.Text != "0" && !string.IsNullOrEmpty(tbQuanty.Text))
                            AddQuantyToUntrackableItem();
                    }
                    _scanedBarcode = code;
                    SearchLinesByBarcode(code, 0);
                }
                _foundTilda = false;
            }
            catch (Exception ex)
            {
                List<string> tbCodeInfo = new List<string>();
                tbCodeInfo.Add(tbQuanty.Text);
                LogManager.WriteLog(ex, "tbHidden/KeyDown/Revision", tbCodeInfo);

                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "RevisionForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        protected virtual void btnEndRevisionClick()
        {
            pnEndConfirm.Visible = true;
            pnEndConfirm.Focus();
            SystemSounds.Asterisk.Play();
            lblConfirmMessage.Text = ResourceManager.GetResource("lblConfirmMessage", "RevisionForm", "Сигурни ли сте, че искате да приключите тази ревизия!");
        }

        protected virtual void btnCancelEndClick()
        {
            pnEndConfirm.Visible = false;
            tbCode.Focus();
        }

        /// <summary>
        /// Asks the server to close the revision; the screen is left for the menu only on 0.
        /// </summary>
        protected virtual void btnConfirmClick()
        {
            string url = string.Format("{0}api/Revision/EndRevision?", WebAPI.UrlHost);
            ClosingInfo closingInfo = new ClosingInfo();
            closingInfo.BusinessgroupId = LocalData.BussinesGroup_Id;
            closingInfo.UserId = LocalData.User_Id;
            closingInfo.DocumentId = LoadedRevision.Revision.Id;
            Loading.Start();
            Application.DoEvents();
            int check = WebAPI.CloseDocument(url, closingInfo);
            Loading.Close();
            if (check == 0)
            {
                LoadedRevision.Revision = new RevisionHeader();
                RevisionShelf.CurrentShelf = null;
                Switcher.Switch(new fMenu(), this);
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgEndingError", "RevisionForm", "Грешка! Проверете връзката си с интернет!"));
            }
        }

        protected virtual void btnStatClick()
        {
            Switcher.Switch(new RevisionStastisticsForm(), this);
        }

        #region Events

        private void tbCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbCodeKeyDownEnter();
            }
        }

        /// <summary>
        /// '^' is the prefix that marks scanner input. It is kept out of the text and only recorded.
        /// </summary>
        private void tbCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                _foundTilda = true;
            }
        }

        private void tbQuanty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbQuantyKeyDownEnter();
            }
        }

        /// <summary>
        /// A scan arriving while the quantity box has focus is redirected into tbHidden, so the
        /// scanned code does not land in the quantity.
        /// </summary>
        private void tbQuanty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
                tbHidden.Text = "";
                tbHidden.Focus();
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

        private void lsbItemsResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                lsbItemsResultKeyDownEnter();
            }
        }

        private void btnAddQuanty_Click(object sender, EventArgs e)
        {
            btnAddQuantyClick();
        }

        private void btnEndRevision_Click(object sender, EventArgs e)
        {
            btnEndRevisionClick();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            btnConfirmClick();
        }

        private void btnCancelEnd_Click(object sender, EventArgs e)
        {
            btnCancelEndClick();
        }

        private void btnStat_Click(object sender, EventArgs e)
        {
            btnStatClick();
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            btnMenuclick();
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblRevNo = new System.Windows.Forms.Label();
            this.tbHidden = new System.Windows.Forms.TextBox();
            this.lblSearchDesciprion = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.lblCurrentShelf = new System.Windows.Forms.Label();
            this.lsbItemsResult = new System.Windows.Forms.ListBox();
            this.LinePanel = new System.Windows.Forms.Panel();
            this.lbItemId = new System.Windows.Forms.Label();
            this.lbItemDescription = new System.Windows.Forms.Label();
            this.lbCheckedQuanty = new System.Windows.Forms.Label();
            this.lbCheckedQuantyNum = new System.Windows.Forms.Label();
            this.lblQtyDescription = new System.Windows.Forms.Label();
            this.tbQuanty = new System.Windows.Forms.TextBox();
            this.btnAddQuanty = new System.Windows.Forms.Button();
            this.btnEndRevision = new System.Windows.Forms.Button();
            this.btnStat = new System.Windows.Forms.Button();
            this.btnMenu = new System.Windows.Forms.Button();
            this.pnEndConfirm = new System.Windows.Forms.Panel();
            this.lblConfirmMessage = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancelEnd = new System.Windows.Forms.Button();
            this.LinePanel.SuspendLayout();
            this.pnEndConfirm.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRevNo
            // 
            this.lblRevNo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblRevNo.Location = new System.Drawing.Point(4, 3);
            this.lblRevNo.Name = "lblRevNo";
            this.lblRevNo.Size = new System.Drawing.Size(308, 23);
            this.lblRevNo.Text = "RevNo";
            // 
            // tbHidden
            // 
            // It lies under lblRevNo: out of sight, but it can take the focus for a scan.
            this.tbHidden.Location = new System.Drawing.Point(240, 3);
            this.tbHidden.Name = "tbHidden";
            this.tbHidden.Size = new System.Drawing.Size(68, 23);
            this.tbHidden.TabIndex = 43;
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
            // tbCode
            // 
            this.tbCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbCode.Location = new System.Drawing.Point(49, 28);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(260, 24);
            this.tbCode.TabIndex = 0;
            this.tbCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCode_KeyDown);
            this.tbCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCode_KeyPress);
            // 
            // lblCurrentShelf
            // 
            this.lblCurrentShelf.BackColor = System.Drawing.Color.Lime;
            this.lblCurrentShelf.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentShelf.Location = new System.Drawing.Point(4, 56);
            this.lblCurrentShelf.Name = "lblCurrentShelf";
            this.lblCurrentShelf.Size = new System.Drawing.Size(305, 22);
            this.lblCurrentShelf.Text = "Текущ рафт:";
            this.lblCurrentShelf.Visible = false;
            // 
            // lsbItemsResult
            // 
            this.lsbItemsResult.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lsbItemsResult.Location = new System.Drawing.Point(49, 52);
            this.lsbItemsResult.Name = "lsbItemsResult";
            this.lsbItemsResult.Size = new System.Drawing.Size(260, 140);
            this.lsbItemsResult.TabIndex = 37;
            this.lsbItemsResult.Visible = false;
            this.lsbItemsResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbItemsResult_KeyDown);
            // 
            // LinePanel
            // 
            this.LinePanel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.LinePanel.Controls.Add(this.lbItemId);
            this.LinePanel.Controls.Add(this.lbItemDescription);
            this.LinePanel.Controls.Add(this.lbCheckedQuanty);
            this.LinePanel.Controls.Add(this.lbCheckedQuantyNum);
            this.LinePanel.Controls.Add(this.lblQtyDescription);
            this.LinePanel.Controls.Add(this.tbQuanty);
            this.LinePanel.Controls.Add(this.btnAddQuanty);
            this.LinePanel.Location = new System.Drawing.Point(1, 82);
            this.LinePanel.Name = "LinePanel";
            this.LinePanel.Size = new System.Drawing.Size(313, 115);
            this.LinePanel.Visible = false;
            // 
            // lbItemId
            // 
            this.lbItemId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbItemId.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItemId.Location = new System.Drawing.Point(4, 2);
            this.lbItemId.Name = "lbItemId";
            this.lbItemId.Size = new System.Drawing.Size(300, 22);
            this.lbItemId.Text = "ItemId";
            // 
            // lbItemDescription
            // 
            this.lbItemDescription.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbItemDescription.ForeColor = System.Drawing.Color.FromArgb(0, 64, 192);
            this.lbItemDescription.Location = new System.Drawing.Point(4, 26);
            this.lbItemDescription.Name = "lbItemDescription";
            this.lbItemDescription.Size = new System.Drawing.Size(300, 22);
            this.lbItemDescription.Text = "ItemDescription";
            // 
            // lbCheckedQuanty
            // 
            this.lbCheckedQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuanty.Location = new System.Drawing.Point(4, 54);
            this.lbCheckedQuanty.Name = "lbCheckedQuanty";
            this.lbCheckedQuanty.Size = new System.Drawing.Size(110, 23);
            this.lbCheckedQuanty.Text = "Преброени:";
            // 
            // lbCheckedQuantyNum
            // 
            this.lbCheckedQuantyNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbCheckedQuantyNum.Location = new System.Drawing.Point(116, 54);
            this.lbCheckedQuantyNum.Name = "lbCheckedQuantyNum";
            this.lbCheckedQuantyNum.Size = new System.Drawing.Size(80, 23);
            this.lbCheckedQuantyNum.Text = "0";
            // 
            // lblQtyDescription
            // 
            this.lblQtyDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lblQtyDescription.Location = new System.Drawing.Point(4, 85);
            this.lblQtyDescription.Name = "lblQtyDescription";
            this.lblQtyDescription.Size = new System.Drawing.Size(60, 22);
            this.lblQtyDescription.Text = "брой:";
            // 
            // tbQuanty
            // 
            this.tbQuanty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbQuanty.Location = new System.Drawing.Point(70, 82);
            this.tbQuanty.Name = "tbQuanty";
            this.tbQuanty.Size = new System.Drawing.Size(60, 24);
            this.tbQuanty.TabIndex = 5;
            this.tbQuanty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbQuanty_KeyDown);
            this.tbQuanty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbQuanty_KeyPress);
            // 
            // btnAddQuanty
            // 
            this.btnAddQuanty.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btnAddQuanty.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnAddQuanty.Location = new System.Drawing.Point(136, 81);
            this.btnAddQuanty.Name = "btnAddQuanty";
            this.btnAddQuanty.Size = new System.Drawing.Size(40, 27);
            this.btnAddQuanty.TabIndex = 6;
            this.btnAddQuanty.Text = "+";
            this.btnAddQuanty.Click += new System.EventHandler(this.btnAddQuanty_Click);
            // 
            // btnEndRevision
            // 
            this.btnEndRevision.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnEndRevision.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnEndRevision.Location = new System.Drawing.Point(3, 201);
            this.btnEndRevision.Name = "btnEndRevision";
            this.btnEndRevision.Size = new System.Drawing.Size(309, 30);
            this.btnEndRevision.TabIndex = 48;
            this.btnEndRevision.Text = "Край на ревизия";
            this.btnEndRevision.Click += new System.EventHandler(this.btnEndRevision_Click);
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
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnMenu.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnMenu.Location = new System.Drawing.Point(154, 236);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(158, 28);
            this.btnMenu.TabIndex = 35;
            this.btnMenu.Text = "Меню";
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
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
            // RevisionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnEndConfirm);
            this.Controls.Add(this.lsbItemsResult);
            this.Controls.Add(this.LinePanel);
            this.Controls.Add(this.lblRevNo);
            this.Controls.Add(this.tbHidden);
            this.Controls.Add(this.lblSearchDesciprion);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.lblCurrentShelf);
            this.Controls.Add(this.btnEndRevision);
            this.Controls.Add(this.btnStat);
            this.Controls.Add(this.btnMenu);
            this.Name = "RevisionForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.LinePanel.ResumeLayout(false);
            this.pnEndConfirm.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

}
