/*
 * Drives the dispatch pages the way a user does, through TestApp and the Ui helpers. Each test
 * checks the page's labels and dialogs, and also reads the server's own data for lines, stock and
 * closed documents. Dispatch logs in and picks the menu entry. Open brings a document up in
 * GetSalesForm and enters it. Book and BookWithAFailedReload act as a second worker posting
 * straight to the server, so the page under test meets quantities it did not book itself.
 */
using System.Linq;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Models;
using TorlaNix.Pages;
using TorlaNix.Tests.Harness;
using Xunit;

namespace TorlaNix.Tests
{
    /// <summary>
    /// Dispatch (menu choice 2) as a worker uses it: the sale search, the issuing, collecting and
    /// distribution pages, statistics and closing, against the replacement server.
    /// </summary>
    public class DispatchTests
    {
        /// <summary>
        /// These texts must match the dialogs exactly, because they are compared with Dialogs.Last
        /// and Dialogs.Seen.
        /// </summary>
        private const string Over = "Количеството на добавените артикули е по-голямо от количеството на документа!";
        private const string DownloadError = "Има проблем с изтеглянето на данните!";
        private const string ConfirmAgain = "Въведените количества на този артикул надвишават очакваните количества по документ! Потвърдете отново заявката!";

        /// <summary>
        /// The default login is user "1" with "1111"; typing "2" on the menu that Login returns
        /// opens the sale list, which PageAs asserts.
        /// </summary>
        private static GetSalesForm Dispatch(TestApp app, string user = "1", string password = "1111")
        {
            Ui.Type(app.Login(user, password), "2");
            return app.PageAs<GetSalesForm>();
        }

        /// <summary>Shows the document by number (or the first of a type button) and opens it with Enter.</summary>
        private static Control Open(TestApp app, string number, Button type = null)
        {
            // Either path must put the document's number into lbDocNo before Enter. A type button
            // whose first document is a different one fails here, before the wrong page can open.
            var list = app.PageAs<GetSalesForm>();
            if (type == null)
                Ui.Scan(list.tbDocumentNo, number);
            else
                Ui.Click(type);
            Assert.Contains(number, list.lbDocNo.Text);
            Ui.Key(list.tbDocumentNo, Keys.Enter);
            return app.Page;
        }

        private static Button Named(Control page, string text)
        {
            // First throws when no button has exactly this caption, which fails the test at that
            // point.
            return page.Controls.OfType<Button>().First(b => b.Text == text);
        }

        [Fact]
        public void TheTypeButtonsCountTheDocumentsAndEveryDispatchScreenOfTheFormsListOpens()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var list = Dispatch(app);
                    // Each type button's caption ends with the number of documents of that type in
                    // brackets.
                    Assert.Equal(new[] { "Продажба:(2)", "Комплектовка:(1)", "Задача:(1)", "Спец. поръчка:(1)" },
                        new[] { list.btnDocType0, list.btnDocType1, list.btnDocType2, list.btnDocTypeSp }.Select(b => b.Text));
                    Ui.Scan(list.tbDocumentNo, "SO-9999");
                    Assert.Equal("Няма документ с номер:SO-9999", Dialogs.Last);

                    // The default business group opens the Custom page classes; btnEnd returns to
                    // the sale list.
                    Assert.IsType<SaleDocumentFormCustom>(Open(app, "SO-2001", list.btnDocType0));
                    Ui.Click(app.PageAs<SaleDocumentFormCustom>().btnEnd);
                    // ActionType 1 opens the restricted issuing (16), or the collecting (17) from the Sp button.
                    Assert.IsType<SaleDistribFormCustom>(Open(app, "SO-2002", app.PageAs<GetSalesForm>().btnDocType1));
                    Assert.Equal(2, LoadedDocument.Document.SaleActionType);
                    Ui.Click(app.PageAs<SaleDistribFormCustom>().btnEndDocument);
                    Assert.IsType<SaleCollectingFormCustom>(Open(app, "SO-2004", app.PageAs<GetSalesForm>().btnDocTypeSp));
                    Ui.Click(app.PageAs<SaleCollectingFormCustom>().btnEnd);
                    // Ending the collecting page lands on the menu rather than the list, so "2" is
                    // typed again before the next search.
                    Ui.Type(app.PageAs<fMenu>(), "2");
                    // The search by number reads ActionType as well.
                    Assert.IsType<SaleDistribFormCustom>(Open(app, "SO-2002"));
                });
            }
            // Business group "0022" opens the base page classes for the same three kinds of
            // document.
            using (var app = new TestApp("0022"))
            {
                Ui.Run(() =>
                {
                    var list = Dispatch(app, "3", "3333");
                    Assert.IsType<SaleDocumentForm>(Open(app, "SO-3001"));
                    Ui.Click(app.PageAs<SaleDocumentForm>().btnEnd);
                    Assert.IsType<SaleDistribForm>(Open(app, "SO-3002", app.PageAs<GetSalesForm>().btnDocType1));
                    Ui.Click(app.PageAs<SaleDistribForm>().btnEndDocument);
                    Assert.IsType<fSaleCollectingForm>(Open(app, "SO-3003", app.PageAs<GetSalesForm>().btnDocTypeSp));
                });
            }
        }

        [Fact]
        public void ASaleDocumentIsCollectedShelfItemAndSerialThenItsStatisticsShownAndItIsClosed()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    Dispatch(app);
                    var page = (SaleDocumentFormCustom)Open(app, "SO-2001");
                    Assert.Equal("ART-100", page.lbItemId.Text);
                    Assert.Contains("#A1", page.lblSCode.Text);
                    Assert.Contains("Свободно кол.:15", page.lblDescription2.Text);
                    // The shelf code is scanned first and then the item's barcode with its '^'
                    // prefix; the quantity box then offers 1.
                    Ui.Scan(page.tbBCode, "#A1");
                    Ui.Scan(page.tbBCode, "^3800000000100");
                    Assert.Equal("1", page.tbQuanty.Text);
                    Ui.Scan(page.tbQuanty, "3");
                    // app.Line and app.Stock read the server's data, so these asserts check what
                    // was really booked, not what the page shows.
                    Assert.Equal(3, app.Line("SO-2001", "ART-100").Quantity);
                    Assert.Equal(7, app.Stock("ART-100", "#A1"));

                    // The full line is gone; the next needs no shelf and takes the quantity at once.
                    Assert.Equal("ART-500", page.lbItemId.Text);
                    Ui.Scan(page.tbQuanty, "5");
                    Assert.Equal(5, app.Line("SO-2001", "ART-500").Quantity);

                    Assert.Equal("ART-400", page.lbItemId.Text);
                    Ui.Scan(page.tbBCode, "#B2");
                    // Scanning the shelf of a serial-tracked item opens SerialNumsForm; an
                    // unavailable serial is refused and BAT-001 becomes the line's only serial.
                    var serials = app.PageAs<SerialNumsForm>();
                    Ui.Scan(serials.tbSerial, "BAT-003");
                    Assert.Equal("Артикул с този сериен номер не е наличен!", Dialogs.Last);
                    Ui.Scan(serials.tbSerial, "BAT-001");
                    Assert.Equal(new[] { "BAT-001" }, app.Line("SO-2001", "ART-400").Serials);
                    Ui.Click(serials.btnReady);

                    page = app.PageAs<SaleDocumentFormCustom>();
                    // With every line booked, the line panel is hidden.
                    Assert.False(page.linePanel.Visible);
                    Ui.Click(page.btnStat);
                    var stats = app.PageAs<StastisticsForm>();
                    Ui.Click(Named(stats, "Всички"));
                    // The rows are read from the DataGrid's BindingSource as DocumentLineViewModel
                    // and written as ItemId:DocumentQuantity:Total, so each row shows the asked
                    // quantity equal to the collected one.
                    var rows = ((System.Windows.Forms.BindingSource)stats.Controls.OfType<DataGrid>().First().DataSource).Cast<DocumentLineViewModel>();
                    Assert.Equal(new[] { "ART-100:3:3", "ART-500:5:5", "ART-400:1:1" }, rows.Select(r => r.ItemId + ":" + r.DocumentQuantity + ":" + r.Total));
                    Ui.Click(Named(stats, "Назад"));

                    page = app.PageAs<SaleDocumentFormCustom>();
                    // Closing takes two clicks, the end button and then the confirmation panel's
                    // button, and returns to the sale list.
                    Ui.Click(page.btnEndDocument);
                    Assert.True(page.pnEndConfirm.Visible);
                    Ui.Click(page.btnConfirm);
                    app.PageAs<GetSalesForm>();
                    Assert.True(app.Server.Data.Documents.First(d => d.DocumentNo == "SO-2001").Closed);
                    // After closing, the document search no longer finds SO-2001, but the
                    // statistics call with getAll=1 still lists its booked lines.
                    Assert.DoesNotContain("SO-2001", app.Get("api/Document/GetDocuments?documentNo=SO-2001&bgId=0011&documentType=0&searchType=0"));
                    Assert.Contains("<ItemId>ART-500</ItemId><ItemTracking>false</ItemTracking><Quantity>5</Quantity>",
                        app.Get("api/Document/GetPendingLinesForStatistic?documentId=H-SO-2001&getAll=1&checkType=1"));
                });
            }
        }

        [Fact]
        public void TheCollectingPageTakesTheCartTheShelfAndTheItemAndComesBackFromTheStatistics()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    // The collecting page asks for a cart first: a code without the '^' prefix is
                    // refused, while "^#K7" hides the cart panel and moves focus to the barcode
                    // box.
                    var page = (SaleCollectingFormCustom)Open(app, "SO-2004", Dispatch(app).btnDocTypeSp);
                    Assert.Contains("Свободно кол.:15", page.lblDescription2.Text);
                    Assert.True(page.panelCart.Visible);
                    Ui.Scan(page.tbCartCode, "K7");
                    Assert.Equal("Невалиден код на количка!", Dialogs.Last);
                    Ui.Scan(page.tbCartCode, "^#K7");
                    Assert.False(page.panelCart.Visible);
                    Assert.True(page.tbBCode.Focused);
                    Ui.Scan(page.tbBCode, "#A1");
                    // The item is scanned twice, yet the line holds 1; it carries cart #K7, and
                    // stock on #A1 reads 9.
                    Ui.Scan(page.tbBCode, "^3800000000100");
                    Ui.Scan(page.tbBCode, "^3800000000100");
                    Assert.Equal(1, app.Line("SO-2004", "ART-100").Quantity);
                    Assert.Equal("#K7", app.Line("SO-2004", "ART-100").CartCode);
                    Assert.Equal(9, app.Stock("ART-100", "#A1"));

                    Assert.Equal("ART-700", page.lbItemId.Text);
                    // Another worker books the serial item: the statistics come back to a collecting
                    // page with nothing left to collect.
                    Assert.Equal("0", app.Post("api/Document/InsertTrackableDocumentLine", new
                    {
                        BgId = "0011", DocNo = "SO-2004", Serial = "ALT-001", ShelfID = "", Line = new { Item = new { ItemId = "ART-700" } }
                    }));
                    Ui.Click(page.btnStat);
                    Ui.Click(Named(app.PageAs<StastisticsForm>(), "Назад"));
                    // Back from the statistics, the reloaded page finds nothing left and keeps its
                    // line panel hidden.
                    Assert.False(app.PageAs<SaleCollectingFormCustom>().linePanel.Visible);
                });
            }
        }

        [Fact]
        public void TheDistributionSplitsTheItemBetweenItsReceiversAndClosesTheDocument()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = (SaleDistribFormCustom)Open(app, "SO-2002", Dispatch(app).btnDocType1);
                    // Here the item's barcode comes first and shows its shelf #A2. The shelf is
                    // then scanned into tbHidden, where #A1 is refused.
                    Ui.Scan(page.tbBCode, "^3800000000200");
                    Assert.Equal("ART-200", page.lbItemId.Text);
                    Assert.Contains("#A2", page.lblSCode.Text);
                    Ui.Key(page, Keys.F10);
                    Assert.Equal("Липсва картинка в Текдок!", Dialogs.Last);
                    Ui.Scan(page.tbHidden, "#A1");
                    Assert.Equal("Невалиден рафт!", Dialogs.Last);
                    Ui.Scan(page.tbHidden, "#A2");
                    // The right shelf shows the first receiver, R3, with 1 offered; Enter books it
                    // and moves on to R4.
                    Assert.Equal("Получател: Магазин Младост/R3", page.lblListDist.Text);
                    Assert.Equal("1", page.tbDistQuantity.Text);
                    Ui.Key(page.tbDistQuantity, Keys.Enter);
                    Assert.Contains("R4", page.lblListDist.Text);
                    // After '^' is typed into the quantity box, scanning #R4 books R4's share. The
                    // line then holds 2, one per receiver, and stock on #A2 reads 6.
                    Ui.Type(page.tbDistQuantity, "^");
                    Ui.Scan(page.tbHidden, "#R4");
                    Assert.False(page.LinePanel.Visible);
                    var line = app.Line("SO-2002", "ART-200");
                    Assert.Equal(new decimal[] { 2, 1, 1 }, new[] { line.Quantity, line.Receivers[0].CollectedQuantity, line.Receivers[1].CollectedQuantity });
                    Assert.Equal(6, app.Stock("ART-200", "#A2"));

                    // ART-300 is scanned by its item id without a prefix, and the current receiver
                    // needs 3.
                    Ui.Scan(page.tbBCode, "ART-300");
                    Assert.Equal("3", page.lblDistNeedQty.Text);
                    // btnNextDistr skips to R4. Entering 2 there is refused as over, while 1 is
                    // accepted and returns to R3, whose 3 bring the line to 4.
                    Ui.Click(page.btnNextDistr);
                    Assert.Contains("R4", page.lblListDist.Text);
                    Ui.Scan(page.tbDistQuantity, "2");
                    Assert.Equal(Over, Dialogs.Last);
                    Ui.Scan(page.tbDistQuantity, "1");
                    Assert.Contains("R3", page.lblListDist.Text);
                    Ui.Scan(page.tbDistQuantity, "3");
                    Assert.Equal(4, app.Line("SO-2002", "ART-300").Quantity);

                    Ui.Click(page.btnStat);
                    Ui.Click(Named(app.PageAs<StastisticsForm>(), "Назад"));
                    page = app.PageAs<SaleDistribFormCustom>();
                    Ui.Click(page.btnCloseDocument);
                    Ui.Click(page.btnConfirm);
                    app.PageAs<GetSalesForm>();
                    // Once closed, the distribution document is missing from the type-1 document
                    // search.
                    Assert.DoesNotContain("SO-2002", app.Get("api/Document/GetDocuments?documentNo=0&bgId=0011&documentType=1&searchType=1"));
                });
            }
        }

        [Fact]
        public void AWrongShelfOrItemIsRefusedAnotherItemsCodeLoadsThatItemAndF10ShowsItsPhoto()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    Dispatch(app);
                    var page = (SaleDocumentFormCustom)Open(app, "SO-2001");
                    int width = 0;
                    // Dialogs.Inspect sees the photo dialog before it closes, so the test can read
                    // the width of the PictureBox image (240).
                    Dialogs.Inspect = f => width = f.Controls.OfType<PictureBox>().First().Image.Width;
                    Ui.Key(page, Keys.F10);
                    // A modal dialog is recorded as its class name in brackets followed by its
                    // caption.
                    Assert.Equal("[uArticleImage] Артикул", Dialogs.Last);
                    Assert.Equal(240, width);
                    // A shelf that is not the current line's is refused, and an item that is not
                    // on the document is refused without changing the current item.
                    Ui.Scan(page.tbBCode, "#B1");
                    Assert.Equal("Невалиден рафт!", Dialogs.Last);
                    Ui.Scan(page.tbBCode, "^3800000000200");
                    Assert.Equal("Няма такъв артикул в документът!", Dialogs.Last);
                    Assert.Equal("ART-100", page.lbItemId.Text);

                    // Another item of the same document loads that item directly, with 1 offered
                    // and its own free quantity.
                    Ui.Scan(page.tbBCode, "^3800000000500");
                    Assert.Equal("ART-500", page.lbItemId.Text);
                    Assert.Equal("1", page.tbQuanty.Text);
                    Assert.Contains("Свободно кол.:50", page.lblDescription2.Text);
                    Ui.Key(page, Keys.F10);
                    // ART-500's TecDoc number is not valid, so F10 reports it instead of showing a
                    // photo.
                    Assert.Equal("Невалиден Текдок номер!", Dialogs.Last);
                    // The line asks 5: 6 is refused as over and "x" as invalid, 5 is booked, and a
                    // further scan of the item reports it complete.
                    Ui.Scan(page.tbQuanty, "6");
                    Assert.Equal(Over, Dialogs.Last);
                    Ui.Scan(page.tbQuanty, "x");
                    Assert.Equal("Невалидно количество!", Dialogs.Last);
                    Ui.Scan(page.tbQuanty, "5");
                    Ui.Scan(page.tbBCode, "^3800000000500");
                    Assert.Equal("Този артикул е достигнал нужните по документ бройки!", Dialogs.Last);
                    Assert.Equal(0, app.Line("SO-2001", "ART-100").Quantity);
                    Assert.Equal(5, app.Line("SO-2001", "ART-500").Quantity);

                    // An item that lies on no shelf takes none, not even the shelf of the line before.
                    app.Server.Data.Stock.First(s => s.ItemId == "ART-400").Quantity = 0;
                    Ui.Click(page.btnNext);
                    Assert.Equal("ART-400", page.lbItemId.Text);
                    Ui.Scan(page.tbBCode, "#A1");
                    Assert.Equal("Невалиден рафт!", Dialogs.Last);
                    Ui.Click(page.btnEnd);
                    // Once the server marks ART-700 as shelf-kept, the collecting page refuses #A1
                    // as well and stays on the same page instance.
                    app.Server.Data.Items.First(i => i.ItemId == "ART-700").UseShelfs = true;
                    var collecting = (SaleCollectingFormCustom)Open(app, "SO-2004", app.PageAs<GetSalesForm>().btnDocTypeSp);
                    Ui.Scan(collecting.tbCartCode, "^#K7");
                    Ui.Click(collecting.btnNext);
                    Assert.Equal("ART-700", collecting.lbItemId.Text);
                    Ui.Scan(collecting.tbBCode, "#A1");
                    Assert.Same(collecting, app.Page);
                    Assert.Equal("Невалиден рафт!", Dialogs.Last);
                });
            }
        }

        [Fact]
        public void EveryAnswerToABookingHasItsMessageAndNothingOverTheDocumentIsBooked()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    // SO-2005 asks 30 of ART-300 (no shelf), 20 in stock; another worker books 15.
                    Dispatch(app);
                    var page = (SaleDocumentFormCustom)Open(app, "SO-2005");
                    // After the other worker's 15, only 15 of the 30 remain, so entering 20 brings
                    // the confirm-again dialog, and the label shows the 15 already booked.
                    Book(app, "H-SO-2005", "ART-300", 15);
                    Ui.Scan(page.tbQuanty, "20");
                    Assert.Contains(ConfirmAgain, Dialogs.Seen);
                    Assert.Equal("15 бр.", page.lbCheckedQuantyNum.Text);
                    // The other worker books 5 more; the confirmation (CheckBeforeAdd 1) is refused as over.
                    Book(app, "H-SO-2005", "ART-300", 5);
                    Ui.Scan(page.tbQuanty, "12");
                    Assert.Contains(Over, Dialogs.Seen);
                    Assert.Equal("20 бр.", page.lbCheckedQuantyNum.Text);
                    // All 20 in stock are now booked, so 10 more is refused for lack of stock, and
                    // the line stays at 20.
                    Ui.Scan(page.tbQuanty, "10");
                    Assert.Contains("Няма наличен артикул с този номер в склада!", Dialogs.Seen);
                    Assert.Equal(20, app.Line("SO-2005", "ART-300").Quantity);
                    // With more in stock, a booking whose reload fails is not called an invalid
                    // quantity, and the next scan of the item does not send it again.
                    app.Server.Data.Stock.First(s => s.Bg == "0011" && s.ItemId == "ART-300").Quantity = 2;
                    // The booking of 1 is stored but the page's reload fails. Scanning the item
                    // again does not resend it, so the line is 21 rather than 22.
                    BookWithAFailedReload(app, page.tbQuanty, "SO-2005", "1");
                    Assert.Equal(DownloadError, Dialogs.Last);
                    Ui.Scan(page.tbBCode, "^3800000000300");
                    Assert.Equal(21, app.Line("SO-2005", "ART-300").Quantity);

                    // The same answers on the second line; in the end what fits the document is booked.
                    Ui.Click(page.btnEnd);
                    page = (SaleDocumentFormCustom)Open(app, "SO-2001");
                    Ui.Click(page.btnNext);
                    // Each outside booking of 1 shows up in the checked-quantity label on the next
                    // entry: "1 бр.", then "2 бр.".
                    Book(app, "H-SO-2001", "ART-500", 1);
                    Ui.Scan(page.tbQuanty, "5");
                    Assert.Equal("1 бр.", page.lbCheckedQuantyNum.Text);
                    Book(app, "H-SO-2001", "ART-500", 1);
                    Ui.Scan(page.tbQuanty, "4");
                    Assert.Equal("2 бр.", page.lbCheckedQuantyNum.Text);
                    var stock = app.Server.Data.Stock.First(s => s.Bg == "0011" && s.ItemId == "ART-500");
                    // With stock cut to 2, entering 3 is refused; with stock back at 50, the same
                    // 3 completes the line: 2 + 3 = 5.
                    stock.Quantity = 2;
                    Ui.Scan(page.tbQuanty, "3");
                    Assert.Equal("Няма наличен артикул с този номер в склада!", Dialogs.Last);
                    stock.Quantity = 50;
                    Ui.Scan(page.tbQuanty, "3");
                    Assert.Equal(5, app.Line("SO-2001", "ART-500").Quantity);

                    Assert.Equal("ART-100", page.lbItemId.Text);
                    Ui.Scan(page.tbBCode, "#A1");
                    Ui.Scan(page.tbBCode, "^3800000000100");
                    // The document is ended from outside, so the next booking gets the save error;
                    // with the server stopped it gets the connection error, and nothing is booked.
                    app.Post("api/Document/EndDocument", new { DocumentId = "D-SO-2001", BusinessgroupId = "0011" });
                    Ui.Scan(page.tbQuanty, "1");
                    Assert.Equal("Грешка при записването!", Dialogs.Last);
                    app.Server.Stop();
                    Ui.Scan(page.tbQuanty, "1");
                    Assert.Equal("Проблем с връзката ви с интернет!", Dialogs.Last);
                    Assert.Equal(0, app.Line("SO-2001", "ART-100").Quantity);
                });
            }
            using (var app = new TestApp("0022"))
            {
                Ui.Run(() =>
                {
                    // The collecting page, SO-3003 asking 10 of ART-500 (no shelf): the item scan
                    // sends no zero quantity, and what the server refuses is taken back.
                    app.Line("SO-3003", "ART-500").DocumentQuantity = 10;
                    var page = (fSaleCollectingForm)Open(app, "SO-3003", Dispatch(app, "3", "3333").btnDocTypeSp);
                    Ui.Scan(page.tbBCode, "^3800000000500");
                    // The item scan only fills in 1 and sends no zero-quantity booking, so no save
                    // error appears.
                    Assert.DoesNotContain("Грешка при записването!", Dialogs.Seen);
                    Assert.Equal("1", page.tbQuanty.Text);
                    // After 5 booked outside, 8 exceeds the remaining 5 and needs confirmation.
                    // After 2 more, entering 4 shows 7 checked. The failed-reload booking of 1 and
                    // the final 2 then reach exactly 10.
                    Book(app, "H-SO-3003", "ART-500", 5);
                    Ui.Scan(page.tbQuanty, "8");
                    Assert.Contains(ConfirmAgain, Dialogs.Seen);
                    Book(app, "H-SO-3003", "ART-500", 2);
                    Ui.Scan(page.tbQuanty, "4");
                    Assert.Equal("7 бр.", page.lbCheckedQuantyNum.Text);
                    BookWithAFailedReload(app, page.tbQuanty, "SO-3003", "1");
                    Assert.Equal(DownloadError, Dialogs.Last);
                    Ui.Scan(page.tbBCode, "^3800000000500");
                    Ui.Scan(page.tbQuanty, "2");
                    Assert.Equal(10, app.Line("SO-3003", "ART-500").Quantity);
                });
            }
        }

        /// <summary>Enters the quantity while the server loses the document's lines once it has booked it.</summary>
        private static void BookWithAFailedReload(TestApp app, TextBox quantity, string number, string value)
        {
            // The document's lines are kept so they can be put back once the page has booked and
            // failed to reload.
            var document = app.Server.Data.Documents.First(d => d.DocumentNo == number);
            var lines = document.Lines;
            // The hook clears the lines after the booking request is logged, so the booking is
            // stored but the page's next reload finds no lines.
            app.Server.Log = new AfterEachRequest(request => { if (request.Contains("InsertUntrackableDocumentLine")) document.Lines = null; });
            Ui.Scan(quantity, value);
            // The hook is removed before the lines are restored, so the restore is not undone by a
            // later request.
            app.Server.Log = null;
            document.Lines = lines;
        }

        /// <summary>
        /// Only WriteLine(string) is overridden, to hand each logged line to the action; the other
        /// Write overloads still write into the StringWriter buffer.
        /// </summary>
        private sealed class AfterEachRequest : System.IO.StringWriter
        {
            private readonly System.Action<string> action;

            public AfterEachRequest(System.Action<string> action)
            {
                this.action = action;
            }

            public override void WriteLine(string value)
            {
                action(value);
            }
        }

        /// <summary>
        /// Posts an untracked booking as user "2" with no shelf and CheckBeforeAdd 0, and fails the
        /// test unless the server answers "0".
        /// </summary>
        private static void Book(TestApp app, string headerId, string item, decimal quantity)
        {
            Assert.Equal("0", app.Post("api/Document/InsertUntrackableDocumentLine", new
            {
                DocId = headerId, BussinesgroupId = "0011", UserId = "2", ShelfId = "", LocationDirection = 1, UseShelf = 1,
                Item = new { Item = new { ItemId = item }, Current = quantity, CheckBeforeAdd = 0 }, ActionType = 0, CartCode = ""
            }));
        }
    }
}
