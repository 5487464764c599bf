/*
 * Drives the receiving screens end to end against a local test server and checks both the page
 * state and the records the server holds afterwards. Each test logs in through Run, reaches the
 * document list from the menu, opens a document and then types, scans, clicks and presses keys
 * through the Ui harness. Results are read from labels, list boxes and grids, from Dialogs (the
 * messages shown) and from app.Line and app.Stock (the server's document lines and shelf counts).
 * Several tests point the static WebAPI.UrlHost somewhere else for a while, always inside
 * try/finally, because later steps and later tests read the same static.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Forms;
using TorlaNix.Models;
using TorlaNix.Pages;
using TorlaNix.Tests.Harness;
using Xunit;

namespace TorlaNix.Tests
{
    /// <summary>
    /// Receiving from menu (1): the document list, the document page of the group (0011:
    /// PurchaseDocumentFormCustom; 0022: fSelectItemPurchaseForm and fAddQtyForm), serials and
    /// statistics. A scan is '^' + code + Enter; in a quantity box the '^' sends the rest to the
    /// page's hidden box.
    /// </summary>
    public class ReceivingTests
    {
        /// <summary>
        /// Shared prefix of the message shown when a booked quantity would go over the document's
        /// quantity; tests compare with StartsWith because the rest of the message varies.
        /// </summary>
        private const string Over = "Въведените количества на този артикул надвишават";

        /// <summary>Logged in, on the menu.</summary>
        private static void Run(Action<TestApp> body, string group = "0011")
        {
            // Disposing the TestApp after the body runs means every test starts from a fresh app
            // and server, so state booked in one test never leaks into another.
            using (var app = new TestApp(group))
                Ui.Run(() =>
                {
                    // Group "0011" logs in as user "1" with "1111" and any other group as "3" with
                    // "3333"; the group also decides which document page opens later.
                    app.Login(group == "0011" ? "1" : "3", group == "0011" ? "1111" : "3333");
                    // The body starts on the menu page, so helpers such as List and Open can be
                    // called straight away.
                    body(app);
                });
        }

        /// <summary>
        /// Valid only while the menu is the current page, because it types into fMenu's point box
        /// and PageAs then expects the list page.
        /// </summary>
        private static fGetPurchaseForm List(TestApp app)
        {
            // Typing "1" into the point box picks the receiving entry of the menu.
            Ui.Type(app.PageAs<fMenu>().tbPoint, "1");
            return app.PageAs<fGetPurchaseForm>();
        }

        /// <summary>
        /// T is the document page expected for the login group, for example
        /// PurchaseDocumentFormCustom for "0011" and fSelectItemPurchaseForm for "0022".
        /// </summary>
        private static T Open<T>(TestApp app, string number) where T : Control
        {
            // Reuses the list when it is already shown, for example after a document was ended,
            // and otherwise goes there from the menu; from any other page List would fail.
            var list = app.Page as fGetPurchaseForm ?? List(app);
            // The scan fills the number box and starts a search; the Enter that follows opens the
            // document that was found.
            Ui.Scan(list.tbDocumentNo, number);
            Ui.Key(list.tbDocumentNo, Keys.Enter);
            return app.PageAs<T>();
        }

        /// <summary>
        /// Controls.Find searches the whole control tree when its second argument is true; when
        /// nothing matches, indexing the empty array throws, so a misspelt control name fails the
        /// test at once.
        /// </summary>
        private static T F<T>(Control page, string name) where T : Control
        {
            // The cast throws when the first match is not a T, so a control with the same name but
            // a different type also fails loudly.
            return (T)page.Controls.Find(name, true)[0];
        }

        /// <summary>A scan while the field has the focus.</summary>
        private static void ScanAt(Control focused, TextBox hidden, string code)
        {
            // Only the '^' goes to the focused box, which hands focus to the hidden box; the code
            // itself then arrives there as a scan, the same way a scanner types it.
            Ui.Type(focused, "^");
            Ui.Scan(hidden, code);
        }

        /// <summary>The code entered, the shelf scanned, the quantity entered.</summary>
        private static void Book(PurchaseDocumentFormCustom page, string code, string shelf, string quantity)
        {
            // A null shelf skips the shelf scan; this fits items such as ART-300, which are booked
            // with no shelf scanned.
            Ui.Scan(page.tbBCode, code);
            if (shelf != null)
                ScanAt(page.tbQuanty, page.tbHidden, shelf);
            // Scanning the quantity ends with Enter, and that Enter is what books the line.
            Ui.Scan(page.tbQuanty, quantity);
        }

        [Fact]
        public void TheListShowsTheTypeCountsBrowsesTheFoundDocumentsAndOpensTheChosenOne()
        {
            Run(app =>
            {
                var list = List(app);
                // The three type buttons carry the counts of open documents of each type; the
                // delivery count later drops to 0 once PO-1001 is ended.
                Assert.Equal(new[] { "Доставки: 1", "Рекламация:(1)", "Трансфер:(1)" }, new[] { list.btnDocType3, list.btnDocType4, list.btnDocType5 }.Select(b => b.Text));
                Ui.Click(list.btnDocType4);
                // Clicking a type button puts that type's document number into the box without
                // opening it.
                Assert.Equal("PO-1002", list.tbDocumentNo.Text);
                Ui.Click(list.btnCloseList);
                Assert.False(list.documentPanel.Visible);
                // PO-1004 is closed, so "po-100" finds three.
                Ui.Scan(list.tbDocumentNo, "po-100");
                // The search ignores case: the lower-case "po-100" finds the upper-case numbers,
                // and the first result is shown in the document panel.
                Assert.Equal("Документ:PO-1001 / 10.05.24", list.lbDocNo.Text);
                // Three clicks of Next followed by one Previous move through the browsed results;
                // the assertion after them checks that the panel shows a result's details.
                foreach (var i in new[] { 1, 2, 3 })
                    Ui.Click(list.btnNext);
                Ui.Click(list.btnPrevious);
                Assert.Equal("Контрагент:Иванов Авто ЕООД", list.lbContragent.Text);
                Ui.Scan(list.tbDocumentNo, "PO-1004");
                // Closed documents are left out of the search, so asking for PO-1004 by its full
                // number ends in the not-found message.
                Assert.Equal("Няма документ с номер:PO-1004", Dialogs.Last);
                // A reply that is not XML (here the JSON of another call) finds nothing either.
                string host = WebAPI.UrlHost;
                // The host is pointed at a different endpoint whose reply is JSON; because the
                // document lookup expects XML, the lookup fails and is treated as not found.
                WebAPI.UrlHost = app.Host + "api/Document/GetItemsPurchaseDistribution?";
                // The finally block restores UrlHost even if the scan throws, so the rest of the
                // test talks to the real endpoint again.
                try { Ui.Scan(list.tbDocumentNo, "PO-1001"); }
                finally { WebAPI.UrlHost = host; }
                Assert.Equal("Няма документ с номер:PO-1001", Dialogs.Last);
                // No LoadingForm may stay visible after a failed lookup, or the device would be
                // left behind a waiting window.
                Assert.False(Application.OpenForms.OfType<LoadingForm>().Any(f => f.Visible));

                // A non-zero location type is set first so that the next assertion can show that
                // opening a document resets it to 0.
                LocationManager.LocationType = 5;
                Assert.Equal("PO-1002 / 11.05.24г.", Open<PurchaseDocumentFormCustom>(app, "PO-1002").lblDocNo.Text);
                // The opened document's ID is held in the static LoadedDocument, which the pages
                // read afterwards.
                Assert.Equal("D-PO-1002", LoadedDocument.Document.DocumentID);
                Assert.Equal(0, LocationManager.LocationType);
            });
        }

        [Fact]
        public void AScannedShelfAndAQuantityAreBookedOnTheDocumentLineAndTheShelf()
        {
            Run(app =>
            {
                var page = Open<PurchaseDocumentFormCustom>(app, "PO-1001");
                Ui.Scan(page.tbBCode, "^3800000000100");
                // The shelves holding the item come from CheckItemLocation, the lowest first.
                Assert.Equal("Рафт:#A1", page.lblSCode.Text);
                // With the quantity box focused, a scanned '#' shelf code becomes the current
                // shelf instead of being read as an item.
                ScanAt(page.tbQuanty, page.tbHidden, "#B1");
                Assert.Equal("Текущ рафт:#B1", page.lblCurrentShelf.Text);
                // The same code scanned again books the quantity typed and shows the item again.
                page.tbQuanty.SelectAll();
                // SelectAll comes first so that the typed 3 replaces whatever the quantity box
                // already holds instead of being appended to it.
                Ui.Type(page.tbQuanty, "3");
                // Scanning the same code again books the 3 that waits in the box, and the item is
                // shown again ready for the next count.
                ScanAt(page.tbQuanty, page.tbHidden, "3800000000100");
                Assert.Equal(3, app.Line("PO-1001", "ART-100").Quantity);
                Assert.Equal("3", page.lbCheckedQuantyNum.Text);
                // A quantity ended with Enter books it and closes the line panel: 3 + 2 gives the
                // 5 asserted next.
                Ui.Scan(page.tbQuanty, "2");
                Assert.False(page.LinePanel.Visible);
                Assert.Equal(5, app.Line("PO-1001", "ART-100").Quantity);
                // The shelf count is what the test data holds on #B1 plus the 3 and the 2 booked
                // here, so it shows that both bookings reached the shelf.
                Assert.Equal(10, app.Stock("ART-100", "#B1"));
                Assert.Empty(Dialogs.Seen);
            });
        }

        [Fact]
        public void AQuantityOverTheDocumentIsBookedOnlyWhenConfirmedAgain()
        {
            Run(app =>
            {
                var page = Open<PurchaseDocumentFormCustom>(app, "PO-1001");
                // The line already holds 2, so 9 more would go over the document; the quantity is
                // held back and the over-quantity message is shown.
                Book(page, "^3800000000300", null, "9");
                Assert.StartsWith(Over, Dialogs.Last);
                Assert.Equal(2, app.Line("PO-1001", "ART-300").Quantity);
                // A second Enter in the quantity box confirms the held-back 9: 2 + 9 = 11.
                Ui.Key(page.tbQuanty, Keys.Enter);
                Assert.Equal(11, app.Line("PO-1001", "ART-300").Quantity);
                Assert.False(page.LinePanel.Visible);

                // Confirmed by scanning the code again, here and on the base page: the count
                // waits, as it was typed, for the second scan.
                Ui.Scan(page.tbBCode, "^3800000000300");
                page.tbQuanty.SelectAll();
                Ui.Type(page.tbQuanty, "2");
                // The first scan of the code sends the typed 2, which still goes over the document
                // and only raises the message.
                ScanAt(page.tbQuanty, page.tbHidden, "3800000000300");
                Assert.StartsWith(Over, Dialogs.Last);
                // The second scan confirms the same 2, giving 11 + 2 = 13.
                ScanAt(page.tbQuanty, page.tbHidden, "3800000000300");
                Assert.Equal(13, app.Line("PO-1001", "ART-300").Quantity);
                var plain = new PurchaseDocumentForm();
                // Switcher moves from the custom page to the base PurchaseDocumentForm with the
                // same document, so the base page's confirmation rule is tested on the same line.
                Switcher.Switch(plain, page);
                Ui.Scan(plain.tbBCode, "^3800000000300");
                // With nothing typed, the code scanned from the quantity box counts as one piece,
                // and because that is still over the document it only raises the message.
                ScanAt(plain.tbQuanty, plain.tbHidden, "3800000000300");
                Assert.StartsWith(Over, Dialogs.Last);
                Assert.Equal(13, app.Line("PO-1001", "ART-300").Quantity);
                ScanAt(plain.tbQuanty, plain.tbHidden, "3800000000300");
                // The confirming scan books the single piece: 13 + 1 = 14.
                Assert.Equal(14, app.Line("PO-1001", "ART-300").Quantity);
            });
        }

        [Fact]
        public void AScannedReceiverCodeBooksItsShareOnTheReceiverLine()
        {
            Run(app =>
            {
                var page = Open<PurchaseDocumentFormCustom>(app, "PO-1001");
                // Booking ART-100 on #A2 first makes #A2 the current shelf, and the ART-200
                // bookings below go onto it.
                Book(page, "ART-100", "#A2", "1");
                Ui.Scan(page.tbBCode, "^3800000000200");
                // An item that has receivers lists them in dgShelfs, one row per receiver code, in
                // the server's order.
                Assert.Equal(new[] { "R1", "R2" }, page.dgShelfs.Items.Cast<ListViewItem>().Select(i => i.Text));
                // #R9 belongs to no receiver of this line, so nothing is booked; the next
                // assertion shows R1 still at 0.
                ScanAt(page.tbDistQuantity, page.tbHidden, "#R9");
                // Each scanned receiver code books one piece on that receiver: R2 goes from 0 to
                // 1.
                ScanAt(page.tbDistQuantity, page.tbHidden, "#R2");
                var receivers = app.Line("PO-1001", "ART-200").Receivers;
                Assert.Equal(new[] { 0m, 1m }, receivers.Select(r => r.CollectedQuantity));
                // R2 needs no more: its row turns green and a second share is not sent.
                Assert.Equal(Color.Green, page.dgShelfs.Items[1].BackColor);
                ScanAt(page.tbDistQuantity, page.tbHidden, "#R2");
                ScanAt(page.tbDistQuantity, page.tbHidden, "#R1");
                // A second #R2 books nothing because R2 is already full, while #R1 books one, so
                // both receivers now hold 1.
                Assert.Equal(new[] { 1m, 1m }, receivers.Select(r => r.CollectedQuantity));
                // Receiver shares also count on the document line: the two pieces booked for R1
                // and R2 give the line its 2.
                Assert.Equal(2, app.Line("PO-1001", "ART-200").Quantity);
                Assert.Equal(10, app.Stock("ART-200", "#A2"));
                // An unknown code keeps the receiver chosen: Enter books R1's last one.
                ScanAt(page.tbDistQuantity, page.tbHidden, "#R9");
                Ui.Key(page.tbDistQuantity, Keys.Enter);
                // The receiver chosen last, R1, still gets a piece although #R9 was scanned in
                // between: R1 goes from 1 to 2.
                Assert.Equal(new[] { 2m, 1m }, receivers.Select(r => r.CollectedQuantity));
            });
        }

        [Fact]
        public void TheBasePageSharesACountedQuantityAmongTheReceiversAndBooksTheRestOnTheLine()
        {
            Run(app =>
            {
                // Book runs on the custom page first, so the base page inherits both the opened
                // document and the current shelf #A2.
                Book(Open<PurchaseDocumentFormCustom>(app, "PO-1001"), "ART-100", "#A2", "1");
                var page = new PurchaseDocumentForm();
                // Switcher puts the base page in place of the current page; from here on the steps
                // go through the base page's own controls.
                Switcher.Switch(page, (UserControl)app.Page);
                // A share for R1, R2 looked at, the item left: the next item books only its own count.
                Ui.Scan(page.tbBCode, "ART-200");
                Ui.Scan(page.tbDistQuantity, "1");
                Ui.Click(page.btnNextDistr);
                // Dismissing the check leaves ART-200 with its receiver share partly entered; the
                // next item must not take any of that count over.
                Ui.Click(page.btnDismissCheck);
                Ui.Scan(page.tbBCode, "ART-300");
                Ui.Scan(page.tbQuanty, "2");
                var line = app.Line("PO-1001", "ART-300");
                // The line held 2 before, so 2 + 2 = 4; nothing left over from ART-200 is added to
                // it.
                Assert.Equal(4, line.Quantity);

                // Receivers that come after the item is shown get their shares of the 4 counted.
                Ui.Scan(page.tbBCode, "ART-300");
                // These receivers are added on the server after the item was shown, so the page
                // only learns of them when it asks again after the quantity is entered.
                line.Receivers.Add(new WmsServer.Receiver { ReceiverCode = "R5", DocumentId = "D-SO-75", DocumentLineId = "DL-75-1", NeededQuantity = 2 });
                line.Receivers.Add(new WmsServer.Receiver { ReceiverCode = "R6", DocumentId = "D-SO-76", DocumentLineId = "DL-76-1", NeededQuantity = 1 });
                Ui.Scan(page.tbQuanty, "4");
                // An unknown receiver code leaves the shown receiver as it was, so the shares
                // typed next go to the receiver already on screen.
                ScanAt(page.tbDistQuantity, page.tbHidden, "#R9");
                // R5's order line renumbered meanwhile: its share is not saved.
                line.Receivers[0].DocumentLineId = "DL-75-2";
                // The server no longer has the order line that the page sends for R5, so the save
                // fails and the save-error message is shown.
                Ui.Scan(page.tbDistQuantity, "2");
                Assert.Equal("Грешка при записването!", Dialogs.Last);
                // More than any receiver needs, then more than R6 needs: nothing is booked.
                Ui.Scan(page.tbDistQuantity, "3");
                Ui.Click(page.btnNextDistr);
                // Together with the 3 before it, these are the over-need entries that are refused;
                // the assertions at the end show that neither was booked.
                Ui.Scan(page.tbDistQuantity, "2");
                // R5 and R6 get theirs, and the 1 left of the 4 goes on the line.
                Ui.Scan(page.tbDistQuantity, "2");
                // After 2 for R5 and 1 for R6, the 1 left of the 4 counted goes on the line.
                Ui.Scan(page.tbDistQuantity, "1");
                Assert.Equal(new[] { 2m, 1m }, line.Receivers.Select(r => r.CollectedQuantity));
                // Shares count on the line as well: 4 + 2 + 1 + 1 = 8.
                Assert.Equal(8, line.Quantity);
            });
        }

        [Fact]
        public void ASerialIsBookedOnItsShelfRemovedAgainAndThePageReturnsToTheDocument()
        {
            Run(app =>
            {
                // ART-400 is an item with serials, so scanning its code leads to SerialNumsForm
                // instead of the quantity box.
                Ui.Scan(Open<PurchaseDocumentFormCustom>(app, "PO-1001").tbBCode, "^3800000000400");
                var serials = app.PageAs<SerialNumsForm>();
                Ui.Scan(serials.tbSerial, "^BAT-100");
                // After a serial is scanned, the page suggests a shelf for it.
                Assert.Equal("Рафт:#B2", serials.lblSCode.Text);
                Ui.Scan(serials.tbShelfId, "^#B2");
                // Each serial is booked only after its shelf is scanned, so the order serial,
                // shelf, serial, shelf matters.
                Ui.Scan(serials.tbSerial, "^BAT-101");
                Ui.Scan(serials.tbShelfId, "^#B2");
                Assert.Equal(new[] { "BAT-100", "BAT-101" }, serials.lsbSerialNumsList.Items.Cast<string>());
                Assert.Equal("2 бр.", serials.lbCheckedQuanty.Text);
                // Each serial counts as one piece on the shelf, so the two serials raise #B2's
                // count.
                Assert.Equal(4, app.Stock("ART-400", "#B2"));

                serials.lsbSerialNumsList.SelectedItem = "BAT-100";
                // Removing a serial takes it out of the list and off the server line, and lowers
                // both the line quantity and the shelf count by one: 4 - 1 = 3.
                Ui.Click(serials.btnRemove);
                Assert.Equal(new[] { "BAT-101" }, serials.lsbSerialNumsList.Items.Cast<string>());
                Assert.Equal(new[] { "BAT-101" }, app.Line("PO-1001", "ART-400").Serials);
                Assert.Equal(1, app.Line("PO-1001", "ART-400").Quantity);
                Assert.Equal(3, app.Stock("ART-400", "#B2"));
                Assert.Empty(Dialogs.Seen);
                // Ready closes the serial page and returns to the document page, and PageAs then
                // checks that the document page is showing.
                Ui.Click(serials.btnReady);
                app.PageAs<PurchaseDocumentFormCustom>();
            });
        }

        [Fact]
        public void TheSerialAnswersOfTheServerAreShown()
        {
            Run(app =>
            {
                // Typing the item ID instead of a barcode also opens the serial page.
                Ui.Scan(Open<PurchaseDocumentFormCustom>(app, "PO-1001").tbBCode, "ART-400");
                var serials = app.PageAs<SerialNumsForm>();
                // Serial then shelf: in the warehouse already, an unknown shelf, no shelf (booked
                // without one), the same serial again.
                foreach (var pair in new[] { "BAT-002 #B2", "BAT-200 #Z9", "BAT-201 ", "BAT-201 #B2" })
                {
                    Ui.Scan(serials.tbSerial, pair.Split(' ')[0]);
                    // The shelf is the part after the space, so "BAT-201 " sends an empty shelf
                    // and the serial is booked without one.
                    Ui.Scan(serials.tbShelfId, pair.Split(' ')[1]);
                }
                // Only three messages appear for four pairs: the serial booked with no shelf shows
                // none.
                Assert.Equal(new[] { "Артикул с този сериен е вече наличен в склада!", "Грешка при записването на сериен номер!",
                    "Вече съществува артикул с такъв сериен номер!" }, Dialogs.Seen);
                Assert.Equal(new[] { "BAT-201" }, serials.lsbSerialNumsList.Items.Cast<string>());
                // The server holds the serial booked without a shelf with an empty shelf string.
                Assert.Equal("", app.Server.Data.Serials.First(s => s.Number == "BAT-201").Shelf);
            });
        }

        [Fact]
        public void TheStatisticsShowThePendingLinesThenAllAndGoBackToTheDocument()
        {
            Run(app =>
            {
                var page = Open<PurchaseDocumentFormCustom>(app, "PO-1001");
                // ART-300 already holds 2, and the 6 booked here bring its difference to 0.
                Book(page, "ART-300", null, "6");
                Ui.Click(page.btnStat);
                var stats = app.PageAs<StastisticsForm>();
                // The grid's DataSource is a BindingSource over DocumentLineViewModel; each row is
                // written as ItemId:Difference so the whole grid can be compared with one array.
                Func<string[]> rows = () => ((BindingSource)F<DataGrid>(stats, "dgStats").DataSource).Cast<DocumentLineViewModel>()
                    .Select(r => r.ItemId + ":" + r.Difference).ToArray();
                // At first only lines with a non-zero difference are listed, so ART-300 at 0 is
                // missing.
                Assert.Equal(new[] { "ART-100:-10", "ART-200:-6", "ART-400:-3" }, rows());
                Ui.Click(F<Button>(stats, "btnGetAllStats"));
                // The toggle lists every line, including ART-300 at 0, and its text changes to
                // "Разлика", the label for going back to the differences.
                Assert.Equal(new[] { "ART-100:-10", "ART-200:-6", "ART-300:0", "ART-400:-3" }, rows());
                Assert.Equal("Разлика", F<Button>(stats, "btnGetAllStats").Text);
                Ui.Click(F<Button>(stats, "btnBack"));
                app.PageAs<PurchaseDocumentFormCustom>();

                // Quantities come in the service's invariant form, also on a device with a decimal
                // comma.
                app.Line("PO-1001", "ART-200").Quantity = 2.5m;
                var culture = Thread.CurrentThread.CurrentCulture;
                // The culture is switched only around the click that loads the statistics and
                // restored in finally, so the rest of the test and later tests keep the earlier
                // culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("bg-BG");
                try { Ui.Click(app.PageAs<PurchaseDocumentFormCustom>().btnStat); }
                finally { Thread.CurrentThread.CurrentCulture = culture; }
                stats = app.PageAs<StastisticsForm>();
                // 2.5 is read in invariant form although bg-BG writes decimals with a comma: 2.5 -
                // 6 gives -3.5, not a misread value.
                Assert.Equal(new[] { "ART-100:-10", "ART-200:-3.5", "ART-400:-3" }, rows());

                // With no server the toggle keeps the rows and the page opens with none, each with an
                // error shown, and no loading window is left.
                string host = WebAPI.UrlHost;
                // FreePort gives a port that nothing here listens on, so every request fails to
                // connect.
                WebAPI.UrlHost = "http://127.0.0.1:" + WmsServer.Server.FreePort() + "/";
                try
                {
                    // The toggle fails, shows the connection error and leaves the rows already
                    // shown untouched.
                    Ui.Click(F<Button>(stats, "btnGetAllStats"));
                    Assert.Equal(new[] { "ART-100:-10", "ART-200:-3.5", "ART-400:-3" }, rows());
                    Ui.Click(F<Button>(stats, "btnBack"));
                    // Opening the statistics again while the server cannot be reached gives the
                    // second connection error and an empty grid.
                    Ui.Click(app.PageAs<PurchaseDocumentFormCustom>().btnStat);
                }
                finally { WebAPI.UrlHost = host; }
                stats = app.PageAs<StastisticsForm>();
                Assert.Empty(rows());
                // Exactly two errors, one from the toggle and one from opening the page.
                Assert.Equal(2, Dialogs.Seen.Count(m => m == "Възникна грешка с базата или връзката бе изгубена!"));
                Assert.False(Application.OpenForms.OfType<LoadingForm>().Any(f => f.Visible));
            });
        }

        [Fact]
        public void EndingTheDocumentClosesItPostsTheTransferAndReturnsToTheList()
        {
            Run(app =>
            {
                var page = Open<PurchaseDocumentFormCustom>(app, "PO-1001");
                // The first click only shows the confirmation panel; nothing is closed until
                // Confirm is clicked.
                Ui.Click(page.btnCloseDocument);
                Assert.True(page.pnEndConfirm.Visible);
                Ui.Click(page.btnConfirm);
                Assert.True(app.Server.Data.Documents.First(d => d.DocumentNo == "PO-1001").Closed);
                // Ending the document also posts the receipt transfer under the document's ID.
                Assert.Equal(new[] { "D-PO-1001" }, app.Server.Data.ReceiptTransfers);
                // After closing, the page returns to the list, and the delivery count there drops
                // from 1 to 0.
                Assert.Equal("Доставки: 0", app.PageAs<fGetPurchaseForm>().btnDocType3.Text);
                Assert.Empty(Dialogs.Seen);

                // A document closed meanwhile cannot be ended again.
                page = Open<PurchaseDocumentFormCustom>(app, "PO-1002");
                // The document is closed on the server after it was opened, so the page still
                // offers to end it.
                app.Server.Data.Documents.First(d => d.DocumentNo == "PO-1002").Closed = true;
                Ui.Click(page.btnCloseDocument);
                Ui.Click(page.btnConfirm);
                // Ending a document that is already closed shows the connection error message.
                Assert.Contains("Грешка! Проверете връзката си с интернет!", Dialogs.Seen);
            });
        }

        [Fact]
        public void F9SendsTheItemForALabelAndF10ShowsItsPhoto()
        {
            Run(app =>
            {
                var page = Open<PurchaseDocumentFormCustom>(app, "PO-1001");
                Ui.Scan(page.tbBCode, "^3800000000100");
                // F9 in the quantity box sends one print request carrying the item ID and the
                // barcode of the item shown.
                Ui.Key(page.tbQuanty, Keys.F9);
                Assert.Equal("Артикулът е изпратен за печат!", Dialogs.Last);
                var print = app.Server.Data.PrintRequests.Single();
                Assert.Equal("ART-100 3800000000100", print.ItemId + " " + print.Barcode);

                Size shown = Size.Empty;
                // Dialogs.Inspect runs on the dialog form before it closes, which is the only
                // point where the picture box's image size can be read.
                Dialogs.Inspect = form => shown = form.Controls.OfType<PictureBox>().Single().Image.Size;
                Ui.Key(page.tbQuanty, Keys.F10);
                Assert.Equal("[uArticleImage] Артикул", Dialogs.Last);
                // The image is shown at 240 by 160.
                Assert.Equal(new Size(240, 160), shown);

                Ui.Scan(page.tbBCode, "ART-200");
                // ART-200 has receivers, so the share box has the focus and F10 is pressed there;
                // for this item the picture is missing.
                Ui.Key(page.tbDistQuantity, Keys.F10);
                Assert.Equal("Липсва картинка в Текдок!", Dialogs.Last);
                // Escape leaves the item, so the next code scan starts fresh.
                Ui.Key(page.tbDistQuantity, Keys.Escape);
                Ui.Scan(page.tbBCode, "ART-300");
                Ui.Key(page.tbQuanty, Keys.F10);
                // ART-300 gives the invalid-number message for F10 instead of a picture.
                Assert.Equal("Невалиден Текдок номер!", Dialogs.Last);
            });
        }

        [Fact]
        public void AShelfMustBeValidAndChosenBeforeAShelfItemIsBooked()
        {
            Run(app =>
            {
                var page = Open<PurchaseDocumentFormCustom>(app, "PO-1001");
                Ui.Scan(page.tbBCode, "ART-100");
                // #P1 is refused as a shelf, so no current shelf is set.
                ScanAt(page.tbQuanty, page.tbHidden, "#P1");
                Assert.Equal("Невалиден Рафт!", Dialogs.Last);
                Ui.Scan(page.tbQuanty, "2");
                // A shelf item cannot be booked without a current shelf, and the line stays at 0.
                Assert.Equal("Не сте въвели рафт!", Dialogs.Last);
                Assert.Equal(0, app.Line("PO-1001", "ART-100").Quantity);
            });
        }

        [Fact]
        public void ACodeIsFoundByBarcodeOrFromThePickListsOfTypedText()
        {
            Run(app =>
            {
                var page = Open<PurchaseDocumentFormCustom>(app, "PO-1001");
                Ui.Scan(page.tbBCode, "^3800000000300");
                // For this item the second description label stays hidden.
                Assert.False(page.lblDescription2.Visible);
                Ui.Key(page.tbQuanty, Keys.Escape);
                // An unknown barcode shows the not-found message and opens no item.
                Ui.Scan(page.tbBCode, "^9999");
                Assert.Equal("Не е намерен артикул с такъв баркод!", Dialogs.Last);
                // Typed text: the document's items that contain it, then more from the catalogue.
                Ui.Scan(page.tbBCode, "филтър");
                // Typed text that is not a barcode fills the pick list: a heading entry, the
                // document's items that match, and an entry that loads more from the catalogue.
                Assert.Equal(new[] { "Избери артикул", "ART-100", "ART-200", "Още артикули" }, page.lsbResults.Items.Cast<string>());
                page.lsbResults.SelectedItem = "Още артикули";
                Ui.Key(page.lsbResults, Keys.Enter);
                // Picking the more entry replaces the list with the catalogue's matches.
                Assert.Equal(3, page.lsbResults.Items.Count);
                page.lsbResults.SelectedItem = "ART-200";
                Ui.Key(page.lsbResults, Keys.Enter);
                // Picking ART-200 shows its ID, its document quantity 6 and the second
                // description, which is now visible.
                Assert.Equal("ART-200 6 MANN C25", page.lbItemId.Text + " " + page.lbDocQuantyNum.Text + " " + page.lblDescription2.Text);
                Assert.True(page.lblDescription2.Visible);
                // An item that is not on the document is shown in red, with a warning.
                Ui.Key(page.tbDistQuantity, Keys.Escape);
                Ui.Scan(page.tbBCode, "^3800000000600");
                Assert.Equal("Този артикул не присъства в документа!", Dialogs.Last);
                // An item that is not on the document is shown in red, with a warning message.
                Assert.Equal(Color.Red, page.lbDocQuantyNum.ForeColor);
            });
        }

        [Fact]
        public void TheSecondPathBooksAQuantityAndAShareAndEndsTheDocument()
        {
            Run(app =>
            {
                // Group "0022" opens fSelectItemPurchaseForm, where a scanned code leads to
                // fAddQtyForm for the quantity.
                Ui.Scan(Open<fSelectItemPurchaseForm>(app, "PO-2001").tbBCodeBar, "^3800000000500");
                Ui.Scan(F<TextBox>(app.PageAs<fAddQtyForm>(), "tbEnterQuantity"), "2");
                // On this path the first quantity of an item with nothing booked yet is booked
                // straight away.
                Assert.Equal(2, app.Line("PO-2001", "ART-500").Quantity);

                // A second scan of the code confirms the quantity; over the document it is asked again.
                Ui.Scan(app.PageAs<fSelectItemPurchaseForm>().tbBCodeBar, "^3800000000500");
                var add = app.PageAs<fAddQtyForm>();
                F<TextBox>(add, "tbEnterQuantity").Text = "5";
                ScanAt(F<TextBox>(add, "tbEnterQuantity"), F<TextBox>(add, "tbHidden"), "3800000000500");
                // 2 + 5 would go over the document, so the first confirming scan only shows the
                // message and the line stays at 2.
                Assert.StartsWith(Over, Dialogs.Last);
                Assert.Equal(2, app.Line("PO-2001", "ART-500").Quantity);
                ScanAt(F<TextBox>(add, "tbEnterQuantity"), F<TextBox>(add, "tbHidden"), "3800000000500");
                // The second scan books the 5: 2 + 5 = 7.
                Assert.Equal(7, app.Line("PO-2001", "ART-500").Quantity);

                // A receiver comes in before the quantity is entered: a share over every need is not
                // sent, and the receivers are shown again for the whole quantity.
                Ui.Scan(app.PageAs<fSelectItemPurchaseForm>().tbBCodeBar, "^3800000000500");
                add = app.PageAs<fAddQtyForm>();
                // R6 is added after the code was scanned but before the quantity is entered, so
                // the page finds it once the quantity is sent.
                app.Line("PO-2001", "ART-500").Receivers.Add(new WmsServer.Receiver { ReceiverCode = "R6", DocumentId = "D-SO-96", DocumentLineId = "DL-96-1", NeededQuantity = 3 });
                Ui.Scan(F<TextBox>(add, "tbEnterQuantity"), "4");
                Ui.Scan(F<TextBox>(add, "tbDistributionAddQty"), "4");
                // A share of 4 is over R6's need of 3, so it is not sent and the box shows 3, R6's
                // need.
                Assert.Equal("3", F<TextBox>(add, "tbDistributionAddQty").Text);
                // A code scanned from the share box moves on to that item, which has its own
                // receiver R7, so the page is fetched again.
                ScanAt(F<TextBox>(add, "tbDistributionAddQty"), F<TextBox>(add, "tbHidden"), "ART-300");
                add = app.PageAs<fAddQtyForm>();
                Assert.Equal("Получател: Сервиз Тракия/R7", F<Label>(add, "lblDistribution").Text);
                F<TextBox>(add, "tbDistributionAddQty").Text = "2";
                // Scanning the shown receiver's own code books the typed 2 on it.
                ScanAt(F<TextBox>(add, "tbDistributionAddQty"), F<TextBox>(add, "tbHidden"), "#R7");
                Assert.Equal(2, app.Line("PO-2001", "ART-300").Receivers[0].CollectedQuantity);

                // With more receivers a scanned code books the share on that receiver; a share over
                // the shown receiver's need is not sent and the page stays for it.
                var receivers = app.Line("PO-2001", "ART-300").Receivers;
                receivers.Add(new WmsServer.Receiver { ReceiverCode = "R8", DocumentId = "D-SO-98", DocumentLineId = "DL-98-1", NeededQuantity = 3 });
                receivers.Add(new WmsServer.Receiver { ReceiverCode = "R9", DocumentId = "D-SO-99", DocumentLineId = "DL-99-1", NeededQuantity = 2 });
                Ui.Scan(app.PageAs<fSelectItemPurchaseForm>().tbBCodeBar, "ART-300");
                add = app.PageAs<fAddQtyForm>();
                // With several receivers, a scanned receiver code books one piece on that
                // receiver: R9 goes from 0 to 1.
                ScanAt(F<TextBox>(add, "tbDistributionAddQty"), F<TextBox>(add, "tbHidden"), "#R9");
                Assert.Equal(new[] { 2m, 0m, 1m }, receivers.Select(r => r.CollectedQuantity));
                Ui.Scan(app.PageAs<fSelectItemPurchaseForm>().tbBCodeBar, "ART-300");
                add = app.PageAs<fAddQtyForm>();
                Ui.Click(F<Button>(add, "btnDistributionNext"));
                // After Next, this share is not sent and the page stays for the shown receiver, as
                // the two assertions below check.
                Ui.Scan(F<TextBox>(add, "tbDistributionAddQty"), "2");
                Assert.Same(add, app.Page);
                Assert.EndsWith("/R8", F<Label>(add, "lblDistribution").Text);
                // The share of 2 goes to R8, giving 2, 2 and 1.
                Ui.Scan(F<TextBox>(add, "tbDistributionAddQty"), "2");
                Assert.Equal(new[] { 2m, 2m, 1m }, receivers.Select(r => r.CollectedQuantity));

                // Back on the item page after each booking, with no "no code" message.
                Assert.DoesNotContain("Не сте въвели код на артикул!", Dialogs.Seen);
                // After each booking the page returns to the item page without raising the no-code
                // message.
                var select = app.PageAs<fSelectItemPurchaseForm>();
                Ui.Click(select.btnEndDocument);
                // Cancel only hides the confirmation panel and leaves the document open.
                Ui.Click(select.btnCancelEnd);
                Assert.False(select.panelConfirmEndDocument.Visible);
                Ui.Click(select.btnEndDocument);
                // Confirm closes the document on the server and the page returns to the list.
                Ui.Click(select.btnConfirm);
                app.PageAs<fGetPurchaseForm>();
                Assert.True(app.Server.Data.Documents.First(d => d.DocumentNo == "PO-2001").Closed);
            }, "0022");
        }
    }
}
