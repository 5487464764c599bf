/*
 * Drives the relocation pages through their UI as a worker would: scanning into boxes, pressing
 * keys and answering prompts. It then checks what the pages show and the stock the server reports
 * afterwards. Each test owns a TestApp, disposed at its end, and runs its UI steps inside Ui.Run;
 * stock is checked only after Ui.Run returns, through Where or app.Stock. Dialogs.Answer queues
 * replies for input prompts, while Dialogs.Seen and Dialogs.Last hold the prompts and messages
 * shown, so an empty Seen means the page raised nothing. The helpers build the path: log in, open
 * the relocation menu, then reach the page under test.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TorlaNix.Forms;
using TorlaNix.Pages;
using TorlaNix.Tests.Harness;
using Xunit;

namespace TorlaNix.Tests
{
    /// <summary>
    /// Menu choice (4) "Локация": moving stock between shelves on RelocationForm and
    /// fRelocationForm, and the item's shelves on LocationForm, against the replacement server.
    /// RelocationForm is opened by nothing in the program; it is switched to as the other pages are.
    /// </summary>
    public class RelocationTests
    {
        /// <summary>
        /// Logs in with the credentials 1 and 1111 and presses btnRelocation on the page Login
        /// returns; PageAs then yields the RelocationMenu now shown.
        /// </summary>
        private static RelocationMenu OpenMenu(TestApp app)
        {
            Ui.Click(app.Login("1", "1111").btnRelocation);
            return app.PageAs<RelocationMenu>();
        }

        /// <summary>
        /// Uses the bool constructor when fullRelocation is set and the parameterless one
        /// otherwise; tests pass true to move quantities between listed shelves and false for the
        /// serial-item path. Switcher.Switch puts the page in place of the menu, and Ui.Pump lets
        /// pending messages run before the page is read.
        /// </summary>
        private static RelocationForm OpenRelocationForm(TestApp app, bool fullRelocation)
        {
            var page = fullRelocation ? new RelocationForm(true) : new RelocationForm();
            Switcher.Switch(page, OpenMenu(app));
            Ui.Pump();
            return app.PageAs<RelocationForm>();
        }

        /// <summary>
        /// Reaches fRelocationForm as a worker does, through btnReloc on the menu, whereas
        /// RelocationForm is switched to directly.
        /// </summary>
        private static fRelocationForm OpenFRelocationForm(TestApp app)
        {
            Ui.Click(OpenMenu(app).btnReloc);
            return app.PageAs<fRelocationForm>();
        }

        /// <summary>The server's answer on where the item lies.</summary>
        private static string Where(TestApp app, string itemId)
        {
            // No source shelf is given, so the answer lists every shelf of the item. Tests match
            // the JSON substring of shelfcode and quanty pairs in the order returned; unshelved
            // stock appears under $Unlocated.
            return app.Post("api/Relocation/CheckLocation", new { itemId = itemId, bgId = "0011", fromShelf = (string)null });
        }

        private static bool LoadingShown()
        {
            // A visible LoadingForm after a finished step means a page left its loading window up;
            // tests assert this is false.
            return Application.OpenForms.OfType<LoadingForm>().Any(f => f.Visible);
        }

        private static string[] Rows(ListBox list)
        {
            // Cast throws if a row is not a string, so every row must be plain text.
            return list.Items.Cast<string>().ToArray();
        }

        [Fact]
        public void AQuantityIsMovedFromOneShelfToAnotherOnRelocationForm()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    // Free quantity 15 is the sum of the two listed shelves, 10 on #A1 and 5 on
                    // #B1; the scanned barcode is replaced in the box by the item's id.
                    var page = OpenRelocationForm(app, true);
                    Ui.Scan(page.tbBCode, "3800000000100");
                    Assert.Equal("ART-100", page.tbBCode.Text);
                    Assert.Equal("Свободно количество:15", page.lblFreeQty.Text);
                    Assert.Equal(new[] { "1. #A1 / Брой:10", "2. #B1 / Брой:5" }, Rows(page.lsbShelfs));
                    // Enter on the shelf list opens the line for the selected row, #A1 with 10,
                    // and the page widens to the main holder's width.
                    Ui.Key(page.lsbShelfs, Keys.Enter);
                    Assert.Equal(app.Main.pHolder.Width, page.Width);
                    Assert.True(page.LinePanel.Visible);
                    Assert.Equal("Текущ рафт:#A1", page.lblCurrentShelf.Text);
                    Assert.Equal("Брой на артикул:10", page.lblCurrentQuanty.Text);
                    // Scanning the target shelf opens the quantity panel; entering 4 performs the
                    // move with no message and hides the main panel.
                    Ui.Scan(page.tbNewShelf, "#B1");
                    Assert.True(page.quantyPanel.Visible);
                    Ui.Scan(page.tbQuanty, "4");
                    Assert.Empty(Dialogs.Seen);
                    Assert.False(page.pnMain.Visible);
                    Assert.False(LoadingShown());
                });
                // Moving 4 leaves #A1 at 10 - 4 = 6 and brings #B1 to 5 + 4 = 9.
                Assert.Contains("[{\"shelfcode\":\"#A1\",\"quanty\":6},{\"shelfcode\":\"#B1\",\"quanty\":9}]", Where(app, "ART-100"));
            }
        }

        [Fact]
        public void ASerialItemIsMovedByItsSerialOnRelocationForm()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = OpenRelocationForm(app, false);
                    // On the parameterless page a serial item asks for its serial in tbShelf,
                    // relabelled as the serial prompt, instead of listing shelves.
                    Ui.Scan(page.tbBCode, "ART-400");
                    Assert.True(page.tbShelf.Visible);
                    Assert.Equal("Сериен номер:", page.lbShelTitle.Text);
                    // The serial itself locates the source shelf, #B2, so no quantity is asked
                    // after the target shelf.
                    Ui.Scan(page.tbShelf, "BAT-001");
                    Assert.Equal("Текущ рафт:#B2", page.lblCurrentShelf.Text);
                    Ui.Scan(page.tbNewShelf, "#A1");
                    Assert.Empty(Dialogs.Seen);
                    Assert.False(page.pnMain.Visible);
                });
                // The serial's shelf is now #A1, and the count splits: #B2 held 2 (see
                // ASerialNotInStockIsNotMoved), now #A1 has 1 and #B2 has 1.
                Assert.Contains("<ShelfCode>#A1</ShelfCode>", app.Get("api/Document/IsItValidSerial?itemId=ART-400&serial=BAT-001&bgId=0011"));
                Assert.Contains("[{\"shelfcode\":\"#A1\",\"quanty\":1},{\"shelfcode\":\"#B2\",\"quanty\":1}]", Where(app, "ART-400"));
            }
        }

        [Fact]
        public void StockWithNoShelfIsPutOnAShelfThroughFRelocationFormAfterAWrongShelfIsRefused()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = OpenFRelocationForm(app);
                    // A second item scanned over the first one's shelves replaces them.
                    Ui.Scan(page.edSearchItem, "ART-100");
                    Ui.Scan(page.edSearchItem, "ART-600");
                    Assert.True(page.pItemInfo.Visible);
                    // Columns 2 and 3 hold shelf and quantity: ART-600 has 3 on #A1 and 2 in the
                    // no-shelf row.
                    Assert.Equal(new[] { "#A1 3", "Без рафт 2" }, page.dgShelfs.Items.Cast<ListViewItem>().Select(r => r.SubItems[2].Text + " " + r.SubItems[3].Text));
                    // Only the unshelved row is left selected, so Enter acts on it alone.
                    page.dgShelfs.Items[0].Selected = false;
                    page.dgShelfs.Items[1].Selected = true;
                    // The shelf answer is queued before Enter; #X9 is unknown, so the not-found
                    // message follows the prompt and nothing moves.
                    Dialogs.Answer("#X9");
                    Ui.Key(page.dgShelfs, Keys.Enter);
                    Assert.Equal(new[] { "Избор на рафт", "Посоченият рафт не е намерен" }, Dialogs.Seen);
                    // The shelf is given here without its leading #, and this page accepts it: the
                    // server later shows #A2, while RelocationForm refuses A2.
                    Dialogs.Answer("A2", "2");
                    page.dgShelfs.Focus();
                    Ui.Key(page.dgShelfs, Keys.Enter);
                    // The quantity prompt being the last dialog means no error followed it.
                    Assert.Equal("К-во", Dialogs.Last);
                    Assert.False(page.pItemInfo.Visible);
                    Assert.False(LoadingShown());
                });
                // All 2 unshelved pieces now lie on #A2, and #A1 keeps its 3.
                Assert.Contains("[{\"shelfcode\":\"#A1\",\"quanty\":3},{\"shelfcode\":\"#A2\",\"quanty\":2}]", Where(app, "ART-600"));
            }
        }

        [Fact]
        public void LocationFormListsTheShelvesOfAnItemPickedFromTheList()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    Ui.Click(OpenMenu(app).btnLocation);
                    var page = app.PageAs<LocationForm>();
                    // A partial code lists every matching item; eight items match ART.
                    Ui.Scan(page.tbCode, "ART");
                    Assert.Equal(8, page.lsbResult.Items.Count);
                    page.lsbResult.SelectedItem = "ART-600";
                    Ui.Key(page.lsbResult, Keys.Enter);
                    // Free quantity 5 is 3 on #A1 plus 2 unshelved; this list names the unshelved
                    // row differently from fRelocationForm's grid.
                    Assert.Equal("Артикул:ART-600", page.lblItemId.Text);
                    Assert.Equal("Свободно количество:5", page.lblFreeQty.Text);
                    Assert.Equal(new[] { "1. #A1 / Брой:3", "2. Неподредени / Брой:2" }, Rows(page.lsbLocations));
                    // An unknown code shows the not-in-warehouse message and hides the item panel
                    // left open for ART-600.
                    Ui.Scan(page.tbCode, "nothing-like-it");
                    Assert.Equal("В склада няма такъв артикул!", Dialogs.Last);
                    Assert.False(page.pnItem.Visible);
                    // btnMenu returns to RelocationMenu; PageAs is used here only to check that
                    // page is shown.
                    Ui.Click(page.btnMenu);
                    app.PageAs<RelocationMenu>();
                });
            }
        }

        [Fact]
        public void RelocationFormRefusesTheUnlocatedRowTooMuchAShelfWithoutMarkAndAnUnknownShelf()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = OpenRelocationForm(app, true);
                    // Several items match: a pick list, headed by its prompt.
                    Ui.Scan(page.tbBCode, "филтър");
                    Assert.Equal(new[] { "Избери артикул", "ART-100", "ART-200" }, Rows(page.lsbResults));
                    // Index 0 is the prompt row, so the item is picked by value; ART-200 lies only
                    // on #A2, with 8.
                    page.lsbResults.SelectedItem = "ART-200";
                    Ui.Key(page.lsbResults, Keys.Enter);
                    Assert.Equal(new[] { "1. #A2 / Брой:8" }, Rows(page.lsbShelfs));

                    Ui.Scan(page.tbBCode, "ART-600");
                    Assert.Equal(new[] { "1. #A1 / Брой:3", "2. Неподредени / Брой:2" }, Rows(page.lsbShelfs));
                    // Row 1 is ART-600's unlocated stock, which cannot be a source here: Enter
                    // shows the invalid-shelf message and no line opens.
                    page.lsbShelfs.SelectedIndex = 1;
                    Ui.Key(page.lsbShelfs, Keys.Enter);
                    Assert.Equal("Невалиден код на рафт!", Dialogs.Last);
                    Assert.False(page.LinePanel.Visible);

                    page.lsbShelfs.SelectedIndex = 0;
                    page.lsbShelfs.Focus();
                    Ui.Key(page.lsbShelfs, Keys.Enter);
                    // Row 0 is #A1 with 3. A target without the leading # is refused with the same
                    // invalid-shelf message.
                    Ui.Scan(page.tbNewShelf, "A2");
                    Assert.Equal("Невалиден код на рафт!", Dialogs.Last);
                    Ui.Scan(page.tbNewShelf, "#A2");
                    // Quantity 4 exceeds the 3 on #A1 and is refused, after which the target shelf
                    // is given again.
                    Ui.Scan(page.tbQuanty, "4");
                    Assert.Equal("Въвели сте бройка по голяма от наличната на рафта!", Dialogs.Last);
                    // #Z9 has the leading # but the server cannot move stock to it, so the
                    // move-error message appears and pnMain stays open.
                    Ui.Scan(page.tbNewShelf, "#Z9");
                    Ui.Scan(page.tbQuanty, "3");
                    Assert.Equal("Грешка при преместването!", Dialogs.Last);
                    Assert.True(page.pnMain.Visible);
                });
                // None of the refused attempts changed stock: #A1 still holds 3 and $Unlocated
                // still holds 2.
                Assert.Contains("[{\"shelfcode\":\"#A1\",\"quanty\":3},{\"shelfcode\":\"$Unlocated\",\"quanty\":2}]", Where(app, "ART-600"));
            }
        }

        [Fact]
        public void ASerialNotInStockIsNotMoved()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = OpenRelocationForm(app, false);
                    Ui.Scan(page.tbBCode, "ART-400");
                    // BAT-003 is a serial of ART-400 that is not in stock; once the target shelf
                    // is given, the page reports it with the too-large-quantity message.
                    Ui.Scan(page.tbShelf, "BAT-003");
                    Ui.Scan(page.tbNewShelf, "#A1");
                    Assert.Equal("Въвели сте бройка по голяма от наличната на рафта!", Dialogs.Last);
                });
                // #B2 still holds both pieces.
                Assert.Contains("[{\"shelfcode\":\"#B2\",\"quanty\":2}]", Where(app, "ART-400"));
            }
        }

        [Fact]
        public void FractionalShelfQuantitiesAreReadOnADeviceWithADecimalComma()
        {
            using (var app = new TestApp())
            {
                // Stock of 2.5 on #A1 is set in the server data before any page reads it, so every
                // quantity the pages parse for it has a fraction.
                app.Server.Data.StockAt("0011", "ART-100", "#A1").Quantity = 2.5m;
                Ui.Run(() =>
                {
                    var culture = Thread.CurrentThread.CurrentCulture;
                    try
                    {
                        // bg-BG writes decimals with a comma, so 2.5 must still be read correctly
                        // under it. The previous culture is restored in finally so later code on
                        // this thread keeps it.
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("bg-BG");
                        // The sale line shows the lowest shelf holding the item (CheckItemLocation).
                        Ui.Type(app.Login("1", "1111"), "2");
                        Ui.Scan(app.PageAs<GetSalesForm>().tbDocumentNo, "SO-2001");
                        Ui.Key(app.PageAs<GetSalesForm>().tbDocumentNo, Keys.Enter);
                        Assert.Contains("#A1", app.PageAs<SaleDocumentFormCustom>().lblSCode.Text);

                        // A preset source shelf is asked for its quantity (CheckItemPosition).
                        Switcher.Switch(new RelocationForm(true), (UserControl)app.Page);
                        var page = app.PageAs<RelocationForm>();
                        // btnDefFromShelf fixes #A1 as the source, so the item scan reads the
                        // quantity on that shelf only.
                        Ui.Click(page.btnDefFromShelf);
                        Ui.Scan(page.tbDefaultShelf, "#A1");
                        Ui.Scan(page.tbBCode, "ART-100");
                        Assert.Equal("Текущ рафт:#A1", page.lblCurrentShelf.Text);

                        // fRelocationForm moves a whole part of it.
                        Switcher.Switch(new fRelocationForm(), page);
                        var fPage = app.PageAs<fRelocationForm>();
                        Ui.Scan(fPage.edSearchItem, "ART-100");
                        // Clearing earlier dialogs leaves Seen with this move's prompts only; the
                        // shelf and quantity answers are queued before Enter on the grid.
                        Dialogs.Clear();
                        Dialogs.Answer("#B1", "2");
                        Ui.Key(fPage.dgShelfs, Keys.Enter);
                        // Only the two prompts appear, so moving 2 was accepted against the 2.5
                        // available.
                        Assert.Equal(new[] { "Избор на рафт", "К-во" }, Dialogs.Seen);
                        Assert.False(fPage.pItemInfo.Visible);
                    }
                    finally
                    {
                        Thread.CurrentThread.CurrentCulture = culture;
                    }
                });
                // 2.5 - 2 = 0.5 stays on #A1.
                Assert.Equal(0.5m, app.Stock("ART-100", "#A1"));
            }
        }

        [Fact]
        public void FRelocationFormTakesTheShelvesFromItsSelectorsAndRefusesTooMuch()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = OpenFRelocationForm(app);
                    // #Q1 is no known shelf: the not-found message appears and the button keeps
                    // its default caption, meaning no target is set.
                    Dialogs.Answer("#Q1");
                    Ui.Click(page.btnToShelf);
                    Assert.Equal("Посоченият рафт не е намерен", Dialogs.Last);
                    Assert.Equal("На рафт", page.btnToShelf.Text);
                    // An accepted shelf becomes the button's caption.
                    Dialogs.Answer("#B2");
                    Ui.Click(page.btnToShelf);
                    Assert.Equal("#B2", page.btnToShelf.Text);
                    // The source must differ from the target: #B2 again is refused with a message
                    // naming it.
                    Dialogs.Answer("#B2");
                    Ui.Click(page.btnFromShelf);
                    Assert.Equal("Моля сканирайте рафт различен от #B2", Dialogs.Last);
                    Dialogs.Answer("#A1");
                    Ui.Click(page.btnFromShelf);
                    Assert.Equal("#A1", page.btnFromShelf.Text);

                    // Only the chosen source shelf is listed; an item with nothing there is refused.
                    Ui.Scan(page.edSearchItem, "ART-200");
                    // ART-200 is refused because it lies only on #A2, not on the chosen source
                    // #A1.
                    Assert.Equal("В текущият обект/рафт няма налично к-во за избраният артикул", Dialogs.Last);
                    // A text search with a single match fills the box with that item's id,
                    // ART-600, and lists only its #A1 row.
                    Ui.Scan(page.edSearchItem, "Свещ");
                    Assert.Equal("ART-600", page.edSearchItem.Text);
                    Assert.Equal(new[] { "#A1" }, page.dgShelfs.Items.Cast<ListViewItem>().Select(r => r.SubItems[2].Text));
                    // The quantity prompt comes before each check; 4 exceeds the 3 on #A1.
                    Dialogs.Clear();
                    Dialogs.Answer("4");
                    Ui.Key(page.dgShelfs, Keys.Enter);
                    Assert.Equal(new[] { "К-во", "Няма достатъчно к-во за преместване." }, Dialogs.Seen);
                    // Neither 0 nor a quantity that is no whole number is moved.
                    Dialogs.Answer("0");
                    page.dgShelfs.Focus();
                    Ui.Key(page.dgShelfs, Keys.Enter);
                    Assert.Equal("Невалидна бройка!", Dialogs.Last);
                    Dialogs.Answer("1,5");
                    page.dgShelfs.Focus();
                    Ui.Key(page.dgShelfs, Keys.Enter);
                    Assert.Equal("Невалидна бройка!", Dialogs.Last);
                    // Quantity 3, all of #A1, is accepted: the quantity prompt is the last dialog.
                    Dialogs.Answer("3");
                    page.dgShelfs.Focus();
                    Ui.Key(page.dgShelfs, Keys.Enter);
                    Assert.Equal("К-во", Dialogs.Last);

                    // An id with no match shows the not-found message with the code appended
                    // directly.
                    Ui.Scan(page.edSearchItem, "ART-9");
                    Assert.Equal("Не е открит артикул с баркодART-9", Dialogs.Last);
                });
                // The 3 from #A1 are now on #B2; the unshelved 2 were untouched, since only the
                // source shelf was listed.
                Assert.Contains("[{\"shelfcode\":\"#B2\",\"quanty\":3},{\"shelfcode\":\"$Unlocated\",\"quanty\":2}]", Where(app, "ART-600"));
            }
        }
    }
}
