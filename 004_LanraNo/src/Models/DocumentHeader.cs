using System;
using System.Collections.Generic;

namespace LanraNo.Models
{
    /// <summary>
    /// Marked Serializable so instances can go through serializers that require the attribute.
    /// </summary>
    [Serializable]
    public class DocumentHeader
    {
        public DocumentHeader()
        {
        }

        public String HeaderId
        {
            set { }
        }

        public String DocumentID
        {
            set { }
        }

        public String DocumentNo
        {
            set { }
        }

        public Int32 DocumentType
        {
            set { }
        }

        /// <summary>
        /// Nullable: a header may have no date, so readers must handle null.
        /// </summary>
        public DateTime? DocumentDate
        {
            set { }
        }

        public String ContragentName
        {
            set { }
        }

        public List<DocumentLine> Lines
        {
            set { }
        }

        public String DocumentComent
        {
            set { }
        }

        public Int32 IsCombined
        {
            set { }
        }

        public Int32 ActionType
        {
            set { }
        }

        public Int32 SaleActionType
        {
            set { }
        }

    }

    /// <summary>
    /// One line of a DocumentHeader; the item, the document quantity and the checked quantity are
    /// held separately.
    /// </summary>
    public class DocumentLine
    {
        public DocumentLine()
        {
        }

        public Item Item 
        {
            set { }
        }

        public Decimal DocumentQuantity
        {
            set { }
        }

        public Decimal CheckedQuantity
        {
            set { }
        }

        public Decimal Current
        {
            set { }
        }

        public Int32 ScanedOrTyped
        {
            set { }
        }

        public String Barcode 
        {
            set { }            
        }

        public Int32 CheckBeforeAdd
        {
            set { }
        }

        public String LineDetail_Id
        {
            set { }
        }
    }

    public class Item
    {
        public Item()
        {
        }

        public String ItemId
        {
            set { }
        }

        public String Description
        {
            set { }
        }
    }
}
