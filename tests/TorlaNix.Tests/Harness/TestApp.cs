/*
 * Starts the replacement WMS server on a free port with data from seed.json, writes an App.config
 * beside the test assembly that points the client at it, then, on the shared UI thread, resets the
 * program's static state, registers the page types and shows the PageSwitcher window. The
 * constructor must run first; the helpers then read the page on screen, log in through it, look
 * straight into the server's data or send it raw HTTP requests. Dispose closes the windows on the
 * UI thread before it stops the server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using BasePackage.Models;
using TorlaNix.Controlls;
using TorlaNix.Models;
using TorlaNix.Pages;

namespace TorlaNix.Tests.Harness
{
    /// <summary>
    /// The program as a user starts it, in this process: the replacement WMS server on a free
    /// port, App.config pointing at it, the pages of CustomPackage and BasePackage registered as
    /// Program.Main does, and the PageSwitcher window with its LoginForm.
    /// </summary>
    public sealed class TestApp : IDisposable
    {
        /// <summary>
        /// The directory of the assembly that holds Classes, taken from its CodeBase URI; seed.json
        /// is read from there and App.config is written there.
        /// </summary>
        public static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(Classes).Assembly.CodeBase).LocalPath);

        public WmsServer.Server Server { get; private set; }
        public int Port { get; private set; }
        public string Host { get { return "http://127.0.0.1:" + Port + "/"; } }
        public PageSwitcher Main { get; private set; }

        public TestApp(string businessGroup = "0011", string userId = null, string host = null)
        {
            Port = WmsServer.Server.FreePort();
            Server = new WmsServer.Server(Path.Combine(Folder, "seed.json"));
            Server.Start(Port);
            // A given host replaces the local server's address in the config, so a test can point
            // the client elsewhere; a null userId leaves the UserId element empty.
            File.WriteAllText(Path.Combine(Folder, "App.config"), "<configuration><appSettings><Host>" + (host ?? Host) + "</Host><BussinesgroupId>" + businessGroup
                + "</BussinesgroupId><UserId>" + userId + "</UserId><Lang>BG</Lang><FontSize>0</FontSize></appSettings></configuration>");
            // Runs on the one UI thread, because the pages share this static state; everything is
            // reset before the PageSwitcher is created, so nothing from an earlier test reaches
            // the new window.
            Ui.Run(() =>
            {
                Dialogs.Clear();
                LocalData.IsApplicationRunning = true;
                LocalData.Clear();
                LocalData.AllForms.Clear();
                LoadedDocument.Document = null;
                LoadedRevision.Revision = null;
                RevisionShelf.CurrentShelf = null;
                LocationManager.Shelf = "DefaultShelf";
                Classes.List.Clear();
                // Every UserControl type from the CustomPackage assembly is added first, then
                // every one from BasePackage.
                foreach (var assembly in new[] { typeof(SaleDocumentFormCustom).Assembly, typeof(Classes).Assembly })
                    Classes.List.AddRange(assembly.GetTypes().Where(t => typeof(UserControl).IsAssignableFrom(t)));
                Main = new PageSwitcher();
                Main.Show();
                Ui.Pump();
            });
        }

        /// <summary>The page on screen.</summary>
        public Control Page { get { return Main.pHolder.Controls[0]; } }

        public T PageAs<T>() where T : Control
        {
            return Expect(Page as T, typeof(T).Name);
        }

        private static T Expect<T>(T value, string what) where T : class
        {
            // A missing or wrongly typed value fails the test with a message such as "expected
            // LoginForm".
            Xunit.Assert.True(value != null, "expected " + what);
            return value;
        }

        /// <summary>Logs in on the LoginForm on screen and returns the menu.</summary>
        public fMenu Login(string userId, string password)
        {
            var login = PageAs<LoginForm>();
            // First throws if the combo box holds no user with that Id, so a wrong id fails before
            // any login is tried.
            login.cmbUsers.SelectedItem = login.cmbUsers.Items.Cast<User>().First(u => u.Id == userId);
            login.tbPassword.Text = password;
            Ui.Click(login.btnLogin);
            return PageAs<fMenu>();
        }

        /// <summary>A document line as the server holds it.</summary>
        public WmsServer.DocumentLine Line(string number, string item)
        {
            // First throws when the document number or the item is absent from the server's data.
            return Server.Data.Documents.First(d => d.DocumentNo == number).Lines.First(l => l.ItemId == item);
        }

        /// <summary>What the server holds of an item on a shelf.</summary>
        public decimal Stock(string item, string shelf, string businessGroup = "0011")
        {
            return Server.Data.Stock.First(s => s.Bg == businessGroup && s.ItemId == item && s.Shelf == shelf).Quantity;
        }

        /// <summary>A GET against the server, as the client's WebAPI.Call makes it.</summary>
        public string Get(string pathAndQuery)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(Host + pathAndQuery);
        }

        public string Post(string path, object body)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(Host + path, Newtonsoft.Json.JsonConvert.SerializeObject(body));
            }
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                Main.Close();
                Main.Dispose();
                Loading.Close();
                Ui.Pump();
            });
            // The server is stopped only after the UI work has finished, outside Ui.Run.
            Server.Stop();
        }
    }
}
