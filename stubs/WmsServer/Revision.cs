// Stands in for the WMS server the client talks to: stock revisions (counting), and the shelf and
// barcode checks kept under the Revision controller (K18, K19, K31-K33 of server-api.md; SearchRevision,
// GetRevisionStatistic and EndRevision for RevisionForm and RevisionStastisticsForm).
using System.Collections.Generic;
using System.Linq;

namespace WmsServer
{
    public partial class Server
    {
        /// <summary>Exactly "1" when the group has the shelf, else "0".</summary>
        [Route("api/Revision/ShelfValidation")]
        private object ShelfValidation(Call call)
        {
            var r = call.Body<ShelfValidationRequest>();
            return Data.FindShelf(r.BusinessgroupId, r.ShelfCode) == null ? 0 : 1;
        }

        /// <summary>Adds a barcode to an item: 0; 1 when it already belongs to an item; -1 unknown item or empty code.</summary>
        [Route("api/Revision/AddNewBarcodeToItem")]
        private object AddNewBarcodeToItem(Call call)
        {
            var r = call.Body<NewBarcodeRequest>();
            var item = Data.Items.FirstOrDefault(i => Seed.Same(i.ItemId, r.ItemId));
            if (item == null || string.IsNullOrEmpty(r.Barcode))
            {
                return -1;
            }
            if (Data.FindItem(r.Barcode) != null)
            {
                return 1;
            }
            item.Barcodes.Add(r.Barcode);
            return 0;
        }

        /// <summary>The open revisions of the group whose number contains revisionNo.</summary>
        [Route("api/Revision/GetRevisionHeader")]
        private object GetRevisionHeader(Call call)
        {
            string number = call.Query("revisionNo");
            var found = Data.Revisions.Where(v => v.Bg == call.Query("bgId") && !v.Closed && v.RevisionNo.IndexOf(number, System.StringComparison.OrdinalIgnoreCase) >= 0);
            return X("ArrayOfRevisionHeader", found.OrderBy(v => !Seed.Same(v.RevisionNo, number)).ThenBy(v => v.RevisionNo).Select(v => X("RevisionHeader",
                X("Id", v.Id), X("RevisionNo", v.RevisionNo), X("RevisionDate", v.RevisionDate), X("Coment", v.Coment), X("UseShelfs", v.UseShelfs))));
        }

        /// <summary>The serials of the item counted by the group's open revisions.</summary>
        [Route("api/Revision/GetItemsRevisedSerial")]
        private object GetItemsRevisedSerial(Call call)
        {
            var r = call.Body<RevisedSerialRequest>();
            var serials = Data.Revisions.Where(v => v.Bg == r.BgId && !v.Closed).SelectMany(v => v.Counts)
                .Where(c => Seed.Same(c.ItemId, r.ItemId)).SelectMany(c => c.Serials);
            return new Json(serials.Select(s => new { serialnumber = s }).ToList());
        }

        /// <summary>
        /// Records what a revision counted of an item on a shelf (ShelfCode null = no shelf): Current, or
        /// the serial in Serials. 0 recorded; 1 the serial is not in stock of the group; 2 this revision
        /// has counted it already; -1 unknown or closed revision, unknown item or shelf.
        /// </summary>
        [Route("api/Revision/AddRevisionLine")]
        private object AddRevisionLine(Call call)
        {
            var r = call.Body<RevisionLineRequest>();
            var revision = Data.Revisions.FirstOrDefault(v => v.Id == r.HeaderId && !v.Closed);
            var item = Data.FindItem(r.itemId);
            var shelf = string.IsNullOrEmpty(r.ShelfCode) ? null : Data.FindShelf(r.bgid, r.ShelfCode);
            if (revision == null || item == null || (shelf == null && !string.IsNullOrEmpty(r.ShelfCode)))
            {
                return -1;
            }
            string shelfCode = shelf == null ? "" : shelf.Code;
            bool serial = !string.IsNullOrEmpty(r.Serials);
            if (serial && revision.Counts.Any(c => c.Serials.Contains(r.Serials)))
            {
                return 2;
            }
            if (serial && !Data.Serials.Any(s => s.Bg == revision.Bg && s.InStock && Seed.Same(s.ItemId, item.ItemId) && s.Number == r.Serials))
            {
                return 1;
            }
            if (!serial && r.Current == 0)
            {
                return -1;
            }
            var count = revision.Counts.FirstOrDefault(c => Seed.Same(c.ItemId, item.ItemId) && c.Shelf == shelfCode);
            if (count == null)
            {
                count = new RevisionCount { ItemId = item.ItemId, Shelf = shelfCode };
                revision.Counts.Add(count);
            }
            if (serial)
            {
                count.Serials.Add(r.Serials);
            }
            count.Quantity += serial ? 1 : r.Current;
            return 0;
        }

        /// <summary>
        /// The item of an open revision by a code: scanned (Selected 0) or picked from the list (2) by
        /// its id or a barcode, typed (1) also by a part of them or of the description. One item gives
        /// "line" with what the revision counted of it on all shelves (UseShelfs only when the revision
        /// and the item use shelves); several give their ids in "itemids"; none or an unknown revision
        /// give both null.
        /// </summary>
        [Route("api/Revision/SearchRevision")]
        private object SearchRevision(Call call)
        {
            var r = call.Body<RevisionSearchRequest>();
            var revision = Data.Revisions.FirstOrDefault(v => v.Id == r.RevisionId && v.Bg == r.bgID && !v.Closed);
            var items = revision == null ? new List<Item>() : Data.FindItems(r.code, r.Selected != 1);
            if (items.Count != 1)
            {
                return new Json(new { line = (object)null, itemids = items.Count == 0 ? null : items.Select(i => i.ItemId).ToList() });
            }
            var item = items[0];
            return new Json(new
            {
                line = new
                {
                    Id = revision.Id,
                    item.ItemId,
                    item.Description,
                    Quantity = revision.Counts.Where(c => Seed.Same(c.ItemId, item.ItemId)).Sum(c => c.Quantity),
                    UseShelfs = revision.UseShelfs && item.UseShelfs,
                    item.ItemTracking,
                    StockQuanty = Data.FreeQuantity(revision.Bg, item.ItemId),
                    Freequanty = Data.FreeQuantity(revision.Bg, item.ItemId),
                    item.ProducerTecDocNo
                },
                itemids = (object)null
            });
        }

        /// <summary>What a revision of the group counted, one line per item (all shelves together).</summary>
        [Route("api/Revision/GetRevisionStatistic")]
        private object GetRevisionStatistic(Call call)
        {
            var revision = Data.Revisions.FirstOrDefault(v => v.Id == call.Query("revisionId") && v.Bg == call.Query("bgId"));
            var counts = revision == null ? new List<RevisionCount>() : revision.Counts;
            return X("ArrayOfRevisionStatLine", counts.GroupBy(c => c.ItemId, System.StringComparer.OrdinalIgnoreCase).OrderBy(g => g.Key).Select(g =>
            {
                var item = Data.FindItem(g.Key) ?? new Item { ItemId = g.Key };
                return X("RevisionStatLine", X("ItemId", item.ItemId), X("No2", item.Description2), X("Description", item.Description), X("MarkedQty", g.Sum(c => c.Quantity)));
            }));
        }

        /// <summary>Closes an open revision of the group (DocumentId = its Id): 0; -1 when unknown or closed.</summary>
        [Route("api/Revision/EndRevision")]
        private object EndRevision(Call call)
        {
            var r = call.Body<EndRevisionRequest>();
            var revision = Data.Revisions.FirstOrDefault(v => v.Id == r.DocumentId && v.Bg == r.BusinessgroupId && !v.Closed);
            if (revision == null)
            {
                return -1;
            }
            revision.Closed = true;
            return 0;
        }

        private class ShelfValidationRequest
        {
            public string ShelfCode;
            public string BusinessgroupId;
        }

        private class NewBarcodeRequest
        {
            public string ItemId;
            public string Barcode;
        }

        private class RevisedSerialRequest
        {
            public string ItemId;
            public string BgId;
        }

        private class RevisionSearchRequest
        {
            public string RevisionId;
            public string bgID;
            public string code;
            public int Selected;
        }

        private class EndRevisionRequest
        {
            public string DocumentId;
            public string BusinessgroupId;
            public string UserId;
        }

        private class RevisionLineRequest
        {
            public string itemId;
            public string HeaderId;
            public decimal Current;
            public string bgid;
            public string Serials;
            public string ShelfCode;
        }
    }
}
