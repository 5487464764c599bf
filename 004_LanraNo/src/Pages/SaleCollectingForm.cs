using System;

namespace LanraNo.Pages
{
    public class SaleCollectingForm : fBase
    {
        public SaleCollectingForm()
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void ControlLoad()
        {
        }

        protected virtual void ShowItem(LanraNo.Models.DocumentLineItem documentLineItem)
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

        protected override void Dispose(bool disposing)
        {
        }
    }
}
