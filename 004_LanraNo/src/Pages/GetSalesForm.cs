using System;

namespace LanraNo.Pages
{
    public class GetSalesForm : fBase
    {
        public GetSalesForm()
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void Search()
        {
        }

        protected virtual void ShowDocumentInCatalog(Models.DocumentHeader documentHeaderResult)
        {
        }

        protected virtual void LoadDocumentsInfo()
        {
        }

        protected virtual void FastLoadDocuments(Int32 type)
        {
        }

        protected virtual void btnNextClick()
        {
        }

        protected virtual void btnPreviousClick()
        {
        }

        protected virtual void btnBackClick()
        {
        }

        protected virtual void btnCloseDocumentsClick()
        {
        }

        protected virtual void btnDocType0Click()
        {
        }

        protected virtual void btnDocType1Click()
        {
        }

        protected virtual void btnDocType2Click()
        {
        }

        protected virtual void btnDocTypeSpClick()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
