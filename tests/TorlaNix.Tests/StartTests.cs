/*
 * Drives the login page, menu, settings page and language choice through the Harness helpers
 * against the test server that TestApp starts. Each check looks at both what the pages show and
 * the static session in LocalData. Each test except the last owns a TestApp in a using block, so
 * its server and pages end with the test. All page work runs inside Ui.Run. Assertions read the
 * dialogs captured by Dialogs, the current page from app.Page, and the log written in
 * TestApp.Folder. The last test calls WebAPI.Call directly, without any TestApp.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Pages;
using TorlaNix.Tests.Harness;
using Xunit;

namespace TorlaNix.Tests
{
    /// <summary>
    /// Start, login, menu, settings and languages, as a worker uses them in the running program.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void LoginShowsTheServersGroupsAndUsersAndTheRightPasswordOpensTheMenu()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var login = app.PageAs<LoginForm>();
                    // The server's two business groups must be listed in this order, compared by
                    // Id.
                    Assert.Equal(new[] { "0011", "0022" }, login.cmbBGroups.Items.Cast<TorlaNix.Models.Businessgroup>().Select(b => b.Id));
                    // Only a lower bound is checked, so extra users in the test data do not break
                    // the test.
                    Assert.True(login.cmbUsers.Items.Count >= 2);
                    app.Login("1", "1111");
                    // A successful login fills the session with the user and the first group's Id.
                    Assert.Equal("1", LocalData.User_Id);
                    Assert.Equal("0011", LocalData.BussinesGroup_Id);
                    // In the first group, form 6 maps to PurchaseDocumentFormCustom; after logging
                    // in to the second group it resolves to another class.
                    Assert.Contains(LocalData.AllForms, f => f.Id == 6 && f.FormClass == "PurchaseDocumentFormCustom");
                });
            }
        }

        [Fact]
        public void AWrongOrEmptyPasswordIsRefused()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var login = app.PageAs<LoginForm>();
                    login.tbPassword.Text = "";
                    // An empty password is refused with the resource message before anything else
                    // happens.
                    Ui.Click(login.btnLogin);
                    Assert.Equal(Properties.Resources.MissingPassword, Dialogs.Last);
                    Ui.Scan(login.tbPassword, "9999");
                    // A wrong password keeps the login page current and leaves no user in the
                    // session.
                    Assert.Equal("Грешна парола!", Dialogs.Last);
                    Assert.Same(login, app.Page);
                    Assert.Null(LocalData.User_Id);
                });
            }
        }

        [Fact]
        public void AServerThatStopsAnsweringIsReportedOnTheLoginPageWithNoPasswordInTheLog()
        {
            string log = Path.Combine(TestApp.Folder, "TorlaNix.log");
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var login = app.PageAs<LoginForm>();
                    // The server is stopped after the page has loaded its groups, so only the
                    // login call itself fails.
                    app.Server.Stop();
                    // The log is removed first so the checks below see only lines from this failed
                    // login.
                    File.Delete(log);
                    Ui.Scan(login.tbPassword, "1111");
                    Assert.Equal("Има проблем с изтеглянето на данните!", Dialogs.Last);
                    Assert.Contains("api/Master/Login?", File.ReadAllText(log));
                    // The log must name the login endpoint but must never contain the text
                    // password.
                    Assert.DoesNotContain("password", File.ReadAllText(log));
                    // No LoadingForm may stay visible after the failure.
                    Assert.False(Application.OpenForms.OfType<TorlaNix.Forms.LoadingForm>().Any(f => f.Visible));

                    // Another group's users cannot be loaded either, and Enter then asks to set up again.
                    Dialogs.Clear();
                    // Choosing the second group reloads its users from the stopped server, which
                    // gives exactly one error dialog and an empty user list.
                    login.cmbBGroups.SelectedIndex = 1;
                    Assert.Equal(new[] { "Има проблем с изтеглянето на данните!" }, Dialogs.Seen);
                    Assert.Empty(login.cmbUsers.Items);
                    // With no users loaded, Enter asks the user to reconfigure instead of trying a
                    // login.
                    Ui.Scan(login.tbPassword, "3333");
                    Assert.StartsWith("Има проблем с изтеглянето на данните.Пренастройте", Dialogs.Last);
                    Assert.Same(login, app.Page);
                    Assert.Null(LocalData.User_Id);
                });
            }
        }

        [Fact]
        public void TheMenuKeysOpenTheirPagesAndLogoutClearsTheSession()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var menu = app.Login("1", "1111");
                    // Menu keys "1" to "4" must open these page types, in this order.
                    var expected = new[] { typeof(fGetPurchaseForm), typeof(GetSalesForm), typeof(RevisionEntryForm), typeof(RelocationMenu) };
                    for (int i = 0; i < expected.Length; i++)
                    {
                        Ui.Type(menu, (i + 1).ToString());
                        Assert.IsType(expected[i], app.Page);
                        // A fresh fMenu replaces each opened page so the next key goes to a menu,
                        // and menu is reassigned so the logout below uses the current one.
                        Switcher.Switch(menu = new fMenu(), (UserControl)app.Page);
                    }
                    Ui.Click(menu.btnLogout);
                    Assert.IsType<LoginForm>(app.Page);
                    Assert.Null(LocalData.User_Id);

                    // The next login works with its own group's forms.
                    var login = app.PageAs<LoginForm>();
                    // Index 1 is the second group, "0022" by the order checked in the first test.
                    login.cmbBGroups.SelectedIndex = 1;
                    app.Login("3", "3333");
                    // With the second group logged in, form 6 now creates fSelectItemPurchaseForm,
                    // and the page is disposed afterwards.
                    using (var page = Classes.CreateClass(6))
                        Assert.IsType<fSelectItemPurchaseForm>(page);
                });
            }
        }

        [Fact]
        public void SettingsAreSavedToAppConfigAndTakeEffectAtOnce()
        {
            // The program starts pointed at a port where no server answers.
            using (var app = new TestApp(host: "http://127.0.0.1:" + WmsServer.Server.FreePort() + "/"))
            {
                app.Server.Data.Update.UpdateAccess = 0;
                Ui.Run(() =>
                {
                    // With nothing answering on the start port, no groups load.
                    Assert.Equal(0, app.PageAs<LoginForm>().cmbBGroups.Items.Count);
                    Ui.Click(app.PageAs<LoginForm>().btnSettings);
                    var settings = app.PageAs<fSettings>();
                    Assert.Equal("127.0.0.1", settings.edHost.Text);
                    // Only the port is changed, because the host already matches the test server.
                    settings.edPort.Text = app.Port.ToString();
                    settings.rbFontSizeP2.Checked = true;
                    Ui.Click(settings.btnSave);

                    // Saving applies the new URL to WebAPI at once and reloads the groups from the
                    // server that now answers.
                    Assert.Equal(app.Host, WebAPI.UrlHost);
                    Assert.Equal(2, app.PageAs<LoginForm>().cmbBGroups.Items.Count);
                    // Font size option 2 adds 2 points to the base size of 14 on newly built
                    // menus.
                    Assert.Equal(14F + 2, new fMenu().btnGetStocks.Font.Size);

                    // Read back as at the next start.
                    AppSetings.Settings = new Models.Setings();
                    // Settings is replaced with an empty object before loading, so these values
                    // can only come from the saved config.
                    AppSetings.LoadSettings();
                    Assert.Equal(app.Host, AppSetings.Settings.Host);
                    Assert.Equal(2, AppSetings.Settings.FontSize);
                });
            }
        }

        [Fact]
        public void AChosenLanguageRenamesThePagesControls()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var login = app.PageAs<LoginForm>();
                    // Choosing a language renames the labels at once, before any login.
                    login.cmbLang.SelectedItem = "ENG";
                    Assert.Equal("Business group", login.lblBGroupDesc.Text);
                    var menu = app.Login("1", "1111");
                    Assert.Equal("(3) Revision", menu.btnRevision.Text);
                    // The main window's caption is translated too.
                    Assert.Equal("TorlaNix - Menu", app.Main.lblCaption.Text);
                    login = new LoginForm();
                    // A new login page takes the menu's place so the language can be switched
                    // twice more.
                    Switcher.Switch(login, menu);
                    login.cmbLang.SelectedItem = "DEU";
                    Assert.Equal("Geschäftsbereich", login.lblBGroupDesc.Text);
                    login.cmbLang.SelectedItem = "BG";
                    Assert.Equal("Бизнес група", login.lblBGroupDesc.Text);
                    // Going back to BG also gives Bulgarian texts on the next menu.
                    Assert.Equal("(3) Ревизия", app.Login("1", "1111").btnRevision.Text);
                });
            }
        }

        [Fact]
        public void AFailedServerCallIsWrittenToTheLogBesideTheProgram()
        {
            string log = Path.Combine(TestApp.Folder, "TorlaNix.log");
            // The log is removed so only this call's entry is checked.
            File.Delete(log);
            string url = "http://127.0.0.1:" + WmsServer.Server.FreePort() + "/api/Account/GetUsers";
            // A call to a port where nothing listens returns an empty string instead of throwing,
            // and logs the URL in brackets.
            Assert.Equal("", WebAPI.Call(url));
            Assert.Contains("WebAPI.Call [" + url + "]", File.ReadAllText(log));
        }
    }
}
