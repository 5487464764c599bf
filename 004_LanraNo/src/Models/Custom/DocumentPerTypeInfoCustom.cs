using System;

namespace LanraNo.Models.Custom
{
    public class DocumentPerTypeInfoCustom
    {
        public DocumentPerTypeInfoCustom()
        {
        }

        public Int32 DocumentsCount
        {
            set { }
        }

        public Int32 DocumentType
        {
            set { }
        }

        public String TypeDescription
        {
            set { }
        }

        /// <summary>
        /// Nullable, so a missing transfer type arrives as null, not 0.
        /// </summary>
        public Byte? TransferType
        {
            set { }
        }
    }
}
