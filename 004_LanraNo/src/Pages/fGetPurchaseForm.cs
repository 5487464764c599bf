using System;

namespace LanraNo.Pages
{
    public class fGetPurchaseForm : fBase
    {
        public fGetPurchaseForm()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        public virtual void Search()
        {
        }

        protected virtual void ShowDocumentInCatalog(Models.DocumentHeader documentHeaderResult)
        {
        }

        protected virtual void LoadDocumentsInfo()
        {
        }

        public virtual void FastLoadDocuments(Int32 type)
        {
        }

        protected virtual void btnBackClick()
        {
        }

        protected virtual void btnNextClick()
        {
        }

        protected virtual void btnPreviousClick()
        {
        }

        protected virtual void btnCloseListClick()
        {
        }

        protected virtual void btnDocType3Click()
        {
        }

        protected virtual void btnDocType4Click()
        {
        }

        protected virtual void btnDocType5Click()
        {
        }
    }
}
