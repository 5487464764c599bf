// Stands in for the WMS server the client talks to: where items lie and moving them between
// shelves (K15-K17, K25-K30 of server-api.md). Shelf codes are answered as stored ("#A1"); a code
// sent with or without its '#' finds the shelf. "$Unlocated" stands for the stock with no shelf.
using System.Globalization;
using System.Linq;

namespace WmsServer
{
    public partial class Server
    {
        private const string Unlocated = "$Unlocated";

        /// <summary>Puts quanty of the item's stock with no shelf on the shelf: 0; 6 not so much there; -1 unknown.</summary>
        [Route("api/Document/AddItemLocation")]
        private object AddItemLocation(Call call)
        {
            decimal quantity;
            var item = Data.FindItem(call.Query("itemId"));
            var shelf = Data.FindShelf(call.Query("bgId"), call.Query("shelfId"));
            if (item == null || shelf == null || !decimal.TryParse(call.Query("quanty").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out quantity))
            {
                return XInt(-1);
            }
            return XInt(Move(call.Query("bgId"), item, "", shelf.Code, quantity, null));
        }

        /// <summary>Takes all of the item off the shelf into the stock with no shelf: 0; -1 unknown or nothing there.</summary>
        [Route("api/Document/DeleteItemLocation")]
        private object DeleteItemLocation(Call call)
        {
            string bg = call.Query("bgId");
            var item = Data.FindItem(call.Query("itemId"));
            var shelf = Data.FindShelf(bg, call.Query("shelfId"));
            if (item == null || shelf == null)
            {
                return XInt(-1);
            }
            return XInt(Move(bg, item, shelf.Code, "", Data.StockAt(bg, item.ItemId, shelf.Code).Quantity, null));
        }

        /// <summary>The quantity of the item on the shelf; an empty body when it has none there.</summary>
        [Route("api/Document/CheckItemPosition")]
        private object CheckItemPosition(Call call)
        {
            var r = call.Body<PositionRequest>();
            var item = Data.FindItem(r.ItemId);
            var shelf = Data.FindShelf(r.BussinessgroupId, r.ShelfId);
            decimal quantity = item == null || shelf == null ? 0 : Data.StockAt(r.BussinessgroupId, item.ItemId, shelf.Code).Quantity;
            return quantity > 0 ? (object)quantity : "";
        }

        /// <summary>
        /// Moves Quanty (or the serial) of the item from OldShelfId ("" = no shelf) to NewShelfId:
        /// 0 moved; 6 not so much (or not that serial) on the old shelf; -1 unknown item or shelf.
        /// </summary>
        [Route("api/Document/Relocation")]
        private object Relocation(Call call)
        {
            var r = call.Body<RelocationRequest>();
            string bg = r.BussinesgroupId;
            var item = Data.FindItem(r.ItemId);
            var from = Data.FindShelf(bg, r.OldShelfId);
            var to = Data.FindShelf(bg, r.NewShelfId);
            if (item == null || (from == null && !string.IsNullOrEmpty(r.OldShelfId)) || (to == null && !string.IsNullOrEmpty(r.NewShelfId)))
            {
                return -1;
            }
            return r.HasSerial
                ? Move(bg, item, from == null ? "" : from.Code, to == null ? "" : to.Code, 1, r.Serial)
                : Move(bg, item, from == null ? "" : from.Code, to == null ? "" : to.Code, r.Quanty, null);
        }

        /// <summary>Moves stock between shelves ("" = no shelf), and the serials of a tracked item with it.</summary>
        private int Move(string bg, Item item, string from, string to, decimal quantity, string serialNumber)
        {
            if (quantity <= 0 || from == to)
            {
                return -1;
            }
            var source = Data.StockAt(bg, item.ItemId, from);
            var serials = Data.Serials.Where(s => s.Bg == bg && Seed.Same(s.ItemId, item.ItemId) && s.InStock && s.Shelf == from
                && (serialNumber == null || s.Number == serialNumber)).Take((int)quantity).ToList();
            if (source.Quantity < quantity || ((item.ItemTracking || serialNumber != null) && serials.Count < quantity))
            {
                return 6;
            }
            serials.ForEach(s => s.Shelf = to);
            source.Quantity -= quantity;
            Data.StockAt(bg, item.ItemId, to).Quantity += quantity;
            return 0;
        }

        /// <summary>Ids of the items of a code (exactMatch 1: the item with that id; else id or barcode, then any containing it).</summary>
        [Route("api/Document/GetItemByBarcode")]
        private object GetItemByBarcode(Call call)
        {
            string code = call.Query("itemId");
            var items = call.Query("exactMatch") == "1" ? Data.Items.Where(i => Seed.Same(i.ItemId, code)).ToList() : Data.FindItems(code, false);
            return X("ArrayOfString", items.Select(i => X("string", i.ItemId)));
        }

        /// <summary>1 = tracked by serial, 0 = not, -1 = unknown item.</summary>
        [Route("api/Document/CheckItemIsTrackable")]
        private object CheckItemIsTrackable(Call call)
        {
            var item = Data.FindItem(call.Query("itemId"));
            return XInt(item == null ? -1 : item.ItemTracking ? 1 : 0);
        }

        /// <summary>Where a serial in stock lies; an empty root when it is not in stock.</summary>
        [Route("api/Document/IsItValidSerial")]
        private object IsItValidSerial(Call call)
        {
            string bg = call.Query("bgId");
            var item = Data.FindItem(call.Query("itemId"));
            var serial = item == null ? null : Data.Serials.FirstOrDefault(s => s.Bg == bg && s.InStock && Seed.Same(s.ItemId, item.ItemId) && s.Number == call.Query("serial"));
            if (serial == null)
            {
                return X("SerialShelf");
            }
            var shelf = Data.FindShelf(bg, serial.Shelf);
            return X("SerialShelf", X("ShelfId", shelf == null ? "" : shelf.Id.ToString()), X("ShelfCode", serial.Shelf), X("ShelfQuanty", 1m));
        }

        /// <summary>
        /// The item of a code (id, barcode, or the only item containing it) with its free quantity and
        /// the shelves holding it ("$Unlocated" = no shelf; only fromShelf when given); null when none.
        /// </summary>
        [Route("api/Relocation/CheckLocation")]
        private object CheckLocation(Call call)
        {
            var r = call.Body<LocationRequest>();
            var items = Data.FindItems(r.itemId, false);
            if (items.Count != 1)
            {
                return new Json(null);
            }
            var item = items[0];
            var from = string.IsNullOrEmpty(r.fromShelf) ? null : Data.FindShelf(r.bgId, r.fromShelf);
            var stock = Data.Stock.Where(s => s.Bg == r.bgId && Seed.Same(s.ItemId, item.ItemId) && s.Quantity > 0
                && (string.IsNullOrEmpty(r.fromShelf) || (from != null && s.Shelf == from.Code)));
            return new Json(new
            {
                item.ItemId,
                item.Description,
                Quanty = Data.FreeQuantity(r.bgId, item.ItemId),
                UseShelf = item.UseShelfs ? 1 : 0,
                Locations = stock.OrderBy(s => s.Shelf == "").ThenBy(s => s.Shelf).Select(s => new { shelfcode = s.Shelf == "" ? Unlocated : s.Shelf, quanty = s.Quantity }),
                ItemIds = (object)null
            });
        }

        /// <summary>&lt;int&gt;1&lt;/int&gt; when the group has the shelf, else -1.</summary>
        [Route("api/Document/IsShelfExists")]
        private object IsShelfExists(Call call)
        {
            return XInt(Data.FindShelf(call.Query("Bg_Id"), call.Query("ShelfId")) == null ? -1 : 1);
        }

        private class PositionRequest
        {
            public string BussinessgroupId;
            public string ShelfId;
            public string ItemId;
        }

        private class RelocationRequest
        {
            public string OldShelfId;
            public string NewShelfId;
            public string ItemId;
            public bool HasSerial;
            public string Serial;
            public string BussinesgroupId;
            public decimal Quanty;
        }

        private class LocationRequest
        {
            public string itemId;
            public string bgId;
            public string fromShelf;
        }
    }
}
