// Stands in for the WMS server the client talks to: its data. The seed file (seed.json) is read
// once at start into these classes, and the calls change them in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace WmsServer
{
    public class Seed
    {
        public List<BusinessGroup> BusinessGroups = new List<BusinessGroup>();
        /// <summary>The forms list of each business group (key = group id).</summary>
        public Dictionary<string, List<FormEntry>> Forms = new Dictionary<string, List<FormEntry>>();
        /// <summary>UI captions per language code ("ENG", "DEU"; "" = Bulgarian, the built-in texts).</summary>
        public Dictionary<string, List<Resource>> Resources = new Dictionary<string, List<Resource>>();
        public List<DocumentType> DocumentTypes = new List<DocumentType>();
        public List<Item> Items = new List<Item>();
        public List<Shelf> Shelves = new List<Shelf>();
        public List<Stock> Stock = new List<Stock>();
        public List<Serial> Serials = new List<Serial>();
        public List<Document> Documents = new List<Document>();
        public List<Revision> Revisions = new List<Revision>();
        public UpdateSettings Update = new UpdateSettings();
        /// <summary>Barcode print requests received (C2).</summary>
        public List<PrintRequest> PrintRequests = new List<PrintRequest>();
        /// <summary>Receipt transfers posted (C3), by DocumentId.</summary>
        public List<string> ReceiptTransfers = new List<string>();

        public static Seed Load(string path)
        {
            return JsonConvert.DeserializeObject<Seed>(File.ReadAllText(path));
        }

        public Item FindItem(string idOrBarcode)
        {
            return FindItems(idOrBarcode, true).FirstOrDefault();
        }

        /// <summary>
        /// Items whose id or a barcode is the code; when there is none and exact is false, the items
        /// whose id, barcode or description contains it.
        /// </summary>
        public List<Item> FindItems(string code, bool exact)
        {
            code = code ?? "";
            var found = Items.Where(i => Same(i.ItemId, code) || i.Barcodes.Any(b => Same(b, code))).ToList();
            if (found.Count == 0 && !exact && code.Length > 0)
            {
                found = Items.Where(i => Contains(i.ItemId, code) || Contains(i.Description, code) || i.Barcodes.Any(b => Contains(b, code))).ToList();
            }
            return found;
        }

        /// <summary>A shelf of the group; a leading '#' (as scanned) is optional.</summary>
        public Shelf FindShelf(string bg, string code)
        {
            string bare = (code ?? "").TrimStart('#');
            return bare.Length == 0 ? null : Shelves.FirstOrDefault(s => s.Bg == bg && Same(s.Code.TrimStart('#'), bare));
        }

        /// <summary>The stock of an item on a shelf ("" = with no shelf); added at 0 when missing.</summary>
        public Stock StockAt(string bg, string itemId, string shelf)
        {
            var stock = Stock.FirstOrDefault(s => s.Bg == bg && Same(s.ItemId, itemId) && s.Shelf == shelf);
            if (stock == null)
            {
                stock = new Stock { Bg = bg, ItemId = itemId, Shelf = shelf };
                Stock.Add(stock);
            }
            return stock;
        }

        public decimal FreeQuantity(string bg, string itemId)
        {
            return Stock.Where(s => s.Bg == bg && Same(s.ItemId, itemId)).Sum(s => s.Quantity);
        }

        public bool IsSale(Document document)
        {
            var type = DocumentTypes.FirstOrDefault(t => t.Type == document.DocumentType);
            return type != null && type.IsSale;
        }

        public static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static bool Contains(string text, string part)
        {
            return text != null && text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    public class BusinessGroup
    {
        public string Id;
        public string Name;
        public string DefaultShelf = "DefaultShelf";
        public List<User> Users = new List<User>();
    }

    public class User
    {
        public string Id;
        public string Name;
        public string Password;
        /// <summary>1 = any scan confirms the quantity entered.</summary>
        public int ConfirmQtyScan;
    }

    public class FormEntry
    {
        public string Caption;
        public string FormClass;
        public int Id;
        public int IsCustom;
    }

    public class Resource
    {
        public string ClassName;
        public string ComponentName;
        public string Caption;
    }

    public class DocumentType
    {
        public int Type;
        public string Description;
        /// <summary>true = goods go out (sale types), false = goods come in (purchase types).</summary>
        public bool IsSale;
    }

    public class Item
    {
        public string ItemId;
        public string Description;
        public string Description2;
        public List<string> Barcodes = new List<string>();
        public bool UseShelfs;
        public bool ItemTracking;
        public string ProducerTecDocNo = "0";
        public decimal OrderMultiple = 1;
        public bool HasPhoto;
    }

    public class Shelf
    {
        public string Bg;
        public int Id;
        /// <summary>As scanned, with its '#': "#A1".</summary>
        public string Code;
        public string Description;
    }

    public class Stock
    {
        public string Bg;
        public string ItemId;
        /// <summary>Shelf code, "" = stock with no shelf.</summary>
        public string Shelf = "";
        public decimal Quantity;
    }

    public class Serial
    {
        public string Bg;
        public string ItemId;
        public string Number;
        /// <summary>Where it lies (or lay last), "" = no shelf.</summary>
        public string Shelf = "";
        public bool InStock;
    }

    public class Document
    {
        public string HeaderId;
        public string DocumentId;
        public string DocumentNo;
        public int DocumentType;
        public string Bg;
        public DateTime? DocumentDate;
        public string ContragentName;
        public string DocumentComent;
        public int IsCombined;
        public int ActionType;
        public bool Closed;
        public List<DocumentLine> Lines = new List<DocumentLine>();
    }

    public class DocumentLine
    {
        public string Id;
        public string ItemId;
        public decimal DocumentQuantity;
        /// <summary>Booked (checked, collected) so far.</summary>
        public decimal Quantity;
        public List<string> Serials = new List<string>();
        /// <summary>The cart the last collected quantity of a sale line went into.</summary>
        public string CartCode;
        /// <summary>Receivers the quantity is distributed to (the incoming one of a purchase, the outgoing one of a sale).</summary>
        public List<Receiver> Receivers = new List<Receiver>();
    }

    public class Receiver
    {
        public string ReceiverCode;
        public string ReceiverName;
        public string DocumentId;
        public string DocumentNo;
        public string DocumentLineId;
        public decimal NeededQuantity;
        public decimal CollectedQuantity;
    }

    public class Revision
    {
        public string Id;
        public string RevisionNo;
        public string Bg;
        public DateTime RevisionDate;
        public string Coment;
        public bool UseShelfs;
        public bool Closed;
        public List<RevisionCount> Counts = new List<RevisionCount>();
    }

    /// <summary>What a revision counted of an item on a shelf ("" = no shelf).</summary>
    public class RevisionCount
    {
        public string ItemId;
        public string Shelf = "";
        public decimal Quantity;
        public List<string> Serials = new List<string>();
    }

    public class UpdateSettings
    {
        public string FtpAddress = "ftp://127.0.0.1:2121";
        public string FtpFolder = "/upd";
        public string FtpUser = "u";
        public string FtpPassword = "p";
        public int UpdateAccess = 1;
        public int IsOptional = 0;
        /// <summary>The version in the FTP folder; older clients are offered it.</summary>
        public string Version = "1.0.0.1";
    }

    public class PrintRequest
    {
        public string Bg;
        public string ItemId;
        public string Barcode;
    }
}
