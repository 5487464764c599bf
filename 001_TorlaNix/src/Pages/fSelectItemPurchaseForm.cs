/*
 * Lets the user pick an item from the loaded purchase document by code, then opens the
 * serial-number page or the quantity page for it. Each Enter in OnKeyDown chooses a search mode: 0
 * after a "^" key (or when opened with a code), 1 for plain typed text, 2 for an entry picked from
 * lsbResults and 3 for the "more" entry. SearchLinesByBarcode sends the code and mode to the
 * server through uSearchLine. It then opens a page for a single line, lists several lines in
 * lsbResults, or reports no match. Ending the document goes through the confirmation panel and
 * EndDocument; on success the shared LoadedDocument.Document is replaced with an empty header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BasePackage.Models;
using TorlaNix.Controlls;
using TorlaNix.Models;
using Newtonsoft.Json;
using System.Media;

namespace TorlaNix.Pages
{
    public class fSelectItemPurchaseForm : fBase
    {
        #region Data

        /// <summary>
        /// The last code searched in "^" mode. It is compared on Enter so the same code is not
        /// searched twice while the list is open, and it is passed to fAddQtyForm. A typed search
        /// sets it to empty, ResetData sets it to null, and DoShowForm searches only when it is not
        /// null.
        /// </summary>
        protected string _currentScannedBarcode;
        /// <summary>
        /// Set by a "^" key press or by the barcode constructor, so the next Enter searches in mode
        /// 0. OnKeyDown clears it only after a branch finishes without throwing.
        /// </summary>
        protected bool _foundTilda = false;
        /// <summary>
        /// Set to 0 on the "^" path and 1 on the typed path.
        /// </summary>
        protected int _scannedOrTyped = 0;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Controls

        public Label lblDocumentNumber;

        /// <summary>
        /// Invisible box that receives the text of the list entry chosen in OnKeyDown; ResetData
        /// empties it.
        /// </summary>
        public TextBox tbHidden;

        public Label lblCodeText;
        public TextBox tbBCodeBar;
        public ListBox lsbResults;
        public Button btnEndDocument;
        public Button btnShowStatistic;
        public Button btnCloseDocument;
        public Panel panelConfirmEndDocument;
        public Label lblConfirmMessage;
        public Button btnConfirm;
        public Button btnCancelEnd;
        #endregion

        #region Constructor

        /// <summary>
        /// When LocalData.IsApplicationRunning is false, only the controls are built: no shared
        /// form setup, document header or focus.
        /// </summary>
        public fSelectItemPurchaseForm()
        {
            this.InitializeComponent();
            if (!LocalData.IsApplicationRunning)
                return;
            WMSUtils.DoInitializeForm(this);
            this.ControlLoad();
            this.tbBCodeBar.Focus();
        }

        /// <summary>
        /// Builds the page as the parameterless constructor does, then primes the state so that
        /// DoShowForm searches this code in mode 0 at once.
        /// </summary>
        public fSelectItemPurchaseForm(string barcode)
        {
            this.InitializeComponent();
            WMSUtils.DoInitializeForm(this);
            this.ControlLoad();
            this.tbBCodeBar.Focus();
            _currentScannedBarcode = barcode;
            _foundTilda = true;
            _scannedOrTyped = 0;
            this.tbBCodeBar.Text = barcode;
        }

        #endregion

        #region Methods

        public override void DoShowForm()
        {
            base.DoShowForm();
            // Only a page opened with a scanned code searches at once; opened empty (after a
            // booking) it waits for the next code.
            if (_currentScannedBarcode != null)
                SearchLinesByBarcode(_currentScannedBarcode, 0);
        }

        /// <summary>
        /// Fills the header label with the document number and its date as two-digit day, month and
        /// year. Nothing is shown while LoadedDocument.Document is null.
        /// </summary>
        protected virtual void ControlLoad()
        {
            if (LoadedDocument.Document != null)
            {
                string documentText = string.Format("{0} / {1:dd.MM.yy}г.", LoadedDocument.Document.DocumentNo, LoadedDocument.Document.DocumentDate);
                string contragentText = string.Format("{0}:{1}", ResourceManager.GetResource("lblContragentName", "PurchaseDocumentForm", "Контрагент"), LoadedDocument.Document.ContragentName);
                this.lblDocumentNumber.Text = documentText;
                this.tbBCodeBar.Focus();
            }
        }

        private void lsbResults_LostFocus(object sender, EventArgs e)
        {
        }

        private void btnShowStatistic_Click(object sender, EventArgs e)
        {
            Switcher.Switch(new StastisticsForm((int)Enumerators.StatisticType.CurrentDocument), this);
        }

        /// <summary>
        /// Leaves without ending the document on the server: the loaded header is just replaced
        /// with an empty one before switching to the same page as a confirmed end.
        /// </summary>
        private void btnCloseDocument_Click(object sender, EventArgs e)
        {
            LoadedDocument.Document = new DocumentHeader();
            Switcher.Switch(4, this);
        }

        /// <summary>
        /// isSelected is passed to the server as the request Type and also picks the branch below.
        /// With an empty code, no request is made; a message is shown and focus returns to the code
        /// box.
        /// </summary>
        protected virtual void SearchLinesByBarcode(string barcode, int isSelected)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                uDocumentLinesResult documentLinesResult = this.uSearchLine(barcode, isSelected);
                DocumentLineItem matchingLine = null;
                if (documentLinesResult != null && documentLinesResult.DocLines != null)
                    matchingLine = documentLinesResult.DocLines.FirstOrDefault(dl => dl.ItemId == barcode);
                if (documentLinesResult != null)
                {
                    if (documentLinesResult.DocLines != null)
                    {
                        List<string> stringList = new List<string>();
                        stringList.Add(ResourceManager.GetResource("resultListChoose", "PurchaseDocumentForm", "Избери артикул"));
                        foreach (DocumentLineItem docLine in documentLinesResult.DocLines)
                            stringList.Add(docLine.ItemId);
                        // The list holds a header entry plus one entry per line, so 2 means
                        // exactly one line. For example, lines ["A1"] give ["choose", "A1"], and
                        // A1 opens at once in any mode.
                        if (stringList.Count == 2)
                        {
                            DocumentLineItem line = documentLinesResult.DocLines.FirstOrDefault();
                            if (line.ItemTracking)
                            {
                                this.ShowDialogForItemSerioalNo(line);
                            }
                            else
                            {
                                this.LoadItem(line);
                            }
                        }
                        else if (stringList.Count > 1 && (isSelected == 0 || isSelected == 3))
                        {
                            // Two or more lines are listed only in modes 0 and 3. In mode 1
                            // several lines end in NoArticleFound, and in mode 2 they fall to the
                            // exact match.
                            SystemSounds.Asterisk.Play();
                            this.lsbResults.DataSource = stringList;
                            this.lsbResults.Visible = true;
                            this.lsbResults.Focus();
                        }
                        else if (isSelected == 2)
                        {
                            if (matchingLine.ItemTracking)
                            {
                                this.ShowDialogForItemSerioalNo(matchingLine);
                            }
                            else
                            {
                                this.LoadItem(matchingLine);
                            }
                        }
                        else
                            this.NoArticleFound();
                    }
                    else if (documentLinesResult.DocLinesId != null && documentLinesResult.DocLinesId.Count > 0)
                    {
                        // With no lines but a non-empty id list, the ids are offered for choice
                        // only in modes 1 and 3; mode 0 or 2 reports no match.
                        List<string> stringList = new List<string>();
                        stringList.Add(ResourceManager.GetResource("resultListChoose", "PurchaseDocumentForm", "Избери артикул"));
                        foreach (string str in documentLinesResult.DocLinesId)
                            stringList.Add(str);
                        if (stringList.Count > 1 && (isSelected == 1 || isSelected == 3))
                        {
                            SystemSounds.Asterisk.Play();
                            this.lsbResults.DataSource = stringList;
                            this.lsbResults.Visible = true;
                            this.lsbResults.Focus();
                        }
                        else
                            this.NoArticleFound();
                    }
                    else
                        this.NoArticleFound();
                }
                else
                    this.NoArticleFound();
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgEmptyCodeField", "PurchaseDocumentForm", "Не сте въвели код на артикул!"));
                this.tbBCodeBar.Focus();
            }
        }

        protected virtual void ShowDialogForItemSerioalNo(DocumentLineItem line)
        {
            Switcher.Switch(new SerialNumsForm(line), this);
        }

        protected virtual void LoadItem(DocumentLineItem line)
        {
            // The scanned code travels with the line; on the typed path it is an empty string.
            Switcher.Switch(new fAddQtyForm(line, this._currentScannedBarcode), this);
        }

        protected virtual uDocumentLinesResult uSearchLine(string barcode, int isSelected)
        {
            if (string.IsNullOrEmpty(barcode))
                return null;
            // Loading is closed in finally, so an exception from the call still hides it before
            // reaching OnKeyDown's catch.
            Loading.Start();
            try
            {
                // Processes pending window messages before the blocking web call.
                Application.DoEvents();
                string url = WebAPI.UrlHost + "api/Master/GetDocumentLines_New?";
                DocumentLineRequest documentLineRequest = new DocumentLineRequest();
                // The document is identified here by HeaderId, while EndDocument uses DocumentID.
                documentLineRequest.documentId = LoadedDocument.Document.HeaderId;
                documentLineRequest.bgId = LocalData.BussinesGroup_Id;
                documentLineRequest.itemId = barcode;
                documentLineRequest.isSale = 0;
                documentLineRequest.Type = isSelected;
                documentLineRequest.IsCombined = LoadedDocument.Document.IsCombined;
                documentLineRequest.ActionType = LoadedDocument.Document.ActionType;
                return WebAPI.uSearchDocument(url, documentLineRequest);
            }
            finally
            {
                Loading.Close();
            }
        }

        public override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // A "^" moves focus to the code box and selects its text, so the characters that
            // follow replace the old code. Marking it handled keeps the "^" itself out of the box.
            if (e.KeyChar.ToString() != "^")
                return;
            this.tbBCodeBar.Focus();
            this.tbBCodeBar.SelectAll();
            e.Handled = true;
            this._foundTilda = true;
        }

        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Only Return starts a search; other keys fall through after the base handling.
            if (e.KeyCode != Keys.Return)
                return;
            try
            {
                if (this._foundTilda)
                {
                    if (this.lsbResults.Visible)
                    {
                        // While the list is open, Enter on the same scanned code does nothing.
                        // This early return also skips the reset below, so _foundTilda stays set.
                        if (this.tbBCodeBar.Text == this._currentScannedBarcode)
                            return;
                        this._currentScannedBarcode = this.tbBCodeBar.Text;
                        SearchLinesByBarcode(this._currentScannedBarcode, 0);
                    }
                    else
                    {
                        this._scannedOrTyped = 0;
                        this._currentScannedBarcode = this.tbBCodeBar.Text;
                        SearchLinesByBarcode(this.tbBCodeBar.Text, 0);
                    }
                }
                else if (this.lsbResults.Focused)
                {
                    // A real item entry is searched again in mode 2 with its own text. The "more"
                    // entry repeats the box text in mode 3. The header entry hides the list and
                    // clears the box.
                    if ((string)this.lsbResults.SelectedItem != ResourceManager.GetResource("resultListChoose", "PurchaseDocumentForm", "Избери артикул") && (string)this.lsbResults.SelectedItem != ResourceManager.GetResource("resultListMore", "PurchaseDocumentForm", "Още артикули"))
                    {
                        this.tbHidden.Text = (string)this.lsbResults.SelectedItem;
                        SearchLinesByBarcode((string)this.lsbResults.SelectedItem, 2);
                    }
                    else if ((string)this.lsbResults.SelectedItem == ResourceManager.GetResource("resultListMore", "PurchaseDocumentForm", "Още артикули"))
                        this.SearchLinesByBarcode(this.tbBCodeBar.Text, 3);
                    else
                    {
                        this.lsbResults.Visible = false;
                        this.tbBCodeBar.Text = "";
                        this.tbBCodeBar.Focus();
                    }
                }
                else
                {
                    // Plain typed text searches in mode 1, and the scanned code is emptied so
                    // fAddQtyForm receives no scan.
                    this._scannedOrTyped = 1;
                    this._currentScannedBarcode = string.Empty;
                    this.SearchLinesByBarcode(this.tbBCodeBar.Text, 1);
                }
                // Reached only after a branch completes; an exception leaves the flag set for the
                // next Enter.
                this._foundTilda = false;
            }
            catch (Exception ex)
            {
                List<string> parameters = new List<string>();
                parameters.Add(this.tbBCodeBar.Text);
                // The box text is logged with the exception, and a generic error message is shown.
                LogManager.WriteLog(ex, "tbCode/KeyDown/Purchase", parameters, null);
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgInvalidParams", "PurchaseDocumentForm", "Възникна грешка с базата или връзката бе изгубена!"));
            }
        }

        private void btnEndDocument_Click(object sender, EventArgs e)
        {
            // Only opens the confirmation panel; nothing is sent until btnConfirm is pressed.
            this.panelConfirmEndDocument.Visible = true;
            this.panelConfirmEndDocument.Focus();
            SystemSounds.Asterisk.Play();
            this.lblConfirmMessage.Text = ResourceManager.GetResource("lblConfirmMessage", "PurchaseDocumentForm", "Сигурни ли сте, че искате да приключите проверката на този документ!");
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // A result of 0 counts as success: the loaded header is replaced and the page switches
            // away. Any other value keeps the document and shows an error.
            if (this.EndDocument() == 0)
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

        private void btnCancelEnd_Click(object sender, EventArgs e)
        {
            this.panelConfirmEndDocument.Visible = false;
            this.tbBCodeBar.Focus();
        }

        private void tbBCodeBar_GotFocus(object sender, EventArgs e)
        {
            // Selecting all on focus lets the next scan overwrite the previous code.
            this.tbBCodeBar.SelectAll();
        }

        protected virtual int EndDocument()
        {
            // Sends business group, user and DocumentID; the server's int result is returned as is
            // to btnConfirm_Click.
            string url = WebAPI.UrlHost + "api/Document/EndDocument?";
            ClosingInfo closingInfo = new ClosingInfo();
            closingInfo.BusinessgroupId = LocalData.BussinesGroup_Id;
            closingInfo.UserId = LocalData.User_Id;
            closingInfo.DocumentId = LoadedDocument.Document.DocumentID;
            return WebAPI.CloseDocument(url, closingInfo);
        }

        public void ResetData()
        {
            this.tbBCodeBar.Text = null;
            this.tbHidden.Text = null;
            this._currentScannedBarcode = null;
        }

        public void NoArticleFound()
        {
            // Clears both boxes and the scanned code, so DoShowForm will not search it again.
            this.ResetData();
            SystemSounds.Asterisk.Play();
            MessageBox.Show(ResourceManager.GetResource("msgNoSuchItem", "PurchaseDocumentForm", "Не е намерен артикул с такъв баркод!"));
            this.tbBCodeBar.SelectAll();
            this.tbBCodeBar.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // components is only released when it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// lsbResults, tbHidden and the confirmation panel all start hidden and are shown only by
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDocumentNumber = new System.Windows.Forms.Label();
            this.tbHidden = new System.Windows.Forms.TextBox();
            this.lblCodeText = new System.Windows.Forms.Label();
            this.tbBCodeBar = new System.Windows.Forms.TextBox();
            this.lsbResults = new System.Windows.Forms.ListBox();
            this.btnEndDocument = new System.Windows.Forms.Button();
            this.btnShowStatistic = new System.Windows.Forms.Button();
            this.btnCloseDocument = new System.Windows.Forms.Button();
            this.panelConfirmEndDocument = new System.Windows.Forms.Panel();
            this.btnCancelEnd = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.lblConfirmMessage = new System.Windows.Forms.Label();
            this.panelConfirmEndDocument.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDocumentNumber
            // 
            this.lblDocumentNumber.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDocumentNumber.Location = new System.Drawing.Point(0, 0);
            this.lblDocumentNumber.Name = "lblDocumentNumber";
            this.lblDocumentNumber.Size = new System.Drawing.Size(258, 23);
            this.lblDocumentNumber.Text = "DocNo";
            // 
            // tbHidden
            // 
            this.tbHidden.Location = new System.Drawing.Point(172, 0);
            this.tbHidden.Name = "tbHidden";
            this.tbHidden.Size = new System.Drawing.Size(68, 23);
            this.tbHidden.TabIndex = 44;
            this.tbHidden.Visible = false;
            // 
            // lblCodeText
            // 
            this.lblCodeText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblCodeText.Location = new System.Drawing.Point(0, 23);
            this.lblCodeText.Name = "lblCodeText";
            this.lblCodeText.Size = new System.Drawing.Size(51, 23);
            this.lblCodeText.Text = "Код:";
            // 
            // tbBCodeBar
            // 
            this.tbBCodeBar.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbBCodeBar.Location = new System.Drawing.Point(46, 25);
            this.tbBCodeBar.Name = "tbBCodeBar";
            this.tbBCodeBar.Size = new System.Drawing.Size(245, 24);
            this.tbBCodeBar.TabIndex = 48;
            this.tbBCodeBar.GotFocus += new System.EventHandler(this.tbBCodeBar_GotFocus);
            // 
            // lsbResults
            // 
            this.lsbResults.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lsbResults.Location = new System.Drawing.Point(46, 49);
            this.lsbResults.Name = "lsbResults";
            this.lsbResults.Size = new System.Drawing.Size(245, 135);
            this.lsbResults.TabIndex = 49;
            this.lsbResults.Visible = false;
            // 
            // btnEndDocument
            // 
            this.btnEndDocument.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnEndDocument.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnEndDocument.Location = new System.Drawing.Point(3, 190);
            this.btnEndDocument.Name = "btnEndDocument";
            this.btnEndDocument.Size = new System.Drawing.Size(309, 30);
            this.btnEndDocument.TabIndex = 50;
            this.btnEndDocument.Text = "Край на документ";
            this.btnEndDocument.Click += new System.EventHandler(this.btnEndDocument_Click);
            // 
            // btnShowStatistic
            // 
            this.btnShowStatistic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnShowStatistic.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnShowStatistic.Location = new System.Drawing.Point(3, 226);
            this.btnShowStatistic.Name = "btnShowStatistic";
            this.btnShowStatistic.Size = new System.Drawing.Size(148, 28);
            this.btnShowStatistic.TabIndex = 51;
            this.btnShowStatistic.Text = "Справка";
            this.btnShowStatistic.Click += new System.EventHandler(this.btnShowStatistic_Click);
            // 
            // btnCloseDocument
            // 
            this.btnCloseDocument.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnCloseDocument.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCloseDocument.Location = new System.Drawing.Point(154, 226);
            this.btnCloseDocument.Name = "btnCloseDocument";
            this.btnCloseDocument.Size = new System.Drawing.Size(158, 28);
            this.btnCloseDocument.TabIndex = 52;
            this.btnCloseDocument.Text = "Меню";
            this.btnCloseDocument.Click += new System.EventHandler(this.btnCloseDocument_Click);
            // 
            // panelConfirmEndDocument
            // 
            this.panelConfirmEndDocument.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelConfirmEndDocument.Controls.Add(this.btnCancelEnd);
            this.panelConfirmEndDocument.Controls.Add(this.btnConfirm);
            this.panelConfirmEndDocument.Controls.Add(this.lblConfirmMessage);
            this.panelConfirmEndDocument.Location = new System.Drawing.Point(0, 55);
            this.panelConfirmEndDocument.Name = "panelConfirmEndDocument";
            this.panelConfirmEndDocument.Size = new System.Drawing.Size(315, 191);
            this.panelConfirmEndDocument.Visible = false;
            // 
            // btnCancelEnd
            // 
            this.btnCancelEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnCancelEnd.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnCancelEnd.Location = new System.Drawing.Point(188, 129);
            this.btnCancelEnd.Name = "btnCancelEnd";
            this.btnCancelEnd.Size = new System.Drawing.Size(124, 48);
            this.btnCancelEnd.TabIndex = 3;
            this.btnCancelEnd.Text = "НЕ";
            this.btnCancelEnd.Click += new System.EventHandler(this.btnCancelEnd_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnConfirm.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.Location = new System.Drawing.Point(3, 129);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(124, 48);
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.Text = "ДА";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lblConfirmMessage
            // 
            this.lblConfirmMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblConfirmMessage.Location = new System.Drawing.Point(6, 17);
            this.lblConfirmMessage.Name = "lblConfirmMessage";
            this.lblConfirmMessage.Size = new System.Drawing.Size(285, 93);
            this.lblConfirmMessage.Text = "Confirm";
            // 
            // fSelectItemPurchaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            // The confirmation panel first, so that it lies over the buttons it covers.
            this.Controls.Add(this.panelConfirmEndDocument);
            this.Controls.Add(this.btnCloseDocument);
            this.Controls.Add(this.btnShowStatistic);
            this.Controls.Add(this.btnEndDocument);
            this.Controls.Add(this.lsbResults);
            this.Controls.Add(this.tbBCodeBar);
            this.Controls.Add(this.lblCodeText);
            this.Controls.Add(this.tbHidden);
            this.Controls.Add(this.lblDocumentNumber);
            this.Name = "fSelectItemPurchaseForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.panelConfirmEndDocument.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
