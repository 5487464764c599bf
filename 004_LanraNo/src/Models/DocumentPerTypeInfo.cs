using System;

namespace LanraNo.Models
{
    public class DocumentPerTypeInfo
    {
        public DocumentPerTypeInfo()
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
    }
}
