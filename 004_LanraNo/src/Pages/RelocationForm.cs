using System;
using System.Windows.Forms;
using LanraNo.Models;
using LanraNo.Controlls;

namespace LanraNo.Pages
{
    public class RelocationForm : fBase
    {
        public RelocationForm()
        {
        }

        /// <summary>
        /// The bool parameter is named like the Dispose flag, but it is a separate constructor
        /// overload.
        /// </summary>
        public RelocationForm(bool disposed)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void ControlLoad()
        {
        }

        protected virtual void SearchLinesByBarcode(String barcode)
        {
        }

        protected virtual void TbShelfManipulating()
        {
        }

        protected virtual void SaveLocation()
        {
        }

        protected virtual void ShowItem(LanraNo.Models.LocationResult result)
        {
        }

        protected virtual void lsbResultsKeyDownEnter()
        {
        }

        protected virtual void tbNewShelfKeyDownEnter()
        {
        }

        protected virtual void btnBackClick()
        {
        }

        protected virtual void btnDefFromShelfClick()
        {
        }

        protected virtual void tbDefaultShelfKeyDownEnter()
        {
        }

        protected virtual void btnDefToShelfClick()
        {
        }    

        protected virtual void btnDismissCheckClick()
        {
        }

        protected virtual void lsbShelfsKeyDownEnter()
        {
        }


        /// <summary>
        /// Overrides fBase.OnKeyDown for this page only.
        /// </summary>
        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
