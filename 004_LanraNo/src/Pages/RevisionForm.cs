using System;
using System.Windows.Forms;

namespace TorlaNix.Pages
{
    public class RevisionForm : fBase
    {
        protected TorlaNix.Models.DocumentLineItem _item;

        public RevisionForm()
        {
        }

        protected override void Dispose(bool disposed)
        {
        }

        /// <summary>
        /// Hides fBase.UtilizeState; calls made through fBase do not reach this method.
        /// </summary>
        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void ControlLoad()
        {
        }

        protected virtual void AddQuantyToUntrackableItem()
        {
        }

        protected virtual void LoadUntrackableItem(TorlaNix.Models.RevisionLine revisionLine)
        {
        }

        /// <summary>
        /// Takes a docType alongside the barcode, so the same barcode can be searched under
        /// different document types.
        /// </summary>
        protected virtual void SearchLinesByBarcode(string specialBarcode, int docType)
        {
        }

        protected virtual void LoadExistingLocation(string shelf)
        {
        }

        protected virtual void ShowDialogForItemSerioalNo(TorlaNix.Models.RevisionLine line)
        {
        }

        protected virtual void tbCodeKeyDownEnter()
        {
        }

        protected virtual void btnMenuclick()
        {
        }

        protected virtual void lsbItemsResultKeyDownEnter()
        {
        }

        protected virtual void tbQuantyKeyDownEnter()
        {
        }

        protected virtual void btnAddQuantyClick()
        {
        }

        protected virtual void tbHiddenKeyDownEnter()
        {
        }

        protected virtual void btnEndRevisionClick()
        {
        }

        protected virtual void btnCancelEndClick()
        {
        }

        protected virtual void btnConfirmClick()
        {
        }

        protected virtual void btnStatClick()
        {
        }
    }

}
