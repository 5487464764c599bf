/*
 * Runs the login screen: on construction it fills the language, business group and user lists from
 * saved settings and web API calls, then checks the entered password against the server. Business
 * groups and users arrive as XML and are parsed into Businessgroup and User rows bound to the
 * combo boxes, and changing the group reloads its users. A successful login stores the user and
 * group in LocalData, reloads the form list, saves the choices to AppSetings so the next start
 * preselects them, and switches to fMenu. All steps are protected virtual, so a derived form can
 * replace any one of them.
 */
using BasePackage.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Xml;
using TorlaNix.Systems;
using TorlaNix.Controlls;
using TorlaNix.Models;
using TorlaNix.Properties;
using System.Media;

namespace TorlaNix.Pages
{
    public partial class LoginForm : fBase
    {
        public LoginForm()
        {
            InitializeComponent();

            // When LocalData.IsApplicationRunning is false, only the designer layout is built: no
            // data is loaded, no translation is applied and the splash screen is left as it is.
            if (!LocalData.IsApplicationRunning) return;
                WMSUtils.DoInitializeForm(this);
                ControlLoad();
            if (SplashScreen.Assigned()) SplashScreen.Free();
        }

        /// <summary>
        /// Order matters: the language is selected first, then business groups are bound, and users
        /// are loaded only when the saved BussinesgroupId matches a downloaded group. If nothing
        /// matches, the user list keeps whatever it already holds.
        /// </summary>
        protected virtual void ControlLoad()
        {
            LanguagesLoad();

            if (!string.IsNullOrEmpty(AppSetings.Settings.Lang))
            {
                cmbLang.SelectedIndex = cmbLang.Items.IndexOf(AppSetings.Settings.Lang);
            }

            // A null result means the download failed and an error was already shown, so the combo
            // boxes stay unbound and btnLoginClick later refuses to log in.
            var data = LoadBussinesgroups();

            if (data != null)
            {
                cmbBGroups.DataSource = data;
                cmbBGroups.DisplayMember = "Name";

                var defBussinesgroup = data.Where(b => b.Id == AppSetings.Settings.BussinesgroupId).FirstOrDefault();

                if (defBussinesgroup != null)
                {
                    // IndexOf finds the item because defBussinesgroup is the same object taken
                    // from the list just bound as the DataSource.
                    cmbBGroups.SelectedIndex = cmbBGroups.Items.IndexOf(defBussinesgroup);

                    var dataUsers = LoadUsersByBG(defBussinesgroup.Id);

                    cmbUsers.DataSource = dataUsers;
                    cmbUsers.DisplayMember = "Name";

                    var defUser = dataUsers.Where(b => b.Id == AppSetings.Settings.UserId).FirstOrDefault();

                    if (defUser != null) cmbUsers.SelectedIndex = cmbUsers.Items.IndexOf(defUser);

                }
            }
            tbPassword.Focus();
        }

        #region Virtual Methodss

        /// <summary>
        /// Builds one Businessgroup per "Businessgroup" element, copying its "Id" and "Name" child
        /// texts and ignoring other children. For example, a group element with Id 5 and Name Sofia
        /// becomes a row with Id "5" and Name "Sofia". Any call or parse failure shows a message
        /// and returns null.
        /// </summary>
        protected virtual List<Businessgroup> LoadBussinesgroups()
        {
            // The loading indicator starts only when no splash screen is up, but it is closed on
            // every path. DoEvents lets the screen repaint before the blocking web call.
            if (!SplashScreen.Assigned()) Loading.Start();
            Application.DoEvents();

            List<Businessgroup> result = new List<Businessgroup>();
            string url = string.Format("{0}api/Account/GetAllBusinessgroups", WebAPI.UrlHost);

            try
            {
                string ret = WebAPI.Call(url);

                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(ret);

                XmlNodeList nodeList = xdoc.DocumentElement.GetElementsByTagName("Businessgroup");

                foreach (XmlNode node in nodeList)
                {
                    XmlNodeList childItems = node.ChildNodes;

                    Businessgroup row = new Businessgroup();

                    foreach (XmlNode childItem in childItems)
                    {
                        switch (childItem.Name)
                        {
                            case "Id":
                                row.Id = childItem.InnerText;
                                break;
                            case "Name":
                                row.Name = childItem.InnerText;
                                break;
                        }
                    }

                    result.Add(row);

                }

                Loading.Close();

                return result;

            }
            catch (Exception)
            {
                Loading.Close();
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgDownloadError", "LoginForm", "Има проблем с изтеглянето на данните!"));
                return null;
            }
        }

        /// <summary>
        /// Parses "User" elements into rows the same way LoadBussinesgroups does. On a malformed
        /// answer it shows the download error and returns an empty list, so the user box empties
        /// and login is blocked. An exception from WebAPI.Call is not caught here.
        /// </summary>
        protected virtual List<User> LoadUsersByBG(string bussinensGroup)
        {

            List<User> result = new List<User>();
            string url = string.Format("{0}api/Account/GetUsers?businessgroupId={1}", WebAPI.UrlHost, bussinensGroup);
            string ret = WebAPI.Call(url);

            XmlDocument xdoc = new XmlDocument();
            try
            {
                xdoc.LoadXml(ret);
            }
            catch (Exception)
            {
                Loading.Close();
                SystemSounds.Asterisk.Play();
                MessageBox.Show(ResourceManager.GetResource("msgDownloadError", "LoginForm", "Има проблем с изтеглянето на данните!"));
                return result;
            }

            XmlNodeList nodeList = xdoc.DocumentElement.GetElementsByTagName("User");

            foreach (XmlNode node in nodeList)
            {
                XmlNodeList childItems = node.ChildNodes;

                User row = new User();

                foreach (XmlNode childItem in childItems)
                {
                    switch (childItem.Name)
                    {
                        case "Id":
                            row.Id = childItem.InnerText;
                            break;
                        case "Name":
                            row.Name = childItem.InnerText;
                            break;
                    }
                }

                result.Add(row);

            }

            return result;
        }

        /// <summary>
        /// Reads the login answer by child position: child 0 gives ConfirmQtyScan, child 1 gives
        /// DefaultShelf and child 2 gives the validity flag. Any call or parse exception passes up
        /// to CheckLogIn, which closes the indicator and shows the download error.
        /// </summary>
        protected virtual bool LogIn(string userId, string bussinesGroup, string password)
        {
            Loading.Start();
            Application.DoEvents();

            #region Permission

            // The password goes in the request body, so that it shows in no address or log.
            string url = string.Format("{0}api/Master/Login?userId={1}&businessgroup={2}&deviceId={3}", WebAPI.UrlHost, userId, bussinesGroup, Device.GetDeviceID());
            // Uri.EscapeDataString keeps characters such as '&' or '=' in the password from
            // splitting the form field.
            string loginAnswer = WebAPI.CallPost(url, "password=" + Uri.EscapeDataString(password));

            XmlDocument loginDoc = new XmlDocument();
            loginDoc.LoadXml(loginAnswer);

            bool validUser = bool.Parse(loginDoc.DocumentElement.ChildNodes[2].InnerText);
            LocalData.ConfirmQtyScan = int.Parse(loginDoc.DocumentElement.ChildNodes[0].InnerText);
            LocalData.DefaultShelf = loginDoc.DocumentElement.ChildNodes[1].InnerText;
            #endregion

            #region Open Forms

            url = string.Format("{0}api/Master/GetAllForms", WebAPI.UrlHost);

            string formsAnswer = WebAPI.Call(url);

            XmlDocument formsDoc = new XmlDocument();
            formsDoc.LoadXml(formsAnswer);

            // Clearing first keeps a repeated login from adding the form list twice.
            LocalData.AllForms.Clear();
            for (int i = 0; i < formsDoc.DocumentElement.ChildNodes.Count; i++)
            {
                // Each node holds four '^'-separated fields: caption, form class, numeric Id and
                // numeric IsCustom flag. For example, "Receipt^fReceipt^3^0" gives Caption
                // "Receipt", FormClass "fReceipt", Id 3 and IsCustom 0.
                string[] valuses = formsDoc.DocumentElement.ChildNodes[i].InnerText.Split('^');

                FormModel model = new FormModel();
                model.Caption = valuses[0];
                model.FormClass = valuses[1];
                model.Id = int.Parse(valuses[2]);
                model.IsCustom = int.Parse(valuses[3]);
                LocalData.AllForms.Add(model);
            }

            #endregion

            Loading.Close();

            return validUser;
        }

        /// <summary>
        /// An empty password is rejected before any request is made. A wrong password shows a
        /// message and selects the typed text so it can be overwritten at once.
        /// </summary>
        protected virtual void CheckLogIn()
        {
            Businessgroup bGroup = (Businessgroup)cmbBGroups.SelectedItem;
            User user = (User)cmbUsers.SelectedItem;
            string password = tbPassword.Text;

            if (!string.IsNullOrEmpty(password))
            {
                bool validUser;
                try
                {
                    validUser = LogIn(user.Id, bGroup.Id, password);
                }
                catch (Exception)
                {
                    Loading.Close();
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgDownloadError", "LoginForm", "Има проблем с изтеглянето на данните!"));
                    return;
                }
                if (validUser)
                {
                    // These LocalData values are set only after the server confirms the user, so
                    // later forms see a confirmed session.
                    LocalData.User_Id = user.Id;
                    LocalData.BussinesGroup_Id = bGroup.Id;

                    #region Save session values

                    // Saving these values lets ControlLoad preselect the same group, user and
                    // language on the next start.
                    AppSetings.WriteNodeValue("BussinesgroupId", ((Businessgroup)cmbBGroups.SelectedItem).Id);
                    AppSetings.WriteNodeValue("UserId", ((User)cmbUsers.SelectedItem).Id);
                    AppSetings.WriteNodeValue("Lang", (string)cmbLang.SelectedItem);

                    #endregion

                    Switcher.Switch(new fMenu(), this);

                }
                else
                {
                    SystemSounds.Asterisk.Play();
                    MessageBox.Show(ResourceManager.GetResource("msgWrongPassword", "LoginForm", "Грешна парола!"));
                    tbPassword.SelectAll();
                }
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show(Resources.MissingPassword);
            }
        }

        protected virtual void LanguagesLoad()
        {
            cmbLang.DataSource = Constants.Languages;
        }
        #endregion

        #region Buttons

        private void btnLogin_Click(object sender, EventArgs e)
        {
            btnLoginClick();
        }

        #endregion

        #region OnChange

        private void cmbBGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbBGroupsSelectedIndexChanged();
        }

        private void cmbUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbUsersSelectedIndexChanged();
        }
        #endregion

        #region KeyDown

        private void tbPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnLoginClick();
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            btnSettingsClick();
        }
        #endregion

        private void cmbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbLangSelectedIndexChanged();
        }

        private void LoginForm_Resize(object sender, EventArgs e)
        {
            
        }

        protected virtual void btnLoginClick()
        {
            // Both lists must hold items, because CheckLogIn casts the selected items without
            // checking them. An empty list means a download failed.
            if (cmbBGroups.Items.Count > 0 && cmbUsers.Items.Count > 0)
            {
                CheckLogIn();
            }
            else
            {
                SystemSounds.Asterisk.Play();
                MessageBox.Show("Има проблем с изтеглянето на данните.Пренастройте или рестартирайте приложението!");
            }
        }

        /// <summary>
        /// Rebinding the user list to the new group's users drops the previous user selection.
        /// Focus then goes to the password box.
        /// </summary>
        protected virtual void cmbBGroupsSelectedIndexChanged()
        {
            if (!SplashScreen.Assigned()) Loading.Start();
            Application.DoEvents();

            Businessgroup bGroup = (Businessgroup)cmbBGroups.SelectedItem;

            var dataUsers = LoadUsersByBG(bGroup.Id);

            cmbUsers.DataSource = dataUsers;
            cmbUsers.DisplayMember = "Name";

            tbPassword.Focus();
            Loading.Close();
        }

        protected virtual void cmbUsersSelectedIndexChanged()
        {
            tbPassword.Focus();
        }

        protected virtual void btnSettingsClick()
        {
            Switcher.Switch(new fSettings(), this);
        }

        /// <summary>
        /// Loads the resource strings for the chosen language and re-translates every control on
        /// this form at once. Selecting the saved language in ControlLoad raises this handler too.
        /// </summary>
        protected virtual void cmbLangSelectedIndexChanged()
        {
            if (!SplashScreen.Assigned()) Loading.Start();
            Application.DoEvents();

            string selectedLang = (string)cmbLang.SelectedItem;

            ResourceManager.LoadResources(selectedLang);
            WMSUtils.DoControlTransation(this, this);

            Loading.Close();
        }
    }
}
