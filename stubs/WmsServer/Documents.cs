// Stands in for the WMS server the client talks to: purchase and sale documents, their lines,
// booking quantities and serials, distribution to receivers, closing, statistics, and the item
// pictures and barcode printing of the custom pages (K7-K14, K20-K24, C1-C4 of server-api.md).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WmsServer
{
    public partial class Server
    {
        /// <summary>Sale documents by number (searchType 0, similar numbers) or by type (searchType 1, with ActionType).</summary>
        [Route("api/Document/GetDocuments")]
        private object GetDocuments(Call call)
        {
            return DocumentList(call, true);
        }

        /// <summary>Purchase documents, as GetDocuments.</summary>
        [Route("api/Document/GetDocuments_New")]
        private object GetDocumentsNew(Call call)
        {
            return DocumentList(call, false);
        }

        private XElement DocumentList(Call call, bool sale)
        {
            string bg = call.Query("bgId");
            string number = call.Query("documentNo");
            bool byType = call.Query("searchType") == "1";
            var found = Data.Documents.Where(d => d.Bg == bg && !d.Closed && Data.IsSale(d) == sale
                && (byType ? d.DocumentType.ToString() == call.Query("documentType") : d.DocumentNo.IndexOf(number, StringComparison.OrdinalIgnoreCase) >= 0));
            // A header's DocumentType is the direction the search by number asks for (0 = sale,
            // 1 = receipt), which the pages use to pick the page they return to; the document's own
            // type (the type buttons' 3/4/5 and 0/1/2/6) only selects it in the search by type.
            return X("ArrayOfDocumentHeader", found.OrderBy(d => !Seed.Same(d.DocumentNo, number)).ThenBy(d => d.DocumentNo).Select(d => X("DocumentHeader",
                X("HeaderId", d.HeaderId), X("DocumentId", d.DocumentId), X("DocumentNo", d.DocumentNo), X("DocumentType", sale ? 0 : 1),
                X("DocumentDate", d.DocumentDate.HasValue ? (object)d.DocumentDate.Value : ""), X("ContragentName", d.ContragentName),
                X("DocumentComent", d.DocumentComent), X("IsCombined", d.IsCombined), X("ActionType", d.ActionType))));
        }

        /// <summary>Open documents per type of one direction (isSale 1 = out, 0 = in), for the type buttons.</summary>
        [Route("api/Document/GetDocumentsByTypes")]
        private object GetDocumentsByTypes(Call call)
        {
            string bg = call.Query("bgId");
            bool sale = call.Query("isSale") == "1";
            return X("ArrayOfDocumentPerTypeInfo", Data.DocumentTypes.Where(t => t.IsSale == sale).Select(t => X("DocumentPerTypeInfo",
                X("DocumentsCount", Data.Documents.Count(d => d.Bg == bg && !d.Closed && d.DocumentType == t.Type)),
                X("DocumentType", t.Type), X("TypeDescription", t.Description))));
        }

        /// <summary>
        /// Lines of a document. Sale pages (isSale 1): Type 1 = ids of the lines still to do, else the
        /// line of itemId. Scans and searches (isSale 0): Type 0 = the lines of the scanned code,
        /// Type 1 = the same for a typed code, else the ids of the lines whose item matches it,
        /// Type 2 = the line of the picked item, Type 3 = matching items of the whole catalogue (of the
        /// document on sale pages). An item that is not in the document comes as a line with Id "" and
        /// DocumentQuantity 0.
        /// </summary>
        [Route("api/Master/GetDocumentLines_New")]
        private object GetDocumentLines(Call call)
        {
            var r = call.Body<LinesRequest>();
            var doc = Data.Documents.FirstOrDefault(d => d.HeaderId == r.documentId);
            List<object> lines = null;
            List<string> ids = null;
            if (doc != null && r.isSale == 1)
            {
                if (r.Type == 1 || r.Type == 3)
                {
                    ids = doc.Lines.Where(l => r.Type == 3 || l.Quantity < l.DocumentQuantity).Select(l => l.ItemId).ToList();
                }
                else
                {
                    var line = doc.Lines.FirstOrDefault(l => Seed.Same(l.ItemId, r.itemId));
                    lines = line == null ? new List<object>() : new List<object> { LineView(doc, line, Data.FindItem(line.ItemId)) };
                }
            }
            else if (doc != null)
            {
                var items = r.Type == 2 ? Data.Items.Where(i => Seed.Same(i.ItemId, r.itemId)).ToList() : Data.FindItems(r.itemId, true);
                if (Data.IsSale(doc))
                {
                    // A sale ships only what its document holds: an item it lacks is not found.
                    items = items.Where(i => doc.Lines.Any(l => Seed.Same(l.ItemId, i.ItemId))).ToList();
                }
                if (r.Type == 3)
                {
                    ids = Data.FindItems(r.itemId, false).Select(i => i.ItemId).ToList();
                }
                else if (items.Count > 0)
                {
                    lines = items.Select(i => LineView(doc, doc.Lines.FirstOrDefault(l => Seed.Same(l.ItemId, i.ItemId)), i)).ToList();
                }
                else if (r.Type == 1)
                {
                    var similar = Data.FindItems(r.itemId, false);
                    ids = doc.Lines.Where(l => similar.Any(i => Seed.Same(i.ItemId, l.ItemId))).Select(l => l.ItemId).ToList();
                }
                if (ids != null && ids.Count == 0)
                {
                    ids = null;
                }
            }
            return new Json(new Dictionary<string, object> { { "doclines", lines }, { "doclinesid", ids } });
        }

        private object LineView(Document doc, DocumentLine line, Item item)
        {
            item = item ?? new Item { ItemId = line.ItemId };
            return new
            {
                Id = line == null ? "" : line.Id,
                item.ItemId,
                item.Description,
                item.Description2,
                Quantity = line == null ? 0 : line.Quantity,
                DocumentQuantity = line == null ? 0 : line.DocumentQuantity,
                item.UseShelfs,
                item.ItemTracking,
                CollectedQuantity = line == null ? 0 : line.Quantity,
                @object = doc.Bg,
                item.OrderMultiple,
                item.ProducerTecDocNo,
                FreeQty = Data.FreeQuantity(doc.Bg, item.ItemId)
            };
        }

        /// <summary>
        /// Books Current of an untracked item on the line of DocId (or, with LineDetail_Id, on the
        /// receiver line of a purchase or a sale). Answers 0 booked; 1 more than the document (or the
        /// receiver needs) and CheckBeforeAdd 0: confirm again; for a sale 7 when it is still more on
        /// the confirmation (a sale never ships more than its document), 6 when the shelf (or the
        /// stock with no shelf, for an item without shelves) holds less than Current; -1 when the
        /// document, line, item or shelf is unknown, the document is closed, or the item is tracked by
        /// serial. A purchase puts the quantity on the shelf, a sale takes it off (and keeps the cart
        /// it went into).
        /// </summary>
        [Route("api/Document/InsertUntrackableDocumentLine")]
        private object InsertUntrackableDocumentLine(Call call)
        {
            var r = call.Body<BookingRequest>();
            var booking = r.Item ?? new BookingLine();
            var item = booking.Item == null ? null : Data.FindItem(booking.Item.ItemId);
            if (item == null || item.ItemTracking || booking.Current <= 0)
            {
                return -1;
            }
            Document doc = null;
            Receiver receiver = null;
            foreach (var open in Data.Documents.Where(d => !d.Closed))
            {
                if (string.IsNullOrEmpty(booking.LineDetail_Id) ? open.HeaderId == r.DocId : open.Lines.Any(l => l.Receivers.Any(x => x.DocumentId == r.DocId && x.DocumentLineId == booking.LineDetail_Id)))
                {
                    doc = open;
                }
            }
            if (doc == null)
            {
                return -1;
            }
            var line = doc.Lines.FirstOrDefault(l => Seed.Same(l.ItemId, item.ItemId));
            if (line != null && !string.IsNullOrEmpty(booking.LineDetail_Id))
            {
                receiver = line.Receivers.FirstOrDefault(x => x.DocumentLineId == booking.LineDetail_Id);
            }
            if (!string.IsNullOrEmpty(booking.LineDetail_Id) && receiver == null)
            {
                return -1;
            }
            string shelf = "";
            if (item.UseShelfs && !string.IsNullOrEmpty(r.ShelfId) && r.ShelfId != "DefaultShelf")
            {
                var found = Data.FindShelf(doc.Bg, r.ShelfId);
                if (found == null)
                {
                    return -1;
                }
                shelf = found.Code;
            }
            bool over = receiver != null
                ? receiver.CollectedQuantity + booking.Current > receiver.NeededQuantity
                : (line == null ? 0 : line.Quantity) + booking.Current > (line == null ? 0 : line.DocumentQuantity);
            if (over && booking.CheckBeforeAdd == 0)
            {
                return 1;
            }
            var stock = Data.StockAt(doc.Bg, item.ItemId, shelf);
            if (Data.IsSale(doc))
            {
                if (line == null)
                {
                    return -1;
                }
                if (over)
                {
                    return 7;
                }
                if (stock.Quantity < booking.Current)
                {
                    return 6;
                }
                stock.Quantity -= booking.Current;
                if (receiver != null)
                {
                    receiver.CollectedQuantity += booking.Current;
                }
                if (!string.IsNullOrEmpty(r.CartCode))
                {
                    line.CartCode = r.CartCode;
                }
            }
            else
            {
                if (line == null)
                {
                    line = new DocumentLine { Id = doc.HeaderId + "-" + (doc.Lines.Count + 1), ItemId = item.ItemId };
                    doc.Lines.Add(line);
                }
                stock.Quantity += booking.Current;
                if (receiver != null)
                {
                    receiver.CollectedQuantity += booking.Current;
                }
            }
            line.Quantity += booking.Current;
            return 0;
        }

        /// <summary>
        /// The receivers of an item of a purchase while any of them still needs some: those first,
        /// with what they still need and the share of Quantity proposed for them. [] when none needs more.
        /// </summary>
        [Route("api/Master/GetItemsPurchaseDistribution")]
        [Route("api/Document/GetItemsPurchaseDistribution")]
        private object GetItemsPurchaseDistribution(Call call)
        {
            var r = call.Body<DistributionRequest>();
            var doc = Data.Documents.FirstOrDefault(d => d.HeaderId == r.DocumentID && !d.Closed);
            var line = doc == null ? null : doc.Lines.FirstOrDefault(l => Seed.Same(l.ItemId, r.ItemId));
            var receivers = line == null ? new List<Receiver>() : line.Receivers;
            if (!receivers.Any(x => x.NeededQuantity > x.CollectedQuantity))
            {
                return new Json(new object[0]);
            }
            return new Json(receivers.OrderBy(x => x.NeededQuantity <= x.CollectedQuantity).Select(x => new
            {
                Id = x.DocumentLineId,
                x.DocumentId,
                DocumemtNo = x.DocumentNo,
                DocumentType = 0,
                x.DocumentLineId,
                x.ReceiverCode,
                x.ReceiverName,
                NeededQuantity = Math.Max(x.NeededQuantity - x.CollectedQuantity, 0),
                PlaceQuantity = Math.Max(Math.Min(x.NeededQuantity - x.CollectedQuantity, r.Quantity), 0),
                Comment = "",
                x.CollectedQuantity
            }));
        }

        /// <summary>
        /// The receivers of an item of a sale (its line's receivers) that still need some: what each
        /// still needs and the share of Quantity proposed for it; Id is the receiver's line, which a
        /// booking of the share sends as LineDetail_Id with the receiver's DocumentId. [] when none.
        /// </summary>
        [Route("api/Document/GetItemsDistribution")]
        private object GetItemsDistribution(Call call)
        {
            var r = call.Body<DistributionRequest>();
            var doc = Data.Documents.FirstOrDefault(d => d.HeaderId == r.DocumentID && !d.Closed && Data.IsSale(d));
            var line = doc == null ? null : doc.Lines.FirstOrDefault(l => Seed.Same(l.ItemId, r.ItemId));
            var receivers = line == null ? new List<Receiver>() : line.Receivers.Where(x => x.NeededQuantity > x.CollectedQuantity).ToList();
            return new Json(receivers.Select(x => new
            {
                Id = x.DocumentLineId,
                x.DocumentId,
                DocumemtNo = x.DocumentNo,
                x.ReceiverCode,
                x.ReceiverName,
                NeededQuantity = x.NeededQuantity - x.CollectedQuantity,
                PlaceQuantity = Math.Max(Math.Min(x.NeededQuantity - x.CollectedQuantity, r.Quantity), 0),
                Comment = ""
            }));
        }

        /// <summary>Closes an open document (by DocumentId): 0; -1 when unknown or already closed.</summary>
        [Route("api/Document/EndDocument")]
        private object EndDocument(Call call)
        {
            var r = call.Body<ClosingRequest>();
            var doc = Data.Documents.FirstOrDefault(d => d.DocumentId == r.DocumentId && !d.Closed && (string.IsNullOrEmpty(r.BusinessgroupId) || d.Bg == r.BusinessgroupId));
            if (doc == null)
            {
                return -1;
            }
            doc.Closed = true;
            return 0;
        }

        /// <summary>The shelves holding the item (not the stock with no shelf).</summary>
        [Route("api/Document/CheckItemLocation")]
        private object CheckItemLocation(Call call)
        {
            string bg = call.Query("bgId");
            var rows = Data.Stock.Where(s => s.Bg == bg && Seed.Same(s.ItemId, call.Query("itemId")) && s.Shelf != "" && s.Quantity > 0)
                .Select(s => new { Stock = s, Shelf = Data.FindShelf(bg, s.Shelf) }).Where(x => x.Shelf != null).OrderBy(x => x.Shelf.Code);
            return X("ArrayOfItemLocation", rows.Select(x => X("ItemLocation",
                X("Id", x.Shelf.Id), X("Quanty", x.Stock.Quantity), X("ShelfCode", x.Shelf.Code), X("ShelfDescription", x.Shelf.Description))));
        }

        /// <summary>0 when itemCode is the id or a barcode of itemId, else 1.</summary>
        [Route("api/Document/ValidateItemByBarcode")]
        private object ValidateItemByBarcode(Call call)
        {
            var item = Data.FindItem(call.Query("itemCode"));
            return XInt(item != null && Seed.Same(item.ItemId, call.Query("itemId")) ? 0 : 1);
        }

        /// <summary>Lines of a document: getAll 0 = the ones still differing from the document, 1 = all.</summary>
        [Route("api/Document/GetPendingLinesForStatistic")]
        private object GetPendingLinesForStatistic(Call call)
        {
            var doc = Data.Documents.FirstOrDefault(d => d.HeaderId == call.Query("documentId"));
            var lines = doc == null ? new List<DocumentLine>() : doc.Lines.Where(l => call.Query("getAll") == "1" || l.Quantity != l.DocumentQuantity).ToList();
            return X("ArrayOfDocumentLineItem", lines.Select(l =>
            {
                var item = Data.FindItem(l.ItemId) ?? new Item { ItemId = l.ItemId };
                return X("DocumentLineItem", X("Description", item.Description), X("DocumentQuantity", l.DocumentQuantity), X("Id", l.Id),
                    X("ItemId", l.ItemId), X("ItemTracking", item.ItemTracking), X("Quantity", l.Quantity), X("UseShelfs", item.UseShelfs), X("Object", doc.Bg));
            }));
        }

        /// <summary>The serials booked on the item's line of a document (by number).</summary>
        [Route("api/Document/GetItemSerials")]
        private object GetItemSerials(Call call)
        {
            var line = FindLine(call.Query("documentNo"), call.Query("bgId"), call.Query("itemId"));
            var serials = line == null ? new List<string>() : line.Serials;
            return X("ArrayOfSerial", serials.Select(s => X("Serial", X("SerialNumber", s))));
        }

        /// <summary>
        /// Books one serial on the item's line of the document DocNo: 0 booked; for a purchase 2 when
        /// the serial is already in the warehouse, for a sale 1 when it is not (not in stock of the
        /// group); -1 when the document, line or shelf is unknown, or the line is full.
        /// </summary>
        [Route("api/Document/InsertTrackableDocumentLine")]
        private object InsertTrackableDocumentLine(Call call)
        {
            var r = call.Body<SerialRequest>();
            string itemId = r.Line == null || r.Line.Item == null ? null : r.Line.Item.ItemId;
            var doc = Data.Documents.FirstOrDefault(d => d.DocumentNo == r.DocNo && d.Bg == r.BgId && !d.Closed);
            var line = FindLine(r.DocNo, r.BgId, itemId);
            var item = Data.FindItem(itemId);
            if (line == null || item == null || string.IsNullOrEmpty(r.Serial) || line.Quantity + 1 > line.DocumentQuantity)
            {
                return -1;
            }
            var serial = Data.Serials.FirstOrDefault(s => s.Bg == doc.Bg && Seed.Same(s.ItemId, item.ItemId) && s.Number == r.Serial);
            if (Data.IsSale(doc))
            {
                if (serial == null || !serial.InStock)
                {
                    return 1;
                }
                serial.InStock = false;
                Data.StockAt(doc.Bg, item.ItemId, serial.Shelf).Quantity -= 1;
            }
            else
            {
                if (serial != null && serial.InStock)
                {
                    return 2;
                }
                string shelf = "";
                if (item.UseShelfs && !string.IsNullOrEmpty(r.ShelfID) && r.ShelfID != "DefaultShelf")
                {
                    var found = Data.FindShelf(doc.Bg, r.ShelfID);
                    if (found == null)
                    {
                        return -1;
                    }
                    shelf = found.Code;
                }
                if (serial == null)
                {
                    serial = new Serial { Bg = doc.Bg, ItemId = item.ItemId, Number = r.Serial };
                    Data.Serials.Add(serial);
                }
                serial.InStock = true;
                serial.Shelf = shelf;
                Data.StockAt(doc.Bg, item.ItemId, shelf).Quantity += 1;
            }
            line.Serials.Add(r.Serial);
            line.Quantity += 1;
            return 0;
        }

        /// <summary>
        /// Takes a serial off the item's line of the document DocNo and undoes its stock move; failing
        /// that, off what an open revision of the group counted. 0 removed, -1 not found.
        /// </summary>
        [Route("api/Document/DeleteTrackableDocumentLine")]
        private object DeleteTrackableDocumentLine(Call call)
        {
            var r = call.Body<DeleteSerialRequest>();
            var doc = Data.Documents.FirstOrDefault(d => d.DocumentNo == r.DocNo && d.Bg == r.BgID && !d.Closed);
            var line = FindLine(r.DocNo, r.BgID, r.ItemId);
            if (line != null && line.Serials.Remove(r.Serial))
            {
                line.Quantity -= 1;
                var serial = Data.Serials.First(s => s.Bg == doc.Bg && Seed.Same(s.ItemId, line.ItemId) && s.Number == r.Serial);
                serial.InStock = Data.IsSale(doc);
                Data.StockAt(doc.Bg, line.ItemId, serial.Shelf).Quantity += serial.InStock ? 1 : -1;
                return 0;
            }
            // The revision serial page sends the revision number as DocNo.
            var count = Data.Revisions.Where(v => v.Bg == r.BgID && !v.Closed && v.RevisionNo == r.DocNo).SelectMany(v => v.Counts)
                .FirstOrDefault(c => Seed.Same(c.ItemId, r.ItemId) && c.Serials.Contains(r.Serial));
            if (count != null)
            {
                count.Serials.Remove(r.Serial);
                count.Quantity -= 1;
                return 0;
            }
            return -1;
        }

        private DocumentLine FindLine(string documentNo, string bg, string itemId)
        {
            var doc = Data.Documents.FirstOrDefault(d => d.DocumentNo == documentNo && d.Bg == bg && !d.Closed);
            return doc == null ? null : doc.Lines.FirstOrDefault(l => Seed.Same(l.ItemId, itemId));
        }

        /// <summary>The URL of the item's picture, which this server serves; an empty root when it has none.</summary>
        [Route("api/Custom/GetItemPhoto")]
        private object GetItemPhoto(Call call)
        {
            var item = Data.Items.FirstOrDefault(i => Seed.Same(i.ItemId, call.Query("articleNo")));
            if (item == null || !item.HasPhoto || item.ProducerTecDocNo != call.Query("brandNo"))
            {
                return X("string");
            }
            return X("string", string.Format("http://127.0.0.1:{0}/img/{1}.png", port, Uri.EscapeDataString(item.ItemId)));
        }

        /// <summary>The picture of GetItemPhoto: a PNG drawn for the item.</summary>
        [Route("img/*")]
        private object ItemPicture(Call call)
        {
            string name = Uri.UnescapeDataString(call.Path.Substring(call.Path.LastIndexOf('/') + 1));
            var item = Data.Items.FirstOrDefault(i => i.HasPhoto && Seed.Same(i.ItemId + ".png", name));
            if (item == null)
            {
                throw new FileNotFoundException("No picture " + name);
            }
            using (var bitmap = new Bitmap(240, 160))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
            using (var small = new Font(FontFamily.GenericSansSerif, 10))
            using (var pen = new Pen(Color.DarkOrange, 6))
            using (var stream = new MemoryStream())
            {
                g.Clear(Color.FromArgb(255, 255, 240));
                g.FillRectangle(Brushes.SteelBlue, 0, 0, 240, 36);
                g.DrawEllipse(pen, 90, 50, 60, 60);
                g.DrawString(item.ItemId, font, Brushes.White, 8, 8);
                g.DrawString(item.Description, small, Brushes.Black, 8, 130);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>Records a print request for a known item: &lt;int&gt;1&lt;/int&gt;; else an empty root.</summary>
        [Route("api/Custom/SendBarcodeForPrint")]
        private object SendBarcodeForPrint(Call call)
        {
            var item = Data.Items.FirstOrDefault(i => Seed.Same(i.ItemId, call.Query("itemId")));
            if (item == null)
            {
                return X("int");
            }
            Data.PrintRequests.Add(new PrintRequest { Bg = call.Query("bgId"), ItemId = item.ItemId, Barcode = call.Query("itemBarcode") });
            return XInt(1);
        }

        /// <summary>Records the transfer of a purchase document (by DocumentId): 1; 0 when unknown.</summary>
        [Route("api/Master/PostReceipTransfer")]
        private object PostReceipTransfer(Call call)
        {
            var r = call.Body<TransferRequest>();
            var doc = Data.Documents.FirstOrDefault(d => d.DocumentId == r.DocumentId && d.Bg == r.BussinessGroup && !Data.IsSale(d));
            if (doc == null)
            {
                return 0;
            }
            Data.ReceiptTransfers.Add(doc.DocumentId);
            return 1;
        }

        private class LinesRequest
        {
            public string documentId;
            public string bgId;
            public string itemId;
            public int isSale;
            public int Type;
            public int IsCombined;
            public int ActionType;
        }

        private class BookingRequest
        {
            public string DocId;
            public string BussinesgroupId;
            public string UserId;
            public string ShelfId;
            public int LocationDirection;
            public int UseShelf;
            public BookingLine Item;
            public int ActionType;
            public string CartCode;
        }

        private class BookingLine
        {
            public ItemRef Item;
            public decimal DocumentQuantity;
            public decimal CheckedQuantity;
            public decimal Current;
            public int CheckBeforeAdd;
            public string LineDetail_Id;
        }

        private class ItemRef
        {
            public string ItemId;
        }

        private class DistributionRequest
        {
            public string DocumentID;
            public string BussinesgroupId;
            public string ItemId;
            public decimal Quantity;
        }

        private class ClosingRequest
        {
            public string DocumentId;
            public string BusinessgroupId;
            public string UserId;
        }

        private class SerialRequest
        {
            public string BgId;
            public string DocNo;
            public string Serial;
            public string ShelfID;
            public BookingLine Line;
        }

        private class DeleteSerialRequest
        {
            public string DocNo;
            public string Serial;
            public string ItemId;
            public string BgID;
        }

        private class TransferRequest
        {
            public string DocumentId;
            public string BussinessGroup;
        }
    }
}
