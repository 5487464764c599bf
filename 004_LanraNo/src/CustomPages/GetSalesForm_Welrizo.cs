using System;
using LanraNo.Pages;

namespace LanraNo.CustomPages
{
    public class GetSalesForm_Welrizo : fBase
    {
        public GetSalesForm_Welrizo()
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void Search()
        {
        }

        protected virtual void ShowDocumentInCatalog(LanraNo.Models.DocumentHeader documentHeaderResult)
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

        /// <summary>
        /// The only document-type button that exists in this variant and not in GetSalesForm.
        /// </summary>
        protected virtual void btnDocTypeSoClick()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
