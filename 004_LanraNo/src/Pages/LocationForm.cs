using System;
using System.Windows.Forms;
using TorlaNix.Controlls;
using TorlaNix.Models;

namespace TorlaNix.Pages
{
    public class LocationForm : fBase
    {
        public LocationForm()
        {
        }

        protected override void Dispose(bool disposed)
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void SearchItemsLoaction(String Code)
        {
        }

        protected virtual void ShowItem(Models.LocationResult result)
        {
        }

        protected virtual void btnMenuClick()
        {
        }

        protected virtual void lsbResultKeyDownEnter()
        {
        }
    }
}
