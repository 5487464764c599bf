using System;
using System.IO;
using System.Net;
using System.Text;
using WmsServer;
using Xunit;

namespace TorlaNix.Tests
{
    /// <summary>
    /// The rules of the replacement WMS server that the client's jobs rest on, checked through its
    /// HTTP answers, on a fresh copy of seed.json each test.
    /// </summary>
    public class WmsServerTests : IDisposable
    {
        private readonly Server server;
        private readonly string host;

        public WmsServerTests()
        {
            int port = Server.FreePort();
            server = new Server(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath), "seed.json"));
            server.Start(port);
            host = "http://127.0.0.1:" + port + "/";
        }

        public void Dispose()
        {
            server.Stop();
        }

        private string Get(string path)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                return web.DownloadString(host + path);
            }
        }

        private string Post(string path, string json)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/json";
                return web.UploadString(host + path + "?", json);
            }
        }

        private string Book(string docId, string shelf, string itemId, string current, int checkBeforeAdd)
        {
            return Post("api/Document/InsertUntrackableDocumentLine", "{ \"DocId\": \"" + docId + "\", \"BussinesgroupId\": \"0011\", \"UserId\": \"1\", \"ShelfId\": \"" + shelf
                + "\", \"LocationDirection\": 0, \"UseShelf\": 0, \"Item\": { \"Item\": { \"ItemId\": \"" + itemId + "\", \"Description\": null }, \"DocumentQuantity\": 10.0,"
                + " \"CheckedQuantity\": 0.0, \"Current\": " + current + ", \"ScanedOrTyped\": 0, \"Barcode\": null, \"CheckBeforeAdd\": " + checkBeforeAdd
                + ", \"LineDetail_Id\": null }, \"ActionType\": 0, \"CartCode\": \"\" }");
        }

        [Fact]
        public void LoginChecksThePasswordAndTheFormsListFollowsTheGroup()
        {
            Assert.Contains("<IsValid>false</IsValid>", Get("api/Master/Login?userId=3&password=1111&businessgroup=0022&deviceId=d"));
            Assert.Contains("PurchaseDocumentFormCustom^6^1", Get("api/Master/GetAllForms"));
            Assert.Contains("<IsValid>true</IsValid>", Get("api/Master/Login?userId=3&password=3333&businessgroup=0022&deviceId=d"));
            Assert.Contains("fSelectItemPurchaseForm^6^0", Get("api/Master/GetAllForms"));
        }

        [Fact]
        public void PurchaseOverTheDocumentAsksAgainThenBooksOntoTheShelf()
        {
            Assert.Equal("1", Book("H-PO-1001", "#A2", "ART-100", "11.0", 0));
            Assert.DoesNotContain("#A2", Get("api/Document/CheckItemLocation?itemId=ART-100&bgId=0011"));
            Assert.Equal("0", Book("H-PO-1001", "#A2", "ART-100", "11.0", 1));
            Assert.Contains("<Quanty>11</Quanty><ShelfCode>#A2</ShelfCode>", Get("api/Document/CheckItemLocation?itemId=ART-100&bgId=0011"));
            Assert.Contains("\"Quantity\":11,\"DocumentQuantity\":10", Post("api/Master/GetDocumentLines_New",
                "{ \"documentId\": \"H-PO-1001\", \"bgId\": \"0011\", \"itemId\": \"3800000000100\", \"isSale\": 0, \"Type\": 0, \"IsCombined\": 0, \"ActionType\": 0 }"));
        }

        [Fact]
        public void SaleTakesStockOffAndNeverShipsMoreThanTheDocumentOrTheShelf()
        {
            Assert.Equal("6", Book("H-SO-2001", "#B2", "ART-100", "1.0", 0));
            Assert.Equal("0", Book("H-SO-2001", "#B1", "ART-100", "3.0", 0));
            Assert.Equal("1", Book("H-SO-2001", "#B1", "ART-100", "1.0", 0));
            Assert.Equal("7", Book("H-SO-2001", "#B1", "ART-100", "1.0", 1));
            Assert.Contains("<Quanty>2</Quanty><ShelfCode>#B1</ShelfCode>", Get("api/Document/CheckItemLocation?itemId=ART-100&bgId=0011"));
        }

        [Fact]
        public void EndedDocumentIsNoLongerOffered()
        {
            Assert.Contains("PO-1002", Get("api/Document/GetDocuments_New?documentNo=0&bgId=0011&documentType=4&searchType=1&userId=1"));
            Assert.Equal("0", Post("api/Document/EndDocument", "{ \"DocumentId\": \"D-PO-1002\", \"BusinessgroupId\": \"0011\", \"UserId\": \"1\" }"));
            Assert.DoesNotContain("PO-1002", Get("api/Document/GetDocuments_New?documentNo=PO-1002&bgId=0011&documentType=1&searchType=0&userId=1"));
            Assert.Contains("<DocumentsCount>0</DocumentsCount><DocumentType>4</DocumentType>", Get("api/Document/GetDocumentsByTypes?bgId=0011&isSale=0&userId=1"));
        }

        [Fact]
        public void RelocationMovesStockWithNoShelfOntoAShelf()
        {
            string move = "{ \"OldShelfId\": \"\", \"NewShelfId\": \"#B1\", \"ItemId\": \"ART-600\", \"HasSerial\": false, \"Serial\": \"\", \"BussinesgroupId\": \"0011\", \"Quanty\": 2.0 }";
            Assert.Equal("0", Post("api/Document/Relocation", move));
            Assert.Equal("6", Post("api/Document/Relocation", move));
            Assert.Contains("[{\"shelfcode\":\"#A1\",\"quanty\":3},{\"shelfcode\":\"#B1\",\"quanty\":2}]",
                Post("api/Relocation/CheckLocation", "{ \"itemId\": \"ART-600\", \"bgId\": \"0011\", \"fromShelf\": null }"));
        }
    }
}
