/*
 * Runs a handheld search screen for outgoing documents. At construction it asks the web API for
 * document counts per type and shows one button for each known type. A typed number or a type
 * button fetches matching headers into documentList, and the first one is shown in documentPanel.
 * The arrow buttons move DocIndex through the list, and each shown header writes its number back
 * into the text box, so pressing Enter again opens it through Switcher. The type buttons set
 * isForCollection, which Search later reads to choose the next screen. Private event handlers
 * forward to protected virtual methods, so a derived form can replace any step.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TorlaNix.Models;
using TorlaNix.Controlls;
using System.ComponentModel;

namespace TorlaNix.Pages
{
    public class GetSalesForm : fBase
    {
        /// <summary>
        /// Owns the InputPanel created in InitializeComponent, so Dispose releases that panel
        /// together with the form.
        /// </summary>
        private IContainer components = null;

        public Button btnBack;

        public TextBox tbDocumentNo;

        public Label lblSearchDescription;

        public Panel documentPanel;

        public Label lbDate;

        public Label lbContragent;

        public Label lbDocNo;

        public Button btnPrevious;

        public Button btnNext;

        public Button btnCloseDocuments;

        public Button btnDocType0;

        public Button btnDocType1;

        public Button btnDocType2;

        public Label lblFormDescription;

        public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        public Button btnDocTypeSp;

        /// <summary>
        /// Headers from the latest number or type search. The list is cleared at the start of every
        /// fetch and by the close button, and whether it is empty decides which branch Search
        /// takes.
        /// </summary>
        protected List<DocumentHeader> documentList = new List<DocumentHeader>();

        /// <summary>
        /// Per-type counts from GetDocumentsCount. That method only appends, so LoadDocumentsInfo
        /// clears the list first. FastLoadDocuments also reads it to get the type name for its
        /// failure message.
        /// </summary>
        protected List<DocumentPerTypeInfo> countList = new List<DocumentPerTypeInfo>();

        /// <summary>
        /// Position in documentList of the header shown in documentPanel. It is reset to 0 on every
        /// fetch, and the navigation buttons keep it within 0..Count-1.
        /// </summary>
        protected int DocIndex = 0;

        /// <summary>
        /// Set by the type buttons, and true only for the dtSp button. Search reads it to choose
        /// the screen to open. A typed search does not change it, so it keeps the value from the
        /// last type button pressed.
        /// </summary>
        protected bool isForCollection = false;

        /// <summary>
        /// Builds the controls first, so the early return when LocalData.IsApplicationRunning is
        /// false still leaves a laid-out form but makes no server call. Otherwise the type-count
        /// buttons are loaded before focus goes to the number box.
        /// </summary>
        public GetSalesForm()
        {
            InitializeComponent();
            if (!LocalData.IsApplicationRunning)
                return;
            WMSUtils.DoInitializeForm(this);
            LoadDocumentsInfo();
            tbDocumentNo.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the 315x270 form. documentPanel and all four type buttons start hidden: search
        /// results reveal the panel, and LoadDocumentsInfo reveals the buttons. Every control event
        /// is wired to a private handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.documentPanel = new Panel();
            this.btnCloseDocuments = new Button();
            this.lbDate = new Label();
            this.lbContragent = new Label();
            this.lbDocNo = new Label();
            this.btnPrevious = new Button();
            this.btnNext = new Button();
            this.btnBack = new Button();
            this.tbDocumentNo = new TextBox();
            this.lblSearchDescription = new Label();
            this.lblFormDescription = new Label();
            this.btnDocType0 = new Button();
            this.btnDocType1 = new Button();
            this.btnDocType2 = new Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.btnDocTypeSp = new Button();
            this.documentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // documentPanel
            // 
            this.documentPanel.BackColor = Color.White;
            this.documentPanel.Controls.Add(this.btnCloseDocuments);
            this.documentPanel.Controls.Add(this.lbDate);
            this.documentPanel.Controls.Add(this.lbContragent);
            this.documentPanel.Controls.Add(this.lbDocNo);
            this.documentPanel.Controls.Add(this.btnPrevious);
            this.documentPanel.Controls.Add(this.btnNext);
            this.documentPanel.Location = new Point(2, 63);
            this.documentPanel.Name = "documentPanel";
            this.documentPanel.Size = new Size(312, 167);
            this.documentPanel.Visible = false;
            // 
            // btnCloseDocuments
            // 
            this.btnCloseDocuments.BackColor = Color.FromArgb(255, 192, 192);
            this.btnCloseDocuments.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.btnCloseDocuments.Location = new Point(137, 125);
            this.btnCloseDocuments.Name = "btnCloseDocuments";
            this.btnCloseDocuments.Size = new Size(43, 34);
            this.btnCloseDocuments.TabIndex = 11;
            this.btnCloseDocuments.Text = "X";
            this.btnCloseDocuments.Click += new EventHandler(this.btnCloseDocuments_Click);
            // 
            // lbDate
            // 
            this.lbDate.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.lbDate.Location = new Point(7, 77);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new Size(302, 45);
            this.lbDate.Text = "Коментар:";
            // 
            // lbContragent
            // 
            this.lbContragent.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.lbContragent.Location = new Point(7, 43);
            this.lbContragent.Name = "lbContragent";
            this.lbContragent.Size = new Size(297, 37);
            this.lbContragent.Text = "Контрагент:";
            // 
            // lbDocNo
            // 
            this.lbDocNo.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.lbDocNo.Location = new Point(7, 6);
            this.lbDocNo.Name = "lbDocNo";
            this.lbDocNo.Size = new Size(297, 38);
            this.lbDocNo.Text = "Документ: ";
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = Color.FromArgb(255, 255, 192);
            this.btnPrevious.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.btnPrevious.Location = new Point(7, 125);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new Size(43, 34);
            this.btnPrevious.TabIndex = 2;
            this.btnPrevious.Text = "<";
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = Color.FromArgb(255, 255, 192);
            this.btnNext.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.btnNext.Location = new Point(261, 125);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(43, 34);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = ">";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = Color.FromArgb(255, 255, 192);
            this.btnBack.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.btnBack.Location = new Point(56, 235);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(202, 31);
            this.btnBack.TabIndex = 11;
            this.btnBack.Text = "Меню";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // tbDocumentNo
            // 
            this.tbDocumentNo.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.tbDocumentNo.Location = new Point(77, 33);
            this.tbDocumentNo.Name = "tbDocumentNo";
            this.tbDocumentNo.Size = new Size(229, 24);
            this.tbDocumentNo.TabIndex = 8;
            this.tbDocumentNo.GotFocus += new EventHandler(this.tbDocumentNo_GotFocus);
            this.tbDocumentNo.KeyDown += new KeyEventHandler(this.tbDocumentNo_KeyDown);
            this.tbDocumentNo.KeyPress += new KeyPressEventHandler(this.tbDocumentNo_KeyPress);
            // 
            // lblSearchDescription
            // 
            this.lblSearchDescription.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.lblSearchDescription.Location = new Point(7, 36);
            this.lblSearchDescription.Name = "lblSearchDescription";
            this.lblSearchDescription.Size = new Size(86, 17);
            this.lblSearchDescription.Text = "Док №";
            // 
            // lblFormDescription
            // 
            this.lblFormDescription.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            this.lblFormDescription.ForeColor = Color.FromArgb(0, 128, 255);
            this.lblFormDescription.Location = new Point(56, 3);
            this.lblFormDescription.Name = "lblFormDescription";
            this.lblFormDescription.Size = new Size(202, 23);
            this.lblFormDescription.Text = "Изписване";
            this.lblFormDescription.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnDocType0
            // 
            this.btnDocType0.BackColor = Color.FromArgb(192, 255, 192);
            this.btnDocType0.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.btnDocType0.Location = new Point(56, 103);
            this.btnDocType0.Name = "btnDocType0";
            this.btnDocType0.Size = new Size(202, 29);
            this.btnDocType0.TabIndex = 18;
            this.btnDocType0.Text = "button1";
            this.btnDocType0.Visible = false;
            this.btnDocType0.Click += new EventHandler(this.btnDocType0_Click);
            // 
            // btnDocType1
            // 
            this.btnDocType1.BackColor = Color.FromArgb(192, 255, 192);
            this.btnDocType1.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.btnDocType1.Location = new Point(56, 147);
            this.btnDocType1.Name = "btnDocType1";
            this.btnDocType1.Size = new Size(202, 29);
            this.btnDocType1.TabIndex = 19;
            this.btnDocType1.Text = "button1";
            this.btnDocType1.Visible = false;
            this.btnDocType1.Click += new EventHandler(this.btnDocType1_Click);
            // 
            // btnDocType2
            // 
            this.btnDocType2.BackColor = Color.FromArgb(192, 255, 192);
            this.btnDocType2.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.btnDocType2.Location = new Point(56, 189);
            this.btnDocType2.Name = "btnDocType2";
            this.btnDocType2.Size = new Size(202, 29);
            this.btnDocType2.TabIndex = 20;
            this.btnDocType2.Text = "button1";
            this.btnDocType2.Visible = false;
            this.btnDocType2.Click += new EventHandler(this.btnDocType2_Click);
            // 
            // btnDocTypeSp
            // 
            this.btnDocTypeSp.BackColor = Color.FromArgb(192, 255, 192);
            this.btnDocTypeSp.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.btnDocTypeSp.Location = new Point(56, 65);
            this.btnDocTypeSp.Name = "btnDocTypeSp";
            this.btnDocTypeSp.Size = new Size(202, 29);
            this.btnDocTypeSp.TabIndex = 40;
            this.btnDocTypeSp.Text = "button1";
            this.btnDocTypeSp.Visible = false;
            this.btnDocTypeSp.Click += new EventHandler(this.btnDocTypeSp_Click);
            // 
            // GetSalesForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.documentPanel);
            this.Controls.Add(this.btnDocType2);
            this.Controls.Add(this.btnDocType1);
            this.Controls.Add(this.btnDocType0);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.tbDocumentNo);
            this.Controls.Add(this.lblSearchDescription);
            this.Controls.Add(this.lblFormDescription);
            this.Controls.Add(this.btnDocTypeSp);
            this.Name = "GetSalesForm";
            this.Size = new Size(315, 270);
            this.Resize += new EventHandler(this.GetSalesForm_Resize);
            this.documentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on Enter in the number box and needs both web access and non-empty text; each
        /// missing condition gives a beep and a message. When results are already loaded, text
        /// equal to the shown header's DocumentNo opens that document. The comparison is
        /// upper-cased, so 'ab12' matches 'AB12'. Any other text starts a fresh server search, and
        /// with no results loaded a fresh search runs at once.
        /// </summary>
        protected virtual void Search()
        {
            if (WebAPI.IsWebAccessible())
            {
                string searchString = tbDocumentNo.Text;
                if (!string.IsNullOrEmpty(searchString))
                {
                    // Assigns and tests in one step: the panel is shown exactly when documentList
                    // holds entries, and that same value selects the branch.
                    if (documentPanel.Visible = documentList.Count > 0)
                    {

                        // Only the header at DocIndex is compared, not the whole list. Text
                        // matching a different loaded header therefore starts a new search instead
                        // of opening it.
                        if (searchString.ToUpper().Equals(documentList.ToArray()[DocIndex].DocumentNo.ToUpper()))
                        {
                            LoadedDocument.Document = documentList.ToArray()[DocIndex];
                            LocationManager.LocationType = Response.WHLocationUnique;
                            // Documents with ActionType 1 go to the restricted issuing screen, or
                            // in collection mode to collecting by operation and group; every other
                            // action type goes to plain issuing.
                            if (!isForCollection && LoadedDocument.Document.ActionType == 1)
                                Switcher.Switch(Response.fRestrictionsIssnDocument, this);
                            else if (isForCollection && LoadedDocument.Document.ActionType == 1)
                            {
                                Switcher.Switch(Response.fIssnByOpAndGroup, this);
                            }
                            else
                                Switcher.Switch(Response.fIssnDocument, this);

                        }
                        else
                        {
                           
                            // A new search replaces documentList and resets DocIndex to 0. The
                            // panel then shows the first match and writes its number into the box,
                            // so a second Enter opens it through the branch above.
                            if (CheckForSimilarDocNo(searchString.ToUpper(), LocalData.BussinesGroup_Id) == Response.sdSuccess)
                            {
                                documentPanel.Visible = true;
                                ShowDocumentInCatalog(documentList.ToArray()[DocIndex]);
                            }
                            else
                            {
                                // On no match the panel is hidden and the box emptied for the next
                                // number. The failed search has already left documentList empty.
                                System.Media.SystemSounds.Asterisk.Play();
                                string noSuchDocumentResource = ResourceManager.GetResource("msgNoSuchDocument", "GetSalesForm", "Няма документ с номер");
                                string msg = string.Format("{0}:{1}", noSuchDocumentResource, searchString);
                                documentPanel.Visible = false;
                                MessageBox.Show(msg);
                                tbDocumentNo.Text = string.Empty;
                                
                            }
                        }
                    }
                    else
                    {
                        // The result is compared with sdSuccess and with the literal 2; any other
                        // value falls through to the not-found message.
                        int searchResult = CheckForSimilarDocNo(searchString.ToUpper(), LocalData.BussinesGroup_Id);
                        if (searchResult == Response.sdSuccess)
                        {
                            documentPanel.Visible = true;
                            ShowDocumentInCatalog(documentList.ToArray()[DocIndex]);
                        }
                        else if (searchResult == 2)
                        {
                            LoadedDocument.Document = documentList.ToArray()[DocIndex];
                            // Unlike the branch above, LocationManager.LocationType is not set
                            // before switching.
                            if (!isForCollection && LoadedDocument.Document.ActionType == 1)
                                Switcher.Switch(Response.fRestrictionsIssnDocument, this);
                            else if (isForCollection && LoadedDocument.Document.ActionType == 1) {
                                Switcher.Switch(Response.fIssnByOpAndGroup, this);
                            }
                            else
                                Switcher.Switch(Response.fIssnDocument, this);
                        }
                        else
                        {
                            System.Media.SystemSounds.Asterisk.Play();
                            string noSuchDocumentResource = ResourceManager.GetResource("msgNoSuchDocument", "GetSalesForm", "Няма документ с номер");
                            string msg = string.Format("{0}:{1}", noSuchDocumentResource, searchString);
                            documentPanel.Visible = false;
                            MessageBox.Show(msg);
                            tbDocumentNo.Text = string.Empty;
                        }
                    }

                }
                else
                {
                    System.Media.SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgEmptyDocumentNoField", "GetSalesForm", "Не сте въвели номер на документ!"));
                }
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNoConection", "GetSalesForm", "Нямате интернет връзка!"));
            }
        }

        /// <summary>
        /// Fetches headers whose number matches docNO in business group bgroup and rebuilds
        /// documentList from them. Each child of the XML root becomes one DocumentHeader, filled
        /// from its child elements by name. Unknown elements are ignored, and missing ones leave
        /// the header's defaults. Returns sdSuccess when at least one header was added, otherwise
        /// sdUnsuccess; an empty response also gives sdUnsuccess.
        /// </summary>
        protected virtual int CheckForSimilarDocNo(string docNO, string bgroup)
        {
            // Clearing the list and resetting DocIndex first means a failed search never leaves
            // old headers behind, so the next Search takes the empty-list branch.
            documentList.Clear();
            DocIndex = 0;
            Loading.Start();
            // Lets the loading indicator paint before the blocking WebAPI.Call runs on the UI
            // thread.
            Application.DoEvents();

            string url = string.Format("{0}api/Document/GetDocuments?documentNo={1}&bgId={2}&documentType=0&searchType=0",
                 WebAPI.UrlHost, docNO, bgroup);

            string responseContent = WebAPI.Call(url);
            if (!string.IsNullOrEmpty(responseContent))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser fetches no external DTDs or entities that the
                // response might reference.
                doc.XmlResolver = null;
                doc.LoadXml(responseContent);

                XmlNodeList nodes = doc.DocumentElement.ChildNodes;
                foreach (XmlNode node in nodes)
                {
                    XmlNodeList rootChild = node.ChildNodes;

                    DocumentHeader row = new DocumentHeader();

                    foreach (XmlNode subNode in rootChild)
                    {
                        switch (subNode.Name)
                        {
                            case "HeaderId":
                                row.HeaderId = subNode.InnerText;
                                break;

                            case "DocumentId":
                                row.DocumentID = subNode.InnerText;
                                break;

                            case "DocumentNo":
                                row.DocumentNo = subNode.InnerText;
                                break;

                            case "DocumentType":
                                // Int32.Parse throws on empty or non-numeric text. Unlike
                                // CheckForDocumentByType, this method has no catch, so the
                                // exception reaches the caller.
                                row.DocumentType = Int32.Parse(subNode.InnerText);
                                break;

                            case "DocumentDate":
                                // An empty date element gives null instead of a parse error.
                                row.DocumentDate =
                                    string.IsNullOrEmpty(subNode.InnerText) ? (DateTime?)null : DateTime.Parse(subNode.InnerText);
                                break;

                            case "ContragentName":
                                row.ContragentName = subNode.InnerText;
                                break;

                            case "Lines":
                                // Line data is never read from this response; Lines is set to null
                                // whatever the element holds.
                                row.Lines = null;
                                break;
                            case "DocumentComent":
                                row.DocumentComent = subNode.InnerText;
                                break;
                            case "ActionType":
                                row.ActionType = Int32.Parse(subNode.InnerText);
                                break;
                            case "IsCombined":
                                row.IsCombined = Int32.Parse(subNode.InnerText);
                                break;

                        }
                        
                    }
                    // A root child with no recognised elements still adds a header with default
                    // fields, and that header counts toward success.
                    documentList.Add(row);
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

        /// <summary>
        /// Same parsing as CheckForSimilarDocNo, but it filters by type rather than number, and
        /// any exception is turned into an unsuccessful result that closes the loading indicator.
        /// </summary>
        protected virtual int CheckForDocumentByType(int docType, string bgroup)
        {
            try
            {
                documentList.Clear();
                DocIndex = 0;
                Loading.Start();
                Application.DoEvents();

                string url = string.Format("{0}api/Document/GetDocuments?documentNo=0&bgId={1}&documentType={2}&searchType=1",
                     WebAPI.UrlHost, bgroup, docType);

                string responseContent = WebAPI.Call(url);
                if (!string.IsNullOrEmpty(responseContent))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(responseContent);

                    XmlNodeList nodes = doc.DocumentElement.ChildNodes;
                    foreach (XmlNode node in nodes)
                    {
                        XmlNodeList rootChild = node.ChildNodes;


                        DocumentHeader row = new DocumentHeader();

                        foreach (XmlNode subNode in rootChild)
                        {
                            switch (subNode.Name)
                            {
                                case "HeaderId":
                                    row.HeaderId = subNode.InnerText;
                                    break;

                                case "DocumentId":
                                    row.DocumentID = subNode.InnerText;
                                    break;

                                case "DocumentNo":
                                    row.DocumentNo = subNode.InnerText;
                                    break;

                                case "DocumentType":
                                    row.DocumentType = Int32.Parse(subNode.InnerText);
                                    break;

                                case "DocumentDate":
                                    // An empty date element leaves DocumentDate as a new
                                    // DocumentHeader has it, instead of assigning null as
                                    // CheckForSimilarDocNo does.
                                    if (!string.IsNullOrEmpty(subNode.InnerText))
                                    {
                                        row.DocumentDate = DateTime.Parse(subNode.InnerText);
                                    }
                                    break;

                                case "ContragentName":
                                    row.ContragentName = subNode.InnerText;
                                    break;

                                case "Lines":
                                    row.Lines = null;
                                    break;
                                case "DocumentComent":
                                    row.DocumentComent = subNode.InnerText;
                                    break;
                                case "ActionType":
                                    row.ActionType = Int32.Parse(subNode.InnerText);
                                    break;
                                case "IsCombined":
                                    row.IsCombined = Int32.Parse(subNode.InnerText);
                                    break;
                            }
                        }
                        documentList.Add(row);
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
        /// Fills the three panel labels from resource texts, with Bulgarian fallbacks. lbDate holds
        /// the document comment, while the date appears in lbDocNo after the number as
        /// day.month.two-digit-year. A null DocumentDate formats as empty text. The header's number
        /// is written into the box and selected, so Enter opens it and new typing replaces it.
        /// </summary>
        protected virtual void ShowDocumentInCatalog(DocumentHeader header)
        {
            string contragent = string.Format("{0}:{1}", ResourceManager.GetResource("lbContragent", "GetSalesForm", "Контрагент"), header.ContragentName);
            string documentText = string.Format("{0}:{1} / {2:dd.MM.yy}", ResourceManager.GetResource("lbDocNo", "GetSalesForm", "Документ"), header.DocumentNo, header.DocumentDate);
            string commentText = string.Format("{0}:{1}", ResourceManager.GetResource("lbDate", "GetSalesForm", "Коментар"), header.DocumentComent);

            lbContragent.Text = contragent;
            lbDate.Text = commentText;
            lbDocNo.Text = documentText;
            tbDocumentNo.Text = header.DocumentNo;
            tbDocumentNo.Focus();
            tbDocumentNo.SelectAll();
        }


        /// <summary>
        /// Requests document counts per type for the current business group and user, appending one
        /// DocumentPerTypeInfo per root child to countList without clearing it. Returns sdSuccess
        /// when countList is non-empty and sdUnsuccess for an empty response or no entries. Any
        /// exception, including a parse failure, returns sdNoConnection. This method never touches
        /// the loading indicator; LoadDocumentsInfo handles it.
        /// </summary>
        protected virtual int GetDocumentsCount()
        {
            try
            {
                string url = string.Format("{0}api/Document/GetDocumentsByTypes?bgId={1}&isSale=1&userId={2}",
                        WebAPI.UrlHost, LocalData.BussinesGroup_Id, LocalData.User_Id);

                string responseContent = WebAPI.Call(url);
                if (!string.IsNullOrEmpty(responseContent))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(responseContent);

                    XmlNodeList nodes = doc.DocumentElement.ChildNodes;
                    foreach (XmlNode node in nodes)
                    {
                        XmlNodeList rootChild = node.ChildNodes;


                        DocumentPerTypeInfo row = new DocumentPerTypeInfo();

                        foreach (XmlNode subNode in rootChild)
                        {
                            switch (subNode.Name)
                            {
                                case "DocumentsCount":
                                    row.DocumentsCount = Int32.Parse(subNode.InnerText);
                                    break;

                                case "DocumentType":
                                    row.DocumentType = Int32.Parse(subNode.InnerText);
                                    break;

                                case "TypeDescription":
                                    row.TypeDescription = subNode.InnerText;
                                    break;
                            }
                        }
                        countList.Add(row);
                    }
                    if (countList.Count() == 0)
                        return Response.sdUnsuccess;
                    else
                        return Response.sdSuccess;
                }
                else
                {
                    return Response.sdUnsuccess;
                }
            }
            catch (Exception)
            {
                return Response.sdNoConnection;
            }
        }

        /// <summary>
        /// Refreshes the type buttons. All four are hidden first, so a type missing from the
        /// response stays hidden. Each count entry whose DocumentType matches one of four DocType
        /// values then shows its button, with text such as 'Description:(7)'. Other types are
        /// ignored, and a repeated type overwrites the earlier text. On failure all buttons stay
        /// hidden, and the loading indicator is closed in every case.
        /// </summary>
        protected virtual void LoadDocumentsInfo()
        {
            Loading.Start();
            Application.DoEvents();
            // Cleared here because GetDocumentsCount only appends; otherwise every reload after
            // closing the panel would add the entries again.
            countList.Clear();
            btnDocType0.Visible = false;
            btnDocType1.Visible = false;
            btnDocType2.Visible = false;
            btnDocTypeSp.Visible = false;

            int searchResult = GetDocumentsCount();
            if (searchResult != Response.sdUnsuccess && searchResult != Response.sdNoConnection)
            {
                foreach (DocumentPerTypeInfo line in countList)
                {
                    switch (line.DocumentType)
                    {
                        case (int)DocType.dtSale:
                            btnDocType0.Text = string.Format("{0}:({1})", line.TypeDescription, line.DocumentsCount);
                            btnDocType0.Visible = true;
                            break;

                        case (int)DocType.dtPicking:
                            btnDocType1.Text = string.Format("{0}:({1})", line.TypeDescription, line.DocumentsCount);
                            btnDocType1.Visible = true;
                            break;

                        case (int)DocType.dtTask:
                            btnDocType2.Text = string.Format("{0}:({1})", line.TypeDescription, line.DocumentsCount);
                            btnDocType2.Visible = true;
                            break;
                        case (int)DocType.dtSp:
                            btnDocTypeSp.Text = string.Format("{0}:({1})", line.TypeDescription, line.DocumentsCount);
                            btnDocTypeSp.Visible = true;
                            break;
                    }
                }
            }
            Loading.Close();
        }

        /// <summary>
        /// Loads all documents of the given type into documentList and shows the first. On failure,
        /// the message uses the type's description from countList. If that type has no count entry,
        /// FirstOrDefault yields null and the text after the colon is empty.
        /// </summary>
        protected virtual void FastLoadDocuments(int type)
        {
            if (CheckForDocumentByType(type, LocalData.BussinesGroup_Id) == Response.sdSuccess)
            {
                documentPanel.Visible = true;
                ShowDocumentInCatalog(documentList.ToArray()[DocIndex]);
            }
            else
            {
                string typeDescription = countList
                    .Where(x => x.DocumentType == type)
                    .Select(x => x.TypeDescription)
                    .FirstOrDefault();
                System.Media.SystemSounds.Asterisk.Play();
                string noSuchDocumentResource = ResourceManager.GetResource("msgNoSuchType", "GetSalesForm", "Няма документ с номер");
                string msg = string.Format("{0}:{1}", noSuchDocumentResource, typeDescription);
                documentPanel.Visible = false;
                MessageBox.Show(msg);
                tbDocumentNo.Text = string.Empty;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            btnNextClick();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            btnPreviousClick();
        }

        /// <summary>
        /// Selecting all text on focus means new typing replaces the whole previous number.
        /// </summary>
        private void tbDocumentNo_GotFocus(object sender, EventArgs e)
        {
            tbDocumentNo.SelectAll();
        }

        private void tbDocumentNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Search();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            btnBackClick();
        }

        /// <summary>
        /// A typed caret is swallowed and never reaches the text box.
        /// </summary>
        private void tbDocumentNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '^')
            {
                e.Handled = true;
            }
        }
        private void btnCloseDocuments_Click(object sender, EventArgs e)
        {
            btnCloseDocumentsClick();
        }

        private void btnDocType0_Click(object sender, EventArgs e)
        {
            btnDocType0Click();
        }

        private void btnDocType1_Click(object sender, EventArgs e)
        {
            btnDocType1Click();
        }

        private void btnDocType2_Click(object sender, EventArgs e)
        {
            btnDocType2Click();
        }

        private void GetSalesForm_Resize(object sender, EventArgs e)
        {

        }

        private void btnDocTypeSp_Click(object sender, EventArgs e)
        {
            btnDocTypeSpClick();
        }

        /// <summary>
        /// Moves to the next header only when one exists. With 3 headers and DocIndex 2, the test 3
        /// &gt; 3 fails and the view stays the same. Focus and selection return to the box in
        /// either case, so Enter opens whichever header is shown.
        /// </summary>
        protected virtual void btnNextClick()
        {
            if (documentList.Count > (DocIndex + 1))
            {
                DocIndex++;
                ShowDocumentInCatalog(documentList.ToArray()[DocIndex]);
            }
            tbDocumentNo.SelectAll();
            tbDocumentNo.Focus();
        }

        /// <summary>
        /// Stops at index 0, then returns focus and selection to the box in the same way as
        /// btnNextClick.
        /// </summary>
        protected virtual void btnPreviousClick()
        {
            if (DocIndex > 0)
            {
                DocIndex--;
                ShowDocumentInCatalog(documentList.ToArray()[DocIndex]);
            }
            tbDocumentNo.SelectAll();
            tbDocumentNo.Focus();
        }

        /// <summary>
        /// Replaces this screen with a new menu form.
        /// </summary>
        protected virtual void btnBackClick()
        {
            Switcher.Switch(new fMenu(), this);
        }

        /// <summary>
        /// Emptying documentList makes the next Search go straight to a server lookup. The counts
        /// are fetched again so the button texts are current before the panel is hidden.
        /// </summary>
        protected virtual void btnCloseDocumentsClick()
        {
            documentList.Clear();
            DocIndex = 0;
            LoadDocumentsInfo();
            documentPanel.Visible = false;
            tbDocumentNo.Text = string.Empty;
            tbDocumentNo.Focus();
        }

        /// <summary>
        /// The three ordinary type buttons clear isForCollection, so an ActionType 1 document found
        /// afterwards goes to the restricted issuing screen.
        /// </summary>
        protected virtual void btnDocType0Click()
        {
            isForCollection = false;
            FastLoadDocuments((int)DocType.dtSale);
        }

        protected virtual void btnDocType1Click()
        {
            isForCollection = false;
            FastLoadDocuments((int)DocType.dtPicking);
        }

        protected virtual void btnDocType2Click()
        {
            isForCollection = false;
            FastLoadDocuments((int)DocType.dtTask);
        }

        /// <summary>
        /// Only this button sets isForCollection, which sends ActionType 1 documents to
        /// fIssnByOpAndGroup. The flag stays set for later typed searches until another type button
        /// is pressed.
        /// </summary>
        protected virtual void btnDocTypeSpClick()
        {
            isForCollection = true;
            FastLoadDocuments((int)DocType.dtSp);
        }
    }
}
