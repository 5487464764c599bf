/*
 * Wraps the location web service for placing items on shelves. Each call builds a request from the
 * item and shelf IDs plus LocalData.BussinesGroup_Id, sends it through WebAPI and turns the reply
 * into a list, a number or a flag. The static Shelf and LocationType values are shared by all
 * callers: LocationType goes out with add and delete requests, and both of those clear Shelf once
 * their reply parses. Most calls start the Loading indicator and pump messages with
 * Application.DoEvents before the blocking call, so the indicator can paint.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using TorlaNix.Models;
using System.Xml;
using TorlaNix.Models.Revision;

namespace TorlaNix.Controlls
{
    public static class LocationManager
    {
        /// <summary>
        /// Shared selection that starts at Constants.DefaultShelf; SetLoacation and
        /// RemoveItemFormLocation reset it to null.
        /// </summary>
        private static string _shelfId = Constants.DefaultShelf;
        /// <summary>
        /// Sent as locatingType in add and delete requests; starts at 0, and this class itself
        /// never changes it.
        /// </summary>
        private static int _locationType = 0;
        /// <summary>
        /// Location Code
        /// </summary>
        public static string Shelf
        {
            get { return LocationManager._shelfId; }
            set { LocationManager._shelfId = value; }
        }
        public static int LocationType
        {
            get { return LocationManager._locationType; }
            set { LocationManager._locationType = value; }
        }

        /// <summary>
        /// Expects an XML root with one child element per location. In each child, the Id, Quanty,
        /// ShelfCode and ShelfDescription sub-elements fill one result; other names are ignored and
        /// missing ones keep their defaults. Quanty is read in the invariant form, so "2.5" gives
        /// 2.5 whatever the device culture. A root with no children yields an empty list.
        /// </summary>
        public static List<ItemsLocationResult> ItemsLoacation(string ItemId)
        {
            Loading.Start();
            Application.DoEvents();
            string url = string.Format("{0}api/Document/CheckItemLocation?itemId={1}&bgId={2}", WebAPI.UrlHost, ItemId, LocalData.BussinesGroup_Id);
            string resXML = WebAPI.Call(url);
            List<ItemsLocationResult> list = new List<ItemsLocationResult>();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resXML);
            XmlNodeList lines = doc.DocumentElement.ChildNodes;
            foreach (XmlNode line in lines)
            {
                XmlNodeList props = line.ChildNodes;
                ItemsLocationResult item = new ItemsLocationResult();
                foreach (XmlNode node in props)
                {
                    switch (node.Name)
                    {
                        case "Id":
                            item.Id = node.InnerText;
                            break;
                        case "Quanty":
                            item.Quanty = decimal.Parse(node.InnerText, CultureInfo.InvariantCulture);
                            break;
                        case "ShelfCode":
                            item.ShelfCode = node.InnerText;
                            break;
                        case "ShelfDescription":
                            item.ShelfDescription = node.InnerText;
                            break;
                    }
                }
                list.Add(item);
            }
            Loading.Close();
            return list;
        }
        /// <summary>
        /// Returns the whole number the service puts in the text of the root's first child;
        /// Int32.Parse throws on a non-numeric value, and Shelf then keeps its value.
        /// </summary>
        public static int SetLoacation(string ItemId, string shelfId, string bgId, decimal quanty)
        {
            Loading.Start();
            Application.DoEvents();
            // The quantity is sent with a '.' decimal separator, whatever the device settings.
            string url = string.Format("{0}api/Document/AddItemLocation?itemId={1}&shelfId={2}&bgId={3}&quanty={4}&locatingType={5}", WebAPI.UrlHost, ItemId, shelfId, LocalData.BussinesGroup_Id, quanty.ToString(CultureInfo.InvariantCulture), LocationType);
            string resXML = WebAPI.Call(url);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resXML);
            int resultID = Int32.Parse(doc.DocumentElement.FirstChild.InnerText);
            // Clears the shared shelf after the reply parses, so a later reader of Shelf gets null
            // until it is set again.
            Shelf = null;
            Loading.Close();
            return resultID;
        }

        /// <summary>
        /// Uses the same reply shape and the same reset of Shelf as SetLoacation, with LocationType
        /// sent as locatingType here too.
        /// </summary>
        public static int RemoveItemFormLocation(string ItemId, string shelfId)
        {
            Loading.Start();
            Application.DoEvents();
            string url = string.Format("{0}api/Document/DeleteItemLocation?itemId={1}&shelfId={2}&bgId={3}&locatingType={4}", WebAPI.UrlHost, ItemId, shelfId, LocalData.BussinesGroup_Id,LocationType);
            string resXML = WebAPI.Call(url);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resXML);
            int resultID = Int32.Parse(doc.DocumentElement.FirstChild.InnerText);
            Shelf = null;
            Loading.Close();
            return resultID;
        }

        /// <summary>
        /// Returns the service's decimal reply, read in the invariant form. It returns -6 when
        /// SendNewQuanty reports failure and -1 when the send succeeds with an empty reply; the
        /// indicator is closed before any of these.
        /// </summary>
        public static decimal CheckLocation(string ItemId, string shelfId)
        {
            Loading.Start();
            Application.DoEvents();
            
            PositionRequest req = new PositionRequest();
            req.BussinessgroupId = LocalData.BussinesGroup_Id;
            req.ItemId = ItemId;
            req.ShelfId = shelfId;

            string url = string.Format("{0}api/Document/CheckItemPosition?", WebAPI.UrlHost);
            string reply;
            bool res = WebAPI.SendNewQuanty(url, req, out reply);
            Loading.Close();

            if (!res)
                return -6;

            if (!string.IsNullOrEmpty(reply))
                return decimal.Parse(reply, CultureInfo.InvariantCulture);
            return  -1;
        }

        /// <summary>
        /// Returns the integer the service replies with, or -1 when the request fails.
        /// </summary>
        public static int Relocate(RelocationRequest req)
        {
            Loading.Start();
            Application.DoEvents();
            string url = string.Format("{0}api/Document/Relocation?", WebAPI.UrlHost);
            string reply;
            bool res = WebAPI.SendNewQuanty(url, req, out reply);
            Loading.Close();
            // Int32.Parse uses the current culture and throws on an empty or non-numeric reply.
            if (res)
                return Int32.Parse(reply);
            return -1;

        }

        /// <summary>
        /// Shows no busy indicator, unlike the other calls. Returns true only when the send
        /// succeeds and the reply is exactly "1"; "0", "true", " 1" or an empty reply all give
        /// false.
        /// </summary>
        public static bool ShelfValidation(string shelfCode)
        {
            string url = string.Format("{0}api/Revision/ShelfValidation?", WebAPI.UrlHost);
            Models.Revision.ShelfValidation vm = new Models.Revision.ShelfValidation();
            vm.BusinessgroupId = LocalData.BussinesGroup_Id;
            vm.ShelfCode = shelfCode;
            string result;
            bool res = WebAPI.SendNewQuanty(url, vm, out result);
            if (!string.IsNullOrEmpty(result) && res)
            {
                if (result == "1")
                    return true;
            }
            return false;
        }
    }
}
