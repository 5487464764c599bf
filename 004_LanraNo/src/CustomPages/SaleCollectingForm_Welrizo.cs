using System;
using LanraNo.Models;

namespace LanraNo.CustomPages
{
    public class SaleCollectingForm_Welrizo : LanraNo.Pages.fBase
    {
        public SaleCollectingForm_Welrizo()
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void ControlLoad()
        {
        }

        protected virtual void ShowItem(DocumentLineItem documentLineItem)
        {
        }

        protected virtual void LoadExistingLocation(String shelf)
        {
        }

        protected virtual void AddQuantyToUntrackableItem()
        {
        }

        protected virtual void LoadDirectItem(String barcode, int docType)
        {
        }

        protected virtual void SaveCartCode()
        {
        }

        protected virtual void btnEndClick()
        {
        }

        protected virtual void btnStatClick()
        {
        }

        protected virtual void tbBCodeKeyDownEnter()
        {
        }

        protected virtual void tbQuantyKeyDownEnter()
        {
        }

        protected virtual void btnNextClick()
        {
        }

        protected virtual void btnPreviosClick()
        {
        }

        protected virtual void btnEndDocumentClick()
        {
        }

        protected virtual void btnCancelEndClick()
        {
        }

        protected virtual void btnConfirmClick()
        {
        }

        protected virtual void btnCloseDocumentClick()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
