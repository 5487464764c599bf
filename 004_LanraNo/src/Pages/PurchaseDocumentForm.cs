using System;
using System.Windows.Forms;

namespace LanraNo.Pages
{
    public class PurchaseDocumentForm : fBase
    {
        public PurchaseDocumentForm()
        {
        }

        /// <summary>
        /// Hides fBase.UtilizeState; only a PurchaseDocumentForm-typed call reaches it.
        /// </summary>
        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void ControlLoad()
        {
        }

        protected virtual void ShowDialogForItemSerioalNo(Models.DocumentLineItem documentLineItem)
        {
        }

        protected virtual void AddQuantyToUntrackableItem()
        {
        }

        /// <summary>
        /// Identifies the line by its string id, not by a DocumentLineItem instance.
        /// </summary>
        protected virtual void SendPreparation(String LineId, Decimal q)
        {
        }

        protected virtual void LoadUntrackableItem(Models.DocumentLineItem item)
        {
        }

        protected virtual void SearchLinesByBarcode(String barcode, int docType)
        {
        }

        protected virtual void ShowDistributionInCatalog(Models.DistributionPurchResponse distribution)
        {
        }

        protected virtual void LoadItemDistribution(String storeCode, int docType)
        {
        }

        protected virtual void AddDistributionQuantity()
        {
        }

        protected virtual void LoadExistingLocation(String shelf)
        {
        }

        protected virtual void tbBCodeKeyDownEnter()
        {
        }

        protected virtual void btnAddQuantyClick()
        {
        }

        protected virtual void tbQuantyKeyDownEnter()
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

        protected virtual void tbDistQuantityKeyDownEnter()
        {
        }

        protected virtual void btnAddDistQtyClick()
        {
        }

        /// <summary>
        /// Public, unlike the other members, so callers outside the page can reach it.
        /// </summary>
        public void ResetData()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
