/*
 * Shows a settings page where the user edits the server host, the port and a text size offset from
 * -2 to +2. OnLoad fills the fields from AppSetings.Settings, and the radio handler keeps the
 * chosen offset in prFontSize. SaveSettings writes the host URL and font size back, points WebAPI
 * at the new host, reloads the settings, returns to LoginForm and runs the update check. The Save
 * button and the Enter key both lead to SaveSettings; Cancel only returns to LoginForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TorlaNix.Controlls;
using System.Xml;
using System.Reflection;
using System.IO;

namespace TorlaNix.Pages
{
    /// <summary>
    /// Форма за получаване на адрес и порт на хоста
    /// </summary>
    public class fSettings : fBase
    {
        /// <summary>
        /// Offset from -2 to 2 set by fontSizeSmall_CheckedChanged; OnLoad checks a radio button,
        /// which fires that handler, so this holds the loaded value before any save.
        /// </summary>
        private int prFontSize;
        public Button btnSave;
        public Button btnExit;
        public Label lblFontSize;
        public RadioButton rbFontSizeM2;
        public RadioButton rbFontSizeM1;
        public RadioButton rbFontSizeE0;
        public RadioButton rbFontSizeP1;
        public RadioButton rbFontSizeP2;
        public Panel pFontSize;
        public TextBox edPort;
        public Label lblSeparator;
        public TextBox edHost;
        public Label lblServerSettings;

        private System.ComponentModel.IContainer components = null;


        public fSettings()
        {
            InitializeComponent();
            // When the application is not running, only the controls are built, with no settings
            // loaded.
            if (LocalData.IsApplicationRunning == false) { return; }
            WMSUtils.DoInitializeForm(this);
            OnLoad();
        }

        /// <summary>
        /// Извиква се при зареждане на формата
        /// </summary>
        protected virtual void OnLoad()
        {
            if (!string.IsNullOrEmpty(AppSetings.Settings.Host))
            {
                try
                {
                    this.edHost.Text = AppSetings.Settings.Host.Split(new char[] { '/' })[2];
                    // If the stored host has no port, this throws and the catch leaves edHost
                    // holding the whole name with edPort empty.
                    this.edPort.Text = this.edHost.Text.Split(new char[] { ':' })[1];
                    this.edHost.Text = this.edHost.Text.Split(new char[] { ':' })[0];
                }
                catch (Exception) { }
            }

            // Any value other than -2, -1, 1 or 2 selects the 0 button.
            if (AppSetings.Settings.FontSize == -2) rbFontSizeM2.Checked = true;
            else if (AppSetings.Settings.FontSize == -1) rbFontSizeM1.Checked = true;
            else if (AppSetings.Settings.FontSize == 1) rbFontSizeP1.Checked = true;
            else if (AppSetings.Settings.FontSize == 2) rbFontSizeP2.Checked = true;
            else rbFontSizeE0.Checked = true;


            this.edHost.SelectAll();
            this.edHost.Focus();
        }

        /// <summary>
        /// Записва настройките взети от полетата във формата
        /// </summary>
        protected virtual void SaveSettings()
        {
            Loading.Start();
            // Processes pending window messages so the loading indicator can paint before the
            // synchronous work below.
            Application.DoEvents();
            // ако полетата не са празни
            if (!string.IsNullOrEmpty(edHost.Text)
                && !string.IsNullOrEmpty(edPort.Text))
            {
                // записване в конфигурационеият файл
                string host = "http://" + edHost.Text + ":" + edPort.Text + "/";

                AppSetings.WriteNodeValue("Host", host);
                AppSetings.WriteNodeValue("FontSize", prFontSize.ToString());

                WebAPI.UrlHost = host;
                // Смяна на хоста в Updater-a
                SetHostToUpdater(host);

                // Reloads after the writes so AppSetings.Settings holds the new values for the
                // login form.
                AppSetings.LoadSettings();

                Loading.Close();
                Switcher.Switch(new LoginForm(), this);
                WMSUtils.CheckForUpdate();
            }
            else // ако поне едно от полетата е празно
            {
                // The indicator is closed on this path too, before the sound and message box.
                Loading.Close();
                System.Media.SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgEmptyField", "HostRequestForm", "Попълнете полетата!"));
            }
        }

        /// <summary>
        /// Задава host-а в Updater-а
        /// </summary>
        protected virtual void SetHostToUpdater(string host)
        {
            // Loads UpdaterApp.config from the assembly folder and takes the url of the first
            // "service" node under the root's first child. Any exception, such as a missing file
            // or node, is swallowed.
            try
            {
                string updateConfigFilePath = string.Format("{0}\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase), "UpdaterApp.config");

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external resources referenced by the XML are not fetched while
                // loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(updateConfigFilePath);
                String xmlUpdateWebServiceUrl = String.Empty;
                XmlNode appsettingsCollection = xmlDoc.DocumentElement.FirstChild;
                XmlNodeList childNodes = appsettingsCollection.ChildNodes;

                foreach (XmlNode node in childNodes)
                {
                    if (node.Name == "service")
                    {
                        xmlUpdateWebServiceUrl = node.Attributes["url"].Value;
                        break;
                    }
                }

                string port = xmlUpdateWebServiceUrl.Split(new char[] { ':' })[2];
                string hostName = host.Substring(0, host.LastIndexOf(':'));
                string newUrl = String.Format("{0}:{1}", hostName, port);
            }
            catch (Exception)
            {

            }
        }

        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            this.SaveSettings();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Switcher.Switch(new LoginForm(), this);
        }

        private void fontSizeSmall_CheckedChanged(object sender, EventArgs e)
        {
            // All five buttons share this handler, and CheckedChanged also fires on the button
            // being cleared, so both sender and Checked are tested.
            if (sender == rbFontSizeM2 && rbFontSizeM2.Checked) prFontSize = -2;
            else if (sender == rbFontSizeM1 && rbFontSizeM1.Checked) prFontSize = -1;
            else if (sender == rbFontSizeE0 && rbFontSizeE0.Checked) prFontSize = 0;
            else if (sender == rbFontSizeP1 && rbFontSizeP1.Checked) prFontSize = 1;
            else if (sender == rbFontSizeP2 && rbFontSizeP2.Checked) prFontSize = 2;
        }

        private void HostRequestForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves in the same way as the Save button.
            if (e.KeyCode == Keys.Return)
            {
                this.SaveSettings();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required by the Windows Forms designer.
        /// It must be the same as what was used to create the designer 
        /// you use to edit this form.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.rbFontSizeM2 = new System.Windows.Forms.RadioButton();
            this.rbFontSizeM1 = new System.Windows.Forms.RadioButton();
            this.rbFontSizeE0 = new System.Windows.Forms.RadioButton();
            this.rbFontSizeP1 = new System.Windows.Forms.RadioButton();
            this.rbFontSizeP2 = new System.Windows.Forms.RadioButton();
            this.pFontSize = new System.Windows.Forms.Panel();
            this.edPort = new System.Windows.Forms.TextBox();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.edHost = new System.Windows.Forms.TextBox();
            this.lblServerSettings = new System.Windows.Forms.Label();
            this.pFontSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnSave.Location = new System.Drawing.Point(23, 219);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(126, 42);
            this.btnSave.TabIndex = 57;
            this.btnSave.Text = "Запиши";
            this.btnSave.Click += new System.EventHandler(this.btnSaveSettings_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnExit.Location = new System.Drawing.Point(162, 219);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 42);
            this.btnExit.TabIndex = 58;
            this.btnExit.Text = "Откажи";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblFontSize
            // 
            this.lblFontSize.BackColor = System.Drawing.Color.Transparent;
            this.lblFontSize.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblFontSize.ForeColor = System.Drawing.Color.FromArgb(0, 128, 255);
            this.lblFontSize.Location = new System.Drawing.Point(16, 75);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(238, 20);
            this.lblFontSize.Text = "Големина на текста";
            // 
            // rbFontSizeM2
            // 
            this.rbFontSizeM2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.rbFontSizeM2.Location = new System.Drawing.Point(15, 4);
            this.rbFontSizeM2.Name = "rbFontSizeM2";
            this.rbFontSizeM2.Size = new System.Drawing.Size(46, 15);
            this.rbFontSizeM2.TabIndex = 4;
            this.rbFontSizeM2.TabStop = false;
            this.rbFontSizeM2.Tag = "";
            this.rbFontSizeM2.Text = "-2";
            this.rbFontSizeM2.CheckedChanged += new System.EventHandler(this.fontSizeSmall_CheckedChanged);
            // 
            // rbFontSizeM1
            // 
            this.rbFontSizeM1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.rbFontSizeM1.Location = new System.Drawing.Point(67, 4);
            this.rbFontSizeM1.Name = "rbFontSizeM1";
            this.rbFontSizeM1.Size = new System.Drawing.Size(47, 15);
            this.rbFontSizeM1.TabIndex = 5;
            this.rbFontSizeM1.TabStop = false;
            this.rbFontSizeM1.Tag = "";
            this.rbFontSizeM1.Text = "-1";
            this.rbFontSizeM1.CheckedChanged += new System.EventHandler(this.fontSizeSmall_CheckedChanged);
            // 
            // rbFontSizeE0
            // 
            this.rbFontSizeE0.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.rbFontSizeE0.Location = new System.Drawing.Point(120, 4);
            this.rbFontSizeE0.Name = "rbFontSizeE0";
            this.rbFontSizeE0.Size = new System.Drawing.Size(46, 15);
            this.rbFontSizeE0.TabIndex = 6;
            this.rbFontSizeE0.TabStop = false;
            this.rbFontSizeE0.Tag = "";
            this.rbFontSizeE0.Text = " 0";
            this.rbFontSizeE0.CheckedChanged += new System.EventHandler(this.fontSizeSmall_CheckedChanged);
            // 
            // rbFontSizeP1
            // 
            this.rbFontSizeP1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.rbFontSizeP1.Location = new System.Drawing.Point(172, 4);
            this.rbFontSizeP1.Name = "rbFontSizeP1";
            this.rbFontSizeP1.Size = new System.Drawing.Size(46, 15);
            this.rbFontSizeP1.TabIndex = 7;
            this.rbFontSizeP1.TabStop = false;
            this.rbFontSizeP1.Tag = "";
            this.rbFontSizeP1.Text = "+1";
            this.rbFontSizeP1.CheckedChanged += new System.EventHandler(this.fontSizeSmall_CheckedChanged);
            // 
            // rbFontSizeP2
            // 
            this.rbFontSizeP2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.rbFontSizeP2.Location = new System.Drawing.Point(224, 4);
            this.rbFontSizeP2.Name = "rbFontSizeP2";
            this.rbFontSizeP2.Size = new System.Drawing.Size(46, 15);
            this.rbFontSizeP2.TabIndex = 8;
            this.rbFontSizeP2.TabStop = false;
            this.rbFontSizeP2.Tag = "";
            this.rbFontSizeP2.Text = "+2";
            this.rbFontSizeP2.CheckedChanged += new System.EventHandler(this.fontSizeSmall_CheckedChanged);
            // 
            // pFontSize
            // 
            this.pFontSize.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pFontSize.Controls.Add(this.rbFontSizeP2);
            this.pFontSize.Controls.Add(this.rbFontSizeP1);
            this.pFontSize.Controls.Add(this.rbFontSizeE0);
            this.pFontSize.Controls.Add(this.rbFontSizeM1);
            this.pFontSize.Controls.Add(this.rbFontSizeM2);
            this.pFontSize.Location = new System.Drawing.Point(16, 100);
            this.pFontSize.Name = "pFontSize";
            this.pFontSize.Size = new System.Drawing.Size(286, 25);
            this.pFontSize.Tag = "";
            // 
            // edPort
            // 
            this.edPort.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.edPort.Location = new System.Drawing.Point(232, 48);
            this.edPort.Name = "edPort";
            this.edPort.Size = new System.Drawing.Size(70, 24);
            this.edPort.TabIndex = 54;
            // 
            // lblSeparator
            // 
            this.lblSeparator.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblSeparator.Location = new System.Drawing.Point(220, 52);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(6, 20);
            this.lblSeparator.Text = ":";
            // 
            // edHost
            // 
            this.edHost.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.edHost.Location = new System.Drawing.Point(16, 48);
            this.edHost.Name = "edHost";
            this.edHost.Size = new System.Drawing.Size(198, 24);
            this.edHost.TabIndex = 5;
            // 
            // lblServerSettings
            // 
            this.lblServerSettings.BackColor = System.Drawing.Color.Transparent;
            this.lblServerSettings.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblServerSettings.ForeColor = System.Drawing.Color.FromArgb(0, 128, 255);
            this.lblServerSettings.Location = new System.Drawing.Point(16, 25);
            this.lblServerSettings.Name = "lblServerSettings";
            this.lblServerSettings.Size = new System.Drawing.Size(238, 20);
            this.lblServerSettings.Text = "Връзка със сървъра";
            // 
            // fSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblFontSize);
            this.Controls.Add(this.pFontSize);
            this.Controls.Add(this.edPort);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.edHost);
            this.Controls.Add(this.lblServerSettings);
            this.Name = "fSettings";
            this.Size = new System.Drawing.Size(315, 270);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HostRequestForm_KeyDown);
            this.pFontSize.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
