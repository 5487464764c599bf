/*
 * Carries two string values, each kept in a private field and exposed through a property that
 * reads and writes it unchanged, with no checks.
 */
namespace TorlaNix.Models
{
    /// <summary>
    /// 采购入库作业
    /// </summary>
    public class PostReceipTransfer
    {
        /// <summary>
        /// Stays null until assigned, and nothing checks format or emptiness.
        /// </summary>
        private string documentId;
        /// <summary>
        /// 收货单号
        /// </summary>
        public string DocumentId
        {
            get { return this.documentId; }
            set { this.documentId = value; }
        }

        private string bussinessGroup;
        /// <summary>
        /// 业务组
        /// </summary>
        public string BussinessGroup
        {
            get { return this.bussinessGroup; }
            set { this.bussinessGroup = value; }
        }
    }

}
