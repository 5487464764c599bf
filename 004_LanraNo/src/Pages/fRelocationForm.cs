using System;
using System.Windows.Forms;

namespace LanraNo.Pages
{
    public class fRelocationForm : fBase
    {
        public fRelocationForm()
        {
        }

        protected void SelectItemFromList()
        {
        }

        protected void LoadItemInfo(Models.LocationResult result)
        {
        }

        protected void SearchLinesByBarcode(String barcode, int docType)
        {
        }

        /// <summary>
        /// Overrides the virtual fBase handler, so this page takes over key presses.
        /// </summary>
        public override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

    }
}
