/*
 * Lets a user find a purchase document on the server, either by typing its number or by tapping a
 * quick-load button for a document type, then page through the matches and open one. On
 * construction, LoadDocumentsInfo calls GetDocumentsCount to fill countList and label up to three
 * type buttons. Search calls CheckForSimilarDocNo and FastLoadDocuments calls
 * CheckForDocumentByType; each clears documentList and refills it from XML returned by
 * WebAPI.Call. documentList and DocIndex are the shared state: ShowDocumentInCatalog displays
 * documentList[DocIndex], Next and Previous move DocIndex, and Search opens the shown document
 * when the text box still holds its number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorlaNix.Models;
using TorlaNix.Controlls;
using System.Xml;
using System.Linq;

namespace TorlaNix.Pages
{
    public class fGetPurchaseForm : TorlaNix.Pages.fBase
    {
        public Panel documentPanel;
        public Button btnBack;
        public TextBox tbDocumentNo;
        public Label lblSearchDescription;
        public Button btnDocType3;
        public Button btnDocType4;
        public Button btnDocType5;
        public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        public Button btnCloseList;
        public Label lbDocNo;
        public Label lbContragent;
        public Button btnNext;
        public Button btnPrevious;
        public Label lbDate;
        /// <summary>
        /// Results of the last number or type search, in server order. Both search methods clear it
        /// and reset DocIndex before calling the server, so after a failed search it is empty.
        /// </summary>
        protected List<DocumentHeader> documentList = new List<DocumentHeader>();
        /// <summary>
        /// Per-type document counts from the last LoadDocumentsInfo. FastLoadDocuments also reads
        /// it to name a type in its failure message.
        /// </summary>
        protected List<DocumentPerTypeInfo> countList = new List<DocumentPerTypeInfo>();
        /// <summary>
        /// Position of the displayed entry in documentList. It is reset to 0 whenever the list is
        /// cleared, and Next and Previous keep it within 0 to Count-1.
        /// </summary>
        protected int DocIndex = 0;
        private System.ComponentModel.IContainer components = null;

        public fGetPurchaseForm()
        {
            InitializeComponent();

            // When this flag is false the form keeps its controls but skips initialization, the
            // count request and focusing.
            if (!LocalData.IsApplicationRunning) return;

            WMSUtils.DoInitializeForm(this);
            LoadDocumentsInfo();

            this.tbDocumentNo.Focus();
           
        }

        #region Interface and usability

        public virtual void Search()
        {
            if (WebAPI.IsWebAccessible())
            {
                var documentNo = tbDocumentNo.Text;

                if (!string.IsNullOrEmpty(documentNo))
                {
                    // The assignment sets the panel's visibility to whether a previous search left
                    // any results, and the branch is taken on that same value. With an empty list,
                    // the panel is hidden and the else branch below runs a fresh search.
                    if (this.documentPanel.Visible = documentList.Count > 0)
                    {
                        // The comparison ignores case. ShowDocumentInCatalog copies the shown
                        // document's number into the text box, so a second Enter on an unchanged
                        // box opens it. For example, if a search for "ab1" shows AB12 and the user
                        // presses Enter again, "AB12" matches "AB12" and that header is loaded.
                        if (documentNo.ToUpper().Equals(documentList[DocIndex].DocumentNo.ToUpper()))
                        {
                            LoadedDocument.Document = documentList[DocIndex];
                            LocationManager.LocationType = TargetLocation.Storehouse;
                            Switcher.Switch(ScreenType.fMain, this);
                        }
                        else
                        {
                            // The typed text differs from the shown entry, so this runs a new
                            // search. That search discards the current list and restarts at index
                            // 0. documentList[DocIndex] is read only on sdSuccess, which the
                            // search returns only when it found at least one document.
                            if (CheckForSimilarDocNo(documentNo.ToUpper(), LocalData.BussinesGroup_Id) == Response.sdSuccess)
                            {
                                this.documentPanel.Visible = true;
                                ShowDocumentInCatalog(documentList[DocIndex]);
                            }
                            else
                            {
                                System.Media.SystemSounds.Asterisk.Play();

                                string msg = ResourceManager.GetResource("msgNoSuchDocument", "fGetPurchaseForm", "Няма документ с номер");
                                string finalMessage = string.Format("{0}:{1}", msg, documentNo);
                                this.documentPanel.Visible = false;
                                MessageBox.Show(finalMessage);
                                // Clearing the box means the next Enter reports an empty number
                                // instead of repeating the failed search.
                                this.tbDocumentNo.Text = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        var result = CheckForSimilarDocNo(documentNo.ToUpper(), LocalData.BussinesGroup_Id);

                        if (result == Response.sdSuccess)
                        {
                            this.documentPanel.Visible = true;
                            ShowDocumentInCatalog(documentList[DocIndex]);
                        }
                        else if (result == 2)
                        {
                            LoadedDocument.Document = documentList[DocIndex];
                            Switcher.Switch(ScreenType.fMain, this);
                        }
                        else
                        {
                            System.Media.SystemSounds.Asterisk.Play();

                            string msg = ResourceManager.GetResource("msgNoSuchDocument", "fGetPurchaseForm", "Няма документ с номер");
                            string finalMessage = string.Format("{0}:{1}", msg, documentNo);
                            this.documentPanel.Visible = false;
                            MessageBox.Show(finalMessage);
                            this.tbDocumentNo.Text = string.Empty;
                        }


                    }


                }
                else
                {
                    System.Media.SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgEmptyDocumentNoField", "fGetPurchaseForm", "Не сте въвели номер на документ!"));
                }
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNoConection", "fGetPurchaseForm", "Нямате интернет връзка!"));
            }
        }

        #endregion

        #region Common methods

        /// <summary>
        /// Fills the three panel labels and the search box from one header. The date is written as
        /// day.month.two-digit-year, and a null DocumentDate formats as empty text. The comment
        /// text goes into lbDate.
        /// </summary>
        protected virtual void ShowDocumentInCatalog(DocumentHeader header)
        {
            var contragentText = string.Format("{0}:{1}", ResourceManager.GetResource("lbContragent", "fGetPurchaseForm", "Контрагент"), header.ContragentName);
            var documentText = string.Format("{0}:{1} / {2:dd.MM.yy}", ResourceManager.GetResource("lbDocNo", "fGetPurchaseForm", "Документ"), header.DocumentNo, header.DocumentDate);
            var commentText = string.Format("{0}:{1}", ResourceManager.GetResource("lbDate", "fGetPurchaseForm", "Коментар"), header.DocumentComent);
            this.lbContragent.Text = contragentText;
            this.lbDate.Text = commentText;
            this.lbDocNo.Text = documentText;
            // Copying the number into the box is what lets Search recognise the shown document on
            // the next Enter.
            this.tbDocumentNo.Text = header.DocumentNo;
            this.tbDocumentNo.Focus();
            // Selecting the whole text means a newly typed number replaces the shown one instead
            // of being appended to it.
            this.tbDocumentNo.SelectAll();
        }

        /// <summary>
        /// Searches by number with a fixed documentType of 1 and searchType of 0. It returns
        /// sdSuccess only if the server's XML yields at least one document. An empty reply, an
        /// empty list or any exception while calling or parsing returns sdUnsuccess. Loading is
        /// closed on each of these paths.
        /// </summary>
        public virtual int CheckForSimilarDocNo(string docNO, string bgroup)
        {
            documentList.Clear();
            DocIndex = 0;

            try
            {
                Loading.Start();
                // DoEvents processes pending window messages before the blocking web call, so the
                // loading display started above can appear.
                Application.DoEvents();

                // Only the document number is escaped with Uri.EscapeDataString; the group and
                // user ids are inserted as they are.
                var urlCallString = string.Format("{0}api/Document/GetDocuments_New?documentNo={1}&bgId={2}&documentType=1&searchType=0&userId={3}", WebAPI.UrlHost, Uri.EscapeDataString(docNO), bgroup, LocalData.User_Id);

                var result = WebAPI.Call(urlCallString);

                if (!string.IsNullOrEmpty(result))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, the parser does not fetch external DTDs or entities
                    // referenced by the reply.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(result);
                    var childNodeList = xmlDoc.DocumentElement.ChildNodes;

                    // Each child of the root is one document. Its child elements are matched by
                    // name, and unknown names are ignored. A field whose element is absent keeps
                    // the DocumentHeader default.
                    foreach (XmlNode node in childNodeList)
                    {
                        XmlNodeList childList = node.ChildNodes;

                        var header = new DocumentHeader();

                        foreach (XmlNode headerProp in childList)
                        {
                            switch (headerProp.Name)
                            {
                                case "HeaderId":
                                    header.HeaderId = headerProp.InnerText;
                                    break;
                                case "DocumentId":
                                    header.DocumentID = headerProp.InnerText;
                                    break;
                                case "DocumentNo":
                                    header.DocumentNo = headerProp.InnerText;
                                    break;
                                case "DocumentType":
                                    // int.Parse throws on empty or non-numeric text. The catch
                                    // below closes the loading indicator and returns 1, the same
                                    // as no documents.
                                    header.DocumentType = int.Parse(headerProp.InnerText);
                                    break;
                                case "DocumentDate":
                                    // Empty text stores null. Text that does not parse as a date
                                    // throws, which lands in the catch below.
                                    header.DocumentDate = string.IsNullOrEmpty(headerProp.InnerText) ? (DateTime?)null : DateTime.Parse(headerProp.InnerText);
                                    break;
                                case "ContragentName":
                                    header.ContragentName = headerProp.InnerText;
                                    break;
                                case "Lines":
                                    // Any Lines element sets Lines to null, whatever it contains.
                                    header.Lines = null;
                                    break;
                                case "DocumentComent":
                                    header.DocumentComent = headerProp.InnerText;
                                    break;
                                case "IsCombined":
                                    header.IsCombined = int.Parse(headerProp.InnerText);
                                    break;
                            }
                        }

                        // A node is added even if none of its children matched a known name.
                        documentList.Add(header);
                    }
                    Loading.Close();
                    if (documentList.Count() == 0)
                        return Response.sdUnsuccess;
                    else
                        return Response.sdSuccess;
                }
                else
                {
                    Loading.Close();
                    return Response.sdUnsuccess;
                }
            }
            catch (Exception)
            {
                Loading.Close();

                return Response.sdUnsuccess;
            }
            

        }

        /// <summary>
        /// Same request and parsing as CheckForSimilarDocNo, but it selects by type. It sends
        /// documentNo=0 with searchType=1 and the given docType, and it also reads ActionType. The
        /// return codes, the clearing of documentList and DocIndex, and the Loading handling match
        /// the number search.
        /// </summary>
        public virtual int CheckForDocumentByType(int docType, string bgroup)
        {
            try
            {
                    documentList.Clear();
                    DocIndex = 0;

                    Loading.Start();
                    Application.DoEvents();

                    var urlCallString = string.Format("{0}api/Document/GetDocuments_New?documentNo=0&bgId={1}&documentType={2}&searchType=1&userId={3}", WebAPI.UrlHost, bgroup, docType, LocalData.User_Id);

                    var result = WebAPI.Call(urlCallString);

                    if (!string.IsNullOrEmpty(result))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        xmlDoc.LoadXml(result);
                        var childNodeList = xmlDoc.DocumentElement.ChildNodes;

                        foreach (XmlNode node in childNodeList)
                        {
                            XmlNodeList childList = node.ChildNodes;

                            var header = new DocumentHeader();

                            foreach (XmlNode headerProp in childList)
                            {
                                switch (headerProp.Name)
                                {
                                    case "HeaderId":
                                        header.HeaderId = headerProp.InnerText;
                                        break;
                                    case "DocumentId":
                                        header.DocumentID = headerProp.InnerText;
                                        break;
                                    case "DocumentNo":
                                        header.DocumentNo = headerProp.InnerText;
                                        break;
                                    case "DocumentType":
                                        header.DocumentType = int.Parse(headerProp.InnerText);
                                        break;
                                    case "DocumentDate":
                                        // An empty date leaves DocumentDate at its default instead
                                        // of setting it to null explicitly.
                                        if (!string.IsNullOrEmpty(headerProp.InnerText))
                                        {
                                            header.DocumentDate = DateTime.Parse(headerProp.InnerText);
                                        }
                                        break;
                                    case "ContragentName":
                                        header.ContragentName = headerProp.InnerText;
                                        break;
                                    case "Lines":
                                        header.Lines = null;
                                        break;
                                    case "DocumentComent":
                                        header.DocumentComent = headerProp.InnerText;
                                        break;
                                    case "IsCombined":
                                        header.IsCombined = int.Parse(headerProp.InnerText);
                                        break;
                                    case "ActionType":
                                        header.ActionType = int.Parse(headerProp.InnerText);
                                        break;
                                }
                            }

                            documentList.Add(header);
                        }
                        Loading.Close();
                        if (documentList.Count() == 0)
                            return Response.sdUnsuccess;
                        else
                            return Response.sdSuccess;
                    }
                    else
                    {
                        Loading.Close();
                        return Response.sdUnsuccess;
                    }
            }
            catch (Exception)
            {
                Loading.Close();

                return Response.sdUnsuccess;
            }
        }

        /// <summary>
        /// Appends one DocumentPerTypeInfo per root child to countList without clearing it first,
        /// so the caller must clear it to avoid duplicates. It returns sdSuccess when at least one
        /// entry was parsed, sdUnsuccess for an empty reply or no entries, and -1 on any exception.
        /// It does not touch Loading, because LoadDocumentsInfo wraps it.
        /// </summary>
        protected virtual int GetDocumentsCount()
        {
            try
            {
                var urlCallString = string.Format("{0}api/Document/GetDocumentsByTypes?bgId={1}&isSale=0&userId={2}", WebAPI.UrlHost, LocalData.BussinesGroup_Id, LocalData.User_Id);

                var result = WebAPI.Call(urlCallString);

                if (!string.IsNullOrEmpty(result))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(result);
                    var childNodeList = xmlDoc.DocumentElement.ChildNodes;

                    foreach (XmlNode node in childNodeList)
                    {
                        XmlNodeList childList = node.ChildNodes;

                        var header = new DocumentPerTypeInfo();

                        foreach (XmlNode headerProp in childList)
                        {
                            switch (headerProp.Name)
                            {
                                case "DocumentsCount":
                                    header.DocumentsCount = int.Parse(headerProp.InnerText);
                                    break;
                                case "DocumentType":
                                    header.DocumentType = int.Parse(headerProp.InnerText);
                                    break;
                                case "TypeDescription":
                                    header.TypeDescription = headerProp.InnerText;
                                    break;
                            }
                        }

                        countList.Add(header);
                    }

                    if (countList.Count() == 0)
                        return Response.sdUnsuccess;
                    else
                        return Response.sdSuccess;
                }

                return Response.sdUnsuccess;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        protected virtual void LoadDocumentsInfo()
        {
            Loading.Start();
            Application.DoEvents();

            // Clearing here is what stops repeated calls, such as from btnCloseListClick, from
            // stacking duplicate entries in countList.
            countList.Clear();

            // Скриване графиките за бързо зареждане
            this.btnDocType3.Visible = false;
            // All three buttons start hidden, so a type missing from the reply, or a failed
            // request, leaves its button hidden.
            this.btnDocType4.Visible = false;
            this.btnDocType5.Visible = false;

            var checkResult = GetDocumentsCount();

            // Показване на графиките за бързо зареждане
            if (checkResult != Response.sdUnsuccess && checkResult != -1)
            {
                foreach (var item in countList)
                {
                    // Only types 3, 4 and 5 have buttons, and other types are skipped. If a type
                    // appears twice, the later entry's text and visibility win.
                    switch (item.DocumentType)
                    {
                        case 3:
                            // The format string comes from the resource. In the default text only
                            // {1} is used, so a count of 7 yields the default label followed by
                            // "7", and TypeDescription is ignored unless the resource uses {0}.
                            this.btnDocType3.Text = string.Format(ResourceManager.GetResource("btnDocType3", "fGetPurchaseForm", "Доставки: {1}"), item.TypeDescription, item.DocumentsCount);
                            this.btnDocType3.Visible = true;
                            break;
                        case 4:
                            // For example, a description "X" with 4 documents gives "X:(4)".
                            this.btnDocType4.Text = string.Format("{0}:({1})", item.TypeDescription, item.DocumentsCount);
                            this.btnDocType4.Visible = true;
                            break;
                        case 5:
                            this.btnDocType5.Text = string.Format("{0}:({1})", item.TypeDescription, item.DocumentsCount);
                            this.btnDocType5.Visible = true;
                            break;
                    }
                }
            }

            Loading.Close();
        }

        /// <summary>
        /// Backs the three type buttons. On success it shows the first match. On failure it takes
        /// the type's description from countList; if the type is absent, FirstOrDefault gives null
        /// and the message ends after the colon.
        /// </summary>
        public virtual void FastLoadDocuments(int type)
        {
            if (CheckForDocumentByType(type, LocalData.BussinesGroup_Id) == Response.sdSuccess)
            {
                this.documentPanel.Visible = true;
                ShowDocumentInCatalog(documentList[DocIndex]);
            }
            else
            {
                var typeDescription = countList.Where(x => x.DocumentType == type).Select(x => x.TypeDescription).FirstOrDefault();
                System.Media.SystemSounds.Asterisk.Play();

                string msg = ResourceManager.GetResource("msgNoSuchType", "fGetPurchaseForm", "Няма документ с номер");
                string finalMessage = string.Format("{0}:{1}", msg, typeDescription);
                this.documentPanel.Visible = false;
                MessageBox.Show(finalMessage);
                this.tbDocumentNo.Text = string.Empty;
            }
        }

        #endregion

        #region UI events

        private void tbDocumentNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            btnBackClick();
        }

        private void tbDocumentNo_GotFocus(object sender, EventArgs e)
        {
            this.tbDocumentNo.SelectAll();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            btnNextClick();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            btnPreviousClick();
        }

        private void tbDocumentNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the caret as handled keeps it out of the text box, so it never reaches
            // Search or the request URL.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
            }
        }

        private void btnCloseList_Click(object sender, EventArgs e)
        {
            btnCloseListClick();
        }

        private void btnDocType3_Click(object sender, EventArgs e)
        {
            btnDocType3Click();
        } 

        private void btnDocType4_Click(object sender, EventArgs e)
        {
            btnDocType4Click();
        }

        private void btnDocType5_Click(object sender, EventArgs e)
        {
            btnDocType5Click();
        }

        /// <summary>
        /// Returns to the menu screen by handing a new fMenu to Switcher along with this form.
        /// </summary>
        protected virtual void btnBackClick() 
        {
            Switcher.Switch(new fMenu(), this);
        }

        protected virtual void btnNextClick()
        {
            // Moves forward only while a next entry exists. For example, with Count 3 and DocIndex
            // 2, 3 > 3 is false and the shown document stays the same.
            if (documentList.Count > DocIndex + 1)
            {
                DocIndex += 1;
                ShowDocumentInCatalog(documentList[DocIndex]);
            }

            // Focus and selection are restored even when the index did not move, so Enter or
            // typing still acts on the box.
            this.tbDocumentNo.SelectAll();
            this.tbDocumentNo.Focus();
        }

        protected virtual void btnPreviousClick() 
        {
            // Stops at the first entry; at DocIndex 0 nothing changes.
            if (0 < DocIndex)
            {
                DocIndex -= 1;
                ShowDocumentInCatalog(documentList[DocIndex]);
            }

            this.tbDocumentNo.SelectAll();
            this.tbDocumentNo.Focus();
        }

        /// <summary>
        /// Discards the current results and refetches the type counts from the server, which also
        /// refreshes the quick-load button labels. It then hides the panel and empties the box for
        /// a new search.
        /// </summary>
        protected virtual void btnCloseListClick() 
        {
            documentList.Clear();
            DocIndex = 0;

            LoadDocumentsInfo();

            this.documentPanel.Visible = false;
            this.tbDocumentNo.Text = string.Empty;
            this.tbDocumentNo.Focus();
        }

        protected virtual void btnDocType3Click() 
        {
            FastLoadDocuments(3);
        }

        protected virtual void btnDocType4Click()
        {
            FastLoadDocuments(4);
        }

        protected virtual void btnDocType5Click()
        {
            FastLoadDocuments(5);
        }

        /// <summary>
        /// Escape closes an open result list, and otherwise goes to the menu by calling Switcher
        /// directly, so an override of btnBackClick does not change it. Enter runs Search.
        /// </summary>
        private void fGetPurchaseForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (this.documentPanel.Visible)
                    btnCloseListClick();
                else
                    Switcher.Switch(new fMenu(), this);
            }

            if (e.KeyCode == Keys.Enter)
            {
                Search();
            }
        }

        /// <summary>
        /// InitializeComponent attaches this handler, not btnPrevious_Click, to btnPrevious's
        /// Click.
        /// </summary>
        private void btnPrevious_Click_1(object sender, EventArgs e)
        {
            btnPreviousClick();
        }

        /// <summary>
        /// InitializeComponent attaches this handler, not btnNext_Click, to btnNext's Click.
        /// </summary>
        private void btnNext_Click_1(object sender, EventArgs e)
        {
            btnNextClick();
        }

        private void btnCloseList_Click_1(object sender, EventArgs e)
        {
            btnBackClick();
        }

        #endregion

        private void tbDocumentNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the component container, which holds inputPanel1, and then lets the base class
        /// dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// documentPanel is added to Controls first, which puts it at the front of the z-order. Its
        /// area (from y 36 to 230) covers the three type buttons, so while it is visible it hides
        /// them. btnCloseList is wired to btnCloseList_Click, and btnNext and btnPrevious are wired
        /// to their _Click_1 handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.documentPanel = new System.Windows.Forms.Panel();
            this.lbDate = new System.Windows.Forms.Label();
            this.btnCloseList = new System.Windows.Forms.Button();
            this.lbDocNo = new System.Windows.Forms.Label();
            this.lbContragent = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.tbDocumentNo = new System.Windows.Forms.TextBox();
            this.lblSearchDescription = new System.Windows.Forms.Label();
            this.btnDocType3 = new System.Windows.Forms.Button();
            this.btnDocType4 = new System.Windows.Forms.Button();
            this.btnDocType5 = new System.Windows.Forms.Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.documentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // documentPanel
            // 
            this.documentPanel.BackColor = System.Drawing.Color.White;
            this.documentPanel.Controls.Add(this.lbDate);
            this.documentPanel.Controls.Add(this.btnCloseList);
            this.documentPanel.Controls.Add(this.lbDocNo);
            this.documentPanel.Controls.Add(this.lbContragent);
            this.documentPanel.Controls.Add(this.btnNext);
            this.documentPanel.Controls.Add(this.btnPrevious);
            this.documentPanel.Location = new System.Drawing.Point(2, 36);
            this.documentPanel.Name = "documentPanel";
            this.documentPanel.Size = new System.Drawing.Size(310, 194);
            this.documentPanel.Visible = false;
            // 
            // lbDate
            // 
            this.lbDate.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDate.Location = new System.Drawing.Point(5, 97);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(300, 50);
            this.lbDate.Text = "Коментар:";
            // 
            // btnCloseList
            // 
            this.btnCloseList.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.btnCloseList.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnCloseList.Location = new System.Drawing.Point(142, 150);
            this.btnCloseList.Name = "btnCloseList";
            this.btnCloseList.Size = new System.Drawing.Size(36, 36);
            this.btnCloseList.TabIndex = 24;
            this.btnCloseList.Text = "X";
            this.btnCloseList.Click += new System.EventHandler(this.btnCloseList_Click);
            // 
            // lbDocNo
            // 
            this.lbDocNo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDocNo.Location = new System.Drawing.Point(5, 1);
            this.lbDocNo.Name = "lbDocNo";
            this.lbDocNo.Size = new System.Drawing.Size(300, 44);
            this.lbDocNo.Text = "Документ: ";
            // 
            // lbContragent
            // 
            this.lbContragent.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbContragent.Location = new System.Drawing.Point(5, 46);
            this.lbContragent.Name = "lbContragent";
            this.lbContragent.Size = new System.Drawing.Size(300, 52);
            this.lbContragent.Text = "Контрагент:";
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnNext.Location = new System.Drawing.Point(258, 150);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(36, 36);
            this.btnNext.TabIndex = 17;
            this.btnNext.Text = ">";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click_1);
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnPrevious.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.Location = new System.Drawing.Point(10, 150);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(36, 36);
            this.btnPrevious.TabIndex = 16;
            this.btnPrevious.Text = "<";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click_1);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnBack.Location = new System.Drawing.Point(52, 236);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(207, 31);
            this.btnBack.TabIndex = 14;
            this.btnBack.Text = "Меню";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // tbDocumentNo
            // 
            this.tbDocumentNo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbDocumentNo.Location = new System.Drawing.Point(78, 6);
            this.tbDocumentNo.Name = "tbDocumentNo";
            this.tbDocumentNo.Size = new System.Drawing.Size(233, 24);
            this.tbDocumentNo.TabIndex = 6;
            this.tbDocumentNo.TextChanged += new System.EventHandler(this.tbDocumentNo_TextChanged);
            this.tbDocumentNo.GotFocus += new System.EventHandler(this.tbDocumentNo_GotFocus);
            this.tbDocumentNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDocumentNo_KeyDown);
            this.tbDocumentNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDocumentNo_KeyPress);
            // 
            // lblSearchDescription
            // 
            this.lblSearchDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblSearchDescription.Location = new System.Drawing.Point(6, 9);
            this.lblSearchDescription.Name = "lblSearchDescription";
            this.lblSearchDescription.Size = new System.Drawing.Size(77, 20);
            this.lblSearchDescription.Text = "Док. №:";
            // 
            // btnDocType3
            // 
            this.btnDocType3.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnDocType3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnDocType3.Location = new System.Drawing.Point(52, 76);
            this.btnDocType3.Name = "btnDocType3";
            this.btnDocType3.Size = new System.Drawing.Size(207, 29);
            this.btnDocType3.TabIndex = 17;
            this.btnDocType3.Text = "button1";
            this.btnDocType3.Visible = false;
            this.btnDocType3.Click += new System.EventHandler(this.btnDocType3_Click);
            // 
            // btnDocType4
            // 
            this.btnDocType4.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnDocType4.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnDocType4.Location = new System.Drawing.Point(53, 118);
            this.btnDocType4.Name = "btnDocType4";
            this.btnDocType4.Size = new System.Drawing.Size(207, 29);
            this.btnDocType4.TabIndex = 18;
            this.btnDocType4.Text = "button2";
            this.btnDocType4.Visible = false;
            this.btnDocType4.Click += new System.EventHandler(this.btnDocType4_Click);
            // 
            // btnDocType5
            // 
            this.btnDocType5.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnDocType5.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.btnDocType5.Location = new System.Drawing.Point(52, 158);
            this.btnDocType5.Name = "btnDocType5";
            this.btnDocType5.Size = new System.Drawing.Size(207, 29);
            this.btnDocType5.TabIndex = 19;
            this.btnDocType5.Text = "button3";
            this.btnDocType5.Visible = false;
            this.btnDocType5.Click += new System.EventHandler(this.btnDocType5_Click);
            // 
            // fGetPurchaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.documentPanel);
            this.Controls.Add(this.btnDocType5);
            this.Controls.Add(this.btnDocType4);
            this.Controls.Add(this.btnDocType3);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.tbDocumentNo);
            this.Controls.Add(this.lblSearchDescription);
            this.Name = "fGetPurchaseForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fGetPurchaseForm_KeyDown);
            this.documentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
