/*
 * Walks a worker through revision counting: finding a revision by number, counting items and
 * serials on shelves, viewing statistics and ending the revision. Open resets the static shelf
 * state, enters menu choice 3 and opens a revision. Count reads a stored count straight from
 * app.Server.Data, so tests compare what the pages show with what the server recorded.
 * RevisionEntryForm leads to RevisionForm or its subclass RevisionFormCustom, which switches to
 * RevisionSerialForm for serial items and to RevisionStastisticsForm for statistics.
 */
using System.Linq;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Pages;
using TorlaNix.Tests.Harness;
using Xunit;

namespace TorlaNix.Tests
{
    /// <summary>
    /// Revision (menu choice 3): RevisionEntryForm, RevisionForm(Custom), RevisionSerialForm and
    /// RevisionStastisticsForm against the replacement server, as a worker uses them.
    /// </summary>
    public class RevisionTests
    {
        /// <summary>Menu (3), the number scanned, then Enter on the revision shown: form id 10.</summary>
        private static RevisionForm Open(TestApp app, string number)
        {
            // RevisionShelf.CurrentShelf and LocationManager.Shelf are static, so a shelf chosen
            // in an earlier test or revision would otherwise carry over; with CurrentShelf null,
            // no shelf is current until one is scanned.
            RevisionShelf.CurrentShelf = null;
            LocationManager.Shelf = "DefaultShelf";
            // Reuses the menu when the test is already on it, as when a second revision is opened
            // after ending the first, and logs in otherwise.
            Ui.Type((app.Page as fMenu ?? app.Login("1", "1111")).tbPoint, "3");
            var entry = app.PageAs<RevisionEntryForm>();
            Ui.Scan(entry.tbCode, number);
            Ui.Key(entry.tbCode, Keys.Enter);
            return app.PageAs<RevisionForm>();
        }

        private static WmsServer.RevisionCount Count(TestApp app, string revisionId, string itemId, string shelf)
        {
            // First throws for an unknown revision id; a missing item and shelf pair gives null,
            // so callers that read Quantity need the count to exist. Counts without a shelf are
            // stored under an empty shelf string.
            return app.Server.Data.Revisions.First(v => v.Id == revisionId).Counts.FirstOrDefault(c => c.ItemId == itemId && c.Shelf == shelf);
        }

        [Fact]
        public void ARevisionIsFoundByItsNumberBrowsedAndOpenedAsFormTen()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    Ui.Type(app.Login("1", "1111").tbPoint, "3");
                    var entry = app.PageAs<RevisionEntryForm>();
                    // An exact number with no revision shows the no-document message.
                    Ui.Scan(entry.tbCode, "REV-0");
                    Assert.Equal("Няма документ с номер:REV-0", Dialogs.Last);
                    // A partial number, in lower case here, opens the browse panel at the first
                    // match, REV-1, with its date.
                    Ui.Scan(entry.tbCode, "rev");
                    Assert.True(entry.pnRevisions.Visible);
                    Assert.Equal("Документ:REV-1 / 01.05.24", entry.lbRevNo.Text);
                    // btnNext moves to REV-2, filling the code box and the comment; at the last
                    // match it stays on REV-2.
                    Ui.Click(entry.btnNext);
                    Assert.Equal("REV-2", entry.tbCode.Text);
                    Assert.Equal("Коментар:Без рафтове", entry.lbComent.Text);
                    Ui.Click(entry.btnNext);
                    Assert.Equal("REV-2", entry.tbCode.Text);
                    // Prev returns to REV-1 and Enter opens it; its id, R-1, differs from its
                    // number, REV-1.
                    Ui.Click(entry.btnPrev);
                    Ui.Key(entry.tbCode, Keys.Enter);

                    var page = app.PageAs<RevisionFormCustom>();
                    Assert.Equal("R-1", LoadedRevision.Revision.Id);
                    Assert.Equal("REV-1 / 01.05.24г.", page.lblRevNo.Text);
                    // REV-1 uses shelves, so the current-shelf label is shown; compare REV-2 in
                    // ARevisionWithoutShelvesCountsWithNoShelf.
                    Assert.True(page.lblCurrentShelf.Visible);
                    Ui.Click(page.btnMenu);

                    Ui.Type(app.PageAs<fMenu>().tbPoint, "3");
                    // btnBack on the entry page returns to the menu.
                    Ui.Click(app.PageAs<RevisionEntryForm>().btnBack);
                    app.PageAs<fMenu>();
                });
            }
        }

        [Fact]
        public void AnotherGroupsNumberIsRefusedItsOwnOpensTheBasePageAndNoServerLeavesNoLoadingWindow()
        {
            // In group 0022 with user 3, REV-1 belongs to the other group and is refused as if
            // absent. REV-3 belongs to this group and opens the base RevisionForm, not
            // RevisionFormCustom.
            using (var app = new TestApp("0022"))
            {
                Ui.Run(() =>
                {
                    Ui.Type(app.Login("3", "3333").tbPoint, "3");
                    var entry = app.PageAs<RevisionEntryForm>();
                    Ui.Scan(entry.tbCode, "REV-1");
                    Assert.Equal("Няма документ с номер:REV-1", Dialogs.Last);
                    Assert.False(entry.pnRevisions.Visible);
                    Ui.Scan(entry.tbCode, "REV-3");
                    Ui.Key(entry.tbCode, Keys.Enter);
                    Assert.IsType<RevisionForm>(app.Page);

                    // A fresh entry page is switched in and UrlHost is pointed at a free local
                    // port, so the request reaches no server; finally restores the host before any
                    // assert.
                    Switcher.Switch(entry = new RevisionEntryForm(), (UserControl)app.Page);
                    string host = WebAPI.UrlHost;
                    WebAPI.UrlHost = "http://127.0.0.1:" + WmsServer.Server.FreePort() + "/";
                    try { Ui.Scan(entry.tbCode, "REV-3"); }
                    finally { WebAPI.UrlHost = host; }
                    // The failed request is shown as the no-document message, and the loading
                    // window must be gone.
                    Assert.Equal("Няма документ с номер:REV-3", Dialogs.Last);
                    Assert.False(Application.OpenForms.OfType<TorlaNix.Forms.LoadingForm>().Any(f => f.Visible));
                });
            }
        }

        [Fact]
        public void AnUntrackedItemIsCountedOnTheScannedShelfAndF10ShowsItsPhoto()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = Open(app, "REV-1");
                    // A scanned shelf code becomes the current shelf for the items that follow.
                    Ui.Scan(page.tbCode, "#A2");
                    Assert.Equal("Текущ рафт:#A2", page.lblCurrentShelf.Text);
                    // The line shows the 10 already counted for ART-100 in R-1, which lie on #A1
                    // (see the next test).
                    Ui.Scan(page.tbCode, "3800000000100");
                    Assert.True(page.LinePanel.Visible);
                    Assert.Equal("ART-100", page.lbItemId.Text);
                    Assert.Equal("10", page.lbCheckedQuantyNum.Text);

                    int photoWidth = 0;
                    // Dialogs.Inspect runs on each dialog shown; here it reads the width of the
                    // photo that F10 on the quantity box opens.
                    Dialogs.Inspect = f => photoWidth = f.Controls.OfType<PictureBox>().Single().Image.Width;
                    Ui.Key(page.tbQuanty, Keys.F10);
                    Assert.Equal("[uArticleImage] Артикул", Dialogs.Last);
                    Assert.Equal(240, photoWidth);

                    // Counting 3 stores a new count for ART-100 on #A2 and closes the line; the
                    // revision total becomes 10 + 3 = 13.
                    Ui.Scan(page.tbQuanty, "3");
                    Assert.False(page.LinePanel.Visible);
                    Assert.Equal(3, Count(app, "R-1", "ART-100", "#A2").Quantity);
                    Assert.Contains("\"Quantity\":13", app.Post("api/Revision/SearchRevision", new { RevisionId = "R-1", bgID = "0011", code = "ART-100", Selected = 0 }));
                });
            }
        }

        [Fact]
        public void QuantityRulesShelvesSearchModesAndTheConfirmingScan()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = Open(app, "REV-1");
                    // #Z9 is not a shelf this revision knows.
                    Ui.Scan(page.tbCode, "#Z9");
                    Assert.Equal("Невалиден Рафт!", Dialogs.Last);
                    // No shelf is current after Open, so booking a quantity is refused.
                    Ui.Scan(page.tbCode, "ART-100");
                    Ui.Scan(page.tbQuanty, "2");
                    Assert.Equal("Не сте въвели рафт!", Dialogs.Last);
                    Ui.Scan(page.tbCode, "#A1");
                    Ui.Scan(page.tbCode, "ART-100");
                    // A non-numeric quantity is refused, and the stored 10 on #A1 is untouched.
                    Ui.Scan(page.tbQuanty, "abc");
                    Assert.Equal("Невалидно количество!", Dialogs.Last);
                    Assert.Equal(10, Count(app, "R-1", "ART-100", "#A1").Quantity);

                    // The same code scanned again books the quantity shown and shows the line anew.
                    Ui.Scan(page.tbCode, "^3800000000100");
                    // The code arrives in tbCode and then again in tbHidden; the repeat raises the
                    // stored 10 to 11, and the line shows 11.
                    Ui.Scan(page.tbHidden, "^3800000000100");
                    Assert.Equal(11, Count(app, "R-1", "ART-100", "#A1").Quantity);
                    Assert.Equal("11", page.lbCheckedQuantyNum.Text);
                    // Entering 0 closes the line panel.
                    Ui.Scan(page.tbQuanty, "0");
                    Assert.False(page.LinePanel.Visible);

                    Ui.Scan(page.tbCode, "NOPE");
                    Assert.Equal("Не е намерен артикул с такъв баркод!", Dialogs.Last);
                    // A text matching several items lists them under the prompt row at index 0, so
                    // index 2 is ART-200.
                    Ui.Scan(page.tbCode, "филтър");
                    Assert.True(page.lsbItemsResult.Visible);
                    Assert.Equal(new[] { "Избери артикул", "ART-100", "ART-200" }, page.lsbItemsResult.Items.Cast<string>());
                    page.lsbItemsResult.SelectedIndex = 2;
                    Ui.Key(page.lsbItemsResult, Keys.Enter);
                    Assert.Equal("ART-200", page.lbItemId.Text);
                    // btnAddQuanty books one piece of ART-200 on the current shelf, #A1.
                    Ui.Click(page.btnAddQuanty);
                    Assert.Equal(1, Count(app, "R-1", "ART-200", "#A1").Quantity);
                });
            }
        }

        [Fact]
        public void ARevisionWithoutShelvesCountsWithNoShelf()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    // REV-2 has no shelves: the current-shelf label is hidden and counts are
                    // stored under an empty shelf.
                    var page = Open(app, "REV-2");
                    Assert.False(page.lblCurrentShelf.Visible);
                    Ui.Scan(page.tbCode, "ART-100");
                    Ui.Scan(page.tbQuanty, "4");
                    Assert.Equal(4, Count(app, "R-2", "ART-100", "").Quantity);

                    // ART-700 is a serial item, so the serial page opens; with no shelves the
                    // serial is stored at once and the shelf panel never shows.
                    Ui.Scan(page.tbCode, "ART-700");
                    var serials = app.PageAs<RevisionSerialForm>();
                    Ui.Scan(serials.tbSerial, "ALT-001");
                    Assert.False(serials.shelfPanel.Visible);
                    Assert.Equal(new[] { "ALT-001" }, Count(app, "R-2", "ART-700", "").Serials);
                });
            }
        }

        [Fact]
        public void SerialsAreCountedOnTheirShelfAndOneIsRemovedAgain()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = Open(app, "REV-1");
                    // ART-400 is a serial item; its page lists the serials already counted in R-1,
                    // one so far.
                    Ui.Scan(page.tbCode, "ART-400");
                    var serials = app.PageAs<RevisionSerialForm>();
                    Assert.Equal(new[] { "BAT-001" }, serials.lsbSerialNumsList.Items.Cast<string>());
                    Assert.Equal("1 бр.", serials.lbCheckedQuanty.Text);

                    // A new serial opens the shelf panel; the shelf scan stores it beside BAT-001
                    // on #B2, making 2 pieces.
                    Ui.Scan(serials.tbSerial, "BAT-002");
                    Assert.True(serials.shelfPanel.Visible);
                    Ui.Scan(serials.tbShelfId, "#B2");
                    Assert.Equal(new[] { "BAT-001", "BAT-002" }, Count(app, "R-1", "ART-400", "#B2").Serials);
                    Assert.Equal("2 бр.", serials.lbCheckedQuanty.Text);

                    // Removing the selected serial updates the list, the piece count and the
                    // stored quantity, which drops to 1.
                    serials.lsbSerialNumsList.SelectedItem = "BAT-002";
                    Ui.Click(serials.btnRemove);
                    Assert.Equal(new[] { "BAT-001" }, serials.lsbSerialNumsList.Items.Cast<string>());
                    Assert.Equal("1 бр.", serials.lbCheckedQuanty.Text);
                    Assert.Equal(1, Count(app, "R-1", "ART-400", "#B2").Quantity);
                    Assert.Contains("BAT-001", app.Post("api/Revision/GetItemsRevisedSerial", new { ItemId = "ART-400", BgId = "0011" }));

                    // btnReady returns to the revision page.
                    Ui.Click(serials.btnReady);
                    Assert.IsType<RevisionFormCustom>(app.Page);
                });
            }
        }

        [Fact]
        public void TheServersSerialAnswersAndTheLocalChecksShowTheirMessages()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    Open(app, "REV-1");
                    Ui.Scan(app.PageAs<RevisionForm>().tbCode, "ART-400");
                    var serials = app.PageAs<RevisionSerialForm>();
                    // Counted by another scanner since the screen opened: answer 2.
                    app.Post("api/Revision/AddRevisionLine", new { itemId = "ART-400", HeaderId = "R-1", Current = 1, bgid = "0011", Serials = "BAT-002", ShelfCode = "#B2" });
                    // Each case scans a serial, then a shelf, and expects one message. BAT-003 is
                    // not in stock; BAT-002 was counted by the post above; #Z9 makes saving fail;
                    // an empty shelf is refused; BAT-001 is already in this page's list.
                    string[][] cases =
                    {
                        new[] { "BAT-003", "#B2", "Артикул с този сериен номер не е наличен!" },
                        new[] { "BAT-002", "#B2", "Артикул с този сериен е вече наличен в склада!" },
                        new[] { "BAT-009", "#Z9", "Грешка при записването на сериен номер!" },
                        new[] { "BAT-003", "", "Не сте избрали рафт!" },
                        new[] { "BAT-001", "#B2", "Вече съществува артикул с такъв сериен номер!" },
                    };
                    foreach (var c in cases)
                    {
                        Ui.Scan(serials.tbSerial, c[0]);
                        Ui.Scan(serials.tbShelfId, c[1]);
                        Assert.Equal(c[2], Dialogs.Last);
                        // No case may leave the loading window visible.
                        Assert.False(Application.OpenForms.OfType<TorlaNix.Forms.LoadingForm>().Any(f => f.Visible));
                    }
                    // With nothing selected, Remove shows the no-serial-marked message.
                    serials.lsbSerialNumsList.SelectedIndex = -1;
                    Ui.Click(serials.btnRemove);
                    Assert.Equal("Не сте маркирали сериен номер!", Dialogs.Last);
                    // Only BAT-001 and the posted BAT-002 are counted, giving 2.
                    Assert.Equal(2, Count(app, "R-1", "ART-400", "#B2").Quantity);
                });
            }
        }

        [Fact]
        public void TheStatisticsShowTheCountsAndTheRevisionIsEndedAfterConfirming()
        {
            using (var app = new TestApp())
            {
                Ui.Run(() =>
                {
                    var page = Open(app, "REV-1");
                    // Statistics show one row per counted item: item id, name and counted quantity
                    // as a decimal, 10 for ART-100.
                    Ui.Click(page.btnStat);
                    var stats = app.PageAs<RevisionStastisticsForm>();
                    Assert.Equal("Статистика REV-1", stats.lblFormDescription.Text);
                    Assert.Equal("ART-100", stats.dgStats[0, 0]);
                    Assert.Equal("MANN W712", stats.dgStats[0, 1]);
                    Assert.Equal(10m, stats.dgStats[0, 2]);
                    Assert.Equal("ART-400", stats.dgStats[1, 0]);
                    // btnBack returns to the revision page, which is RevisionFormCustom.
                    Ui.Click(stats.btnBack);

                    page = app.PageAs<RevisionFormCustom>();
                    // Ending first shows a confirmation panel; cancelling hides it and leaves R-1
                    // open on the server.
                    Ui.Click(page.btnEndRevision);
                    Assert.True(page.pnEndConfirm.Visible);
                    Ui.Click(page.btnCancelEnd);
                    Assert.False(page.pnEndConfirm.Visible);
                    Assert.False(app.Server.Data.Revisions.First(v => v.Id == "R-1").Closed);

                    // Confirming closes R-1 and returns to the menu; a header search for REV no
                    // longer lists REV-1.
                    Ui.Click(page.btnEndRevision);
                    Ui.Click(page.btnConfirm);
                    app.PageAs<fMenu>();
                    Assert.DoesNotContain("REV-1", app.Get("api/Revision/GetRevisionHeader?revisionNo=REV&bgId=0011"));

                    // Ending a revision closed meanwhile is refused and the page stays.
                    page = Open(app, "REV-2");
                    // R-2 is closed on the server after its page opened, so confirming fails with
                    // the connection-error message and the same page instance stays shown.
                    app.Server.Data.Revisions.First(v => v.Id == "R-2").Closed = true;
                    Ui.Click(page.btnEndRevision);
                    Ui.Click(page.btnConfirm);
                    Assert.Equal("Грешка! Проверете връзката си с интернет!", Dialogs.Last);
                    Assert.Same(page, app.Page);
                });
            }
        }
    }
}
