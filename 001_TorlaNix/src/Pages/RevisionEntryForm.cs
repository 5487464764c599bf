/*
 * Lets the user look up a revision by number and open it. On Enter, Search asks the web API for
 * the matching revision headers and LoadHeaders parses the XML reply into _list. The first header
 * is shown in a panel, and the prev/next buttons move DocIndex through the list. Pressing Enter
 * again while the box holds the shown header's number stores that header in LoadedRevision and
 * hands control to Switcher. _list and DocIndex are shared by loading, showing and navigating, so
 * every index read assumes the list is non-empty and DocIndex lies inside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Models.Revision;
namespace TorlaNix.Pages
{
    /// <summary>
    /// The search, display and button handlers are protected virtual, so a derived page can replace
    /// any step while keeping the shared _list/DocIndex state.
    /// </summary>
    public class RevisionEntryForm : fBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        public System.Windows.Forms.TextBox tbCode;
        public System.Windows.Forms.Label lblRevisionCodeDesc;
        public System.Windows.Forms.Label lblRevisionDescription;
        public System.Windows.Forms.Panel pnRevisions;
        public System.Windows.Forms.Button btnBack;
        public System.Windows.Forms.Label lbRevNo;
        public System.Windows.Forms.Button btnNext;
        public System.Windows.Forms.Button btnPrev;
        public System.Windows.Forms.Label lbComent;
        public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        /// <summary>
        /// Replaced only by a LoadHeaders call that parsed at least one header, so a failed or
        /// empty search leaves the previous headers in place.
        /// </summary>
        protected List<RevisionHeader> _list = new List<RevisionHeader>();
        /// <summary>
        /// Index of the header shown in the panel; LoadHeaders resets it to 0 and the prev/next
        /// handlers keep it within 0.._list.Count-1.
        /// </summary>
        protected int DocIndex = 0;

        private System.ComponentModel.IContainer components = null;

        public RevisionEntryForm()
        {
            InitializeComponent();

            // When the application is not running (for example while the form is built outside the
            // app), the form is left with only its designer setup and gets no runtime
            // initialisation or focus.
            if (!LocalData.IsApplicationRunning)
                return;

            WMSUtils.DoInitializeForm(this);
            tbCode.Focus();
        }

        /// <summary>
        /// Returns 0 when the reply held at least one header element, and -1 for an empty reply,
        /// unparsable XML, a bad date or boolean value, or a root with no children. The loading
        /// indicator is closed on every one of these paths.
        /// </summary>
        public int LoadHeaders()
        {
            Loading.Start();
            // Pumps pending messages so the loading indicator can paint before the blocking
            // WebAPI.Call.
            Application.DoEvents();
            string url = string.Format("{0}api/Revision/GetRevisionHeader?revisionNo={1}&bgId={2}",
                                        WebAPI.UrlHost, tbCode.Text.ToUpper(), LocalData.BussinesGroup_Id);
            string res = WebAPI.Call(url);

            if (!string.IsNullOrEmpty(res))
            {
                try
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    // With no resolver, XmlDocument fetches no external DTDs or entities while
                    // parsing.
                    doc.XmlResolver = null;
                    doc.LoadXml(res);
                    // Each child of the root becomes one header, and that header's child elements
                    // fill it by name; unknown names are skipped and absent ones keep the
                    // RevisionHeader defaults.
                    System.Xml.XmlNodeList nodes = doc.DocumentElement.ChildNodes;
                    List<RevisionHeader> list = new List<RevisionHeader>();
                    foreach (System.Xml.XmlNode node in nodes)
                    {
                        RevisionHeader h = new RevisionHeader();
                        System.Xml.XmlNodeList cNodes = node.ChildNodes;
                        foreach (System.Xml.XmlNode childNode in cNodes)
                        {
                            switch (childNode.Name)
                            {
                                case "Coment":
                                    h.Coment = childNode.InnerText;
                                    break;
                                case "Id":
                                    h.Id = childNode.InnerText;
                                    break;
                                case "RevisionDate":
                                    // DateTime.Parse uses the current culture and throws on text
                                    // it cannot read; the catch below then turns the whole load
                                    // into -1.
                                    h.RevisionDate = DateTime.Parse(childNode.InnerText);
                                    break;
                                case "RevisionNo":
                                    h.RevisionNo = childNode.InnerText;
                                    break;
                                case "UseShelfs":
                                    // bool.Parse accepts only "true" or "false" (any case,
                                    // surrounding spaces allowed); a value such as "1" throws and
                                    // fails the load.
                                    h.UseShelfs = bool.Parse(childNode.InnerText);
                                    break;
                            }

                        }
                        // A child with none of the known elements still adds a header, so a root
                        // with one empty child counts as a successful load of one header.
                        list.Add(h);
                    }
                    Loading.Close();
                    // Only a non-empty result replaces _list and rewinds DocIndex, so the caller
                    // can index _list[0] right after a 0 return.
                    if (list.Count() > 0)
                    {
                        _list = list;
                        DocIndex = 0;
                        return 0;
                    }
                    return -1;
                }
                catch (Exception)
                {
                    Loading.Close();
                    return -1;
                }
            }
            else
            {
                Loading.Close();
                return -1;
            }
        }

        protected virtual void Search()
        {
            // Connectivity is checked before the number is read, so an offline device only gets
            // the no-connection message.
            if (WebAPI.IsWebAccessible())
            {
                string revCode = tbCode.Text;
                if (!string.IsNullOrEmpty(revCode))
                {

                    // This assigns the panel's visibility and branches on it in one step: an empty
                    // list hides the panel and goes to the loading branch below.
                    if (pnRevisions.Visible = (_list.Count > 0))
                    {
                        // The match ignores case. If "r-5" is typed while the panel shows header
                        // "R-5", the revision opens; any other number starts a new search instead.
                        if (revCode.ToUpper().Equals(_list.ToArray()[DocIndex].RevisionNo.ToUpper()))
                        {
                            LoadedRevision.Revision = _list.ToArray()[DocIndex];
                            LocationManager.LocationType = TargetLocation.Storehouse;
                            Switcher.Switch(10, this);
                        }
                        else
                        {
                            // After a successful load the first header is shown, and its number is
                            // written into tbCode, so the next Enter takes the opening branch
                            // above.
                            if (LoadHeaders() == 0)
                            {
                                pnRevisions.Visible = true;
                                ShowDocumentInCatalog(_list.ToArray()[DocIndex]);
                            }
                            else
                            {
                                System.Media.SystemSounds.Asterisk.Play();
                                string msg = string.Format("{0}:{1}", ResourceManager.GetResource("msgNoDocumentWithSuchNo","RevisionEntryForm","Няма документ с номер"), revCode);
                                // The panel is hidden, but _list still holds the earlier headers,
                                // so the next search sees a non-empty list and shows the panel
                                // again.
                                pnRevisions.Visible = false;
                                MessageBox.Show(msg);
                                tbCode.Text = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // Same load-or-report steps as the mismatch branch above, taken when no
                        // headers are held yet.
                        if (LoadHeaders() == 0)
                        {
                            pnRevisions.Visible = true;
                            ShowDocumentInCatalog(_list.ToArray()[DocIndex]);
                        }
                        else
                        {
                            System.Media.SystemSounds.Asterisk.Play();
                            string msg = string.Format("{0}:{1}", ResourceManager.GetResource("msgNoDocumentWithSuchNo", "RevisionEntryForm", "Няма документ с номер"), revCode);
                            pnRevisions.Visible = false;
                            MessageBox.Show(msg);
                            tbCode.Text = string.Empty;
                        }
                    }
                    
                  
                }
                else
                {
                    // An empty box sends no request.
                    System.Media.SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgNoDocumentNo", "RevisionEntryForm", "Не сте въвели номер на документ!"));
                }
            }
            else
            {
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgNoConnection", "RevisionEntryForm", "Нямате интернет връзка!"));
            }
        }

        protected virtual void ShowDocumentInCatalog(RevisionHeader header)
        {
            // The date is written as two-digit day, month and year separated by dots, after the
            // number and a slash.
            string revNoTitle = string.Format("{0}:{1} / {2:dd.MM.yy}",ResourceManager.GetResource("lblRevNo", "RevisionEntryForm", "Документ"), header.RevisionNo, header.RevisionDate);
            string comentTitle = string.Format("{0}:{1}",
                                    ResourceManager.GetResource("lbComent", "RevisionEntryForm", "Коментар"), header.Coment);
            lbRevNo.Text = revNoTitle;
            lbComent.Text = comentTitle;
            // Putting the header's number into tbCode and selecting it means Enter opens this
            // header, while typing replaces the whole number.
            tbCode.Text = header.RevisionNo;
            tbCode.Focus();
            tbCode.SelectAll();
        }

        private void tbCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                Search();
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            btnPrevClick();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            btnNextClick();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            btnBackClick();
        }

        private void tbCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A '^' key press is swallowed, so the character never reaches the revision number
            // text.
            if (e.KeyChar == '^')
            {
                e.Handled = true;
            }
        }

        protected virtual void btnPrevClick()
        {
            // At the first header nothing moves; the handler only reselects and refocuses the box.
            if (DocIndex > 0)
            {
                DocIndex--;
                ShowDocumentInCatalog(_list.ToArray()[DocIndex]);
            }
            tbCode.SelectAll();
            tbCode.Focus();
        }

        protected virtual void btnNextClick()
        {

            // Moves only if another header follows. With 3 headers and DocIndex 2, 3 > 3 is false,
            // so it stays on the last one.
            if (_list.Count > (DocIndex + 1))
            {
                DocIndex++;
                ShowDocumentInCatalog(_list.ToArray()[DocIndex]);
            }
            tbCode.SelectAll();
            tbCode.Focus();
        }

        protected virtual void btnBackClick()
        {
            // A new fMenu instance is created on every Back press.
            Switcher.Switch(new fMenu(), this);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.lblRevisionCodeDesc = new System.Windows.Forms.Label();
            this.lblRevisionDescription = new System.Windows.Forms.Label();
            this.pnRevisions = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.lbComent = new System.Windows.Forms.Label();
            this.lbRevNo = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.pnRevisions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbCode
            // 
            this.tbCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.tbCode.Location = new System.Drawing.Point(112, 37);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(199, 24);
            this.tbCode.TabIndex = 0;
            this.tbCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCode_KeyDown);
            this.tbCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCode_KeyPress);
            // 
            // lblRevisionCodeDesc
            // 
            this.lblRevisionCodeDesc.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblRevisionCodeDesc.Location = new System.Drawing.Point(6, 37);
            this.lblRevisionCodeDesc.Name = "lblRevisionCodeDesc";
            this.lblRevisionCodeDesc.Size = new System.Drawing.Size(106, 26);
            this.lblRevisionCodeDesc.Text = "Ревизия №:";
            // 
            // lblRevisionDescription
            // 
            this.lblRevisionDescription.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.lblRevisionDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lblRevisionDescription.Location = new System.Drawing.Point(94, 4);
            this.lblRevisionDescription.Name = "lblRevisionDescription";
            this.lblRevisionDescription.Size = new System.Drawing.Size(139, 32);
            this.lblRevisionDescription.Text = "Ревизия";
            // 
            // pnRevisions
            // 
            this.pnRevisions.BackColor = System.Drawing.Color.White;
            this.pnRevisions.Controls.Add(this.btnNext);
            this.pnRevisions.Controls.Add(this.btnPrev);
            this.pnRevisions.Controls.Add(this.lbComent);
            this.pnRevisions.Controls.Add(this.lbRevNo);
            this.pnRevisions.Location = new System.Drawing.Point(3, 65);
            this.pnRevisions.Name = "pnRevisions";
            this.pnRevisions.Size = new System.Drawing.Size(309, 160);
            this.pnRevisions.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnNext.Location = new System.Drawing.Point(249, 117);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(52, 35);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = ">";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnPrev.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.btnPrev.Location = new System.Drawing.Point(7, 117);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(52, 35);
            this.btnPrev.TabIndex = 2;
            this.btnPrev.Text = "<";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // lbComent
            // 
            this.lbComent.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbComent.Location = new System.Drawing.Point(8, 57);
            this.lbComent.Name = "lbComent";
            this.lbComent.Size = new System.Drawing.Size(293, 56);
            this.lbComent.Text = "Коментар";
            // 
            // lbRevNo
            // 
            this.lbRevNo.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lbRevNo.Location = new System.Drawing.Point(8, 7);
            this.lbRevNo.Name = "lbRevNo";
            this.lbRevNo.Size = new System.Drawing.Size(293, 50);
            this.lbRevNo.Text = "Номер:";
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnBack.Location = new System.Drawing.Point(6, 229);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(128, 38);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "Назад";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // RevisionEntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pnRevisions);
            this.Controls.Add(this.lblRevisionDescription);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.lblRevisionCodeDesc);
            this.Name = "RevisionEntryForm";
            this.Size = new System.Drawing.Size(315, 270);
            this.pnRevisions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
