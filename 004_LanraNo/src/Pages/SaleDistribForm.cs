using System;

namespace TorlaNix.Pages
{
    public class SaleDistribForm : fBase
    {
        protected TorlaNix.Models.DocumentLineItem _item;

        public SaleDistribForm()
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void ControlLoad()
        {
        }

        protected virtual void ShowDialogForItemSerioalNo(TorlaNix.Models.DocumentLineItem documentLineItem)
        {
        }

        protected virtual void AddQuantyToUntrackableItem()
        {
        }

        protected virtual void LoadUntrackableItem(TorlaNix.Models.DocumentLineItem item)
        {
        }

        protected virtual void SearchLinesByBarcode(String barcode, int docType)
        {
        }

        protected virtual void ShowDistributionInCatalog(Models.DistributionResponse distribution)
        {
        }

        protected virtual void LoadItemDistribution(String storeCode, int docType)
        {
        }

        protected virtual void LoadExistingLocation(String shelf)
        {
        }

        protected virtual void tbBCodeKeyDownEnter()
        {
        }

        protected virtual void btnAddDistQtyClick()
        {
        }

        protected virtual void tbDistQuantityKeyDownEnter()
        {
        }

        protected virtual void btnEndDocumentClick()
        {
        }

        protected virtual void btnStatClick()
        {
        }

        protected virtual void lsbResultsKeyDownEnter()
        {
        }

        protected virtual void tbHiddenKeyDownEnter()
        {
        }

        protected virtual void btnCloseDocumentClick()
        {
        }

        protected virtual void btnConfirmClick()
        {
        }

        protected virtual void btnCancelEndClick()
        {
        }

        protected virtual void btnDismissCheckClick()
        {
        }

        protected virtual void btnPreviousDistrClick()
        {
        }

        protected virtual void btnNextDistrClick()
        {
        }

        protected override void Dispose(bool disposed)
        {
        }
    }
}
