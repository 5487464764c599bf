using System;

namespace LanraNo.Pages
{
    public class RelocationMenu : fBase
    {
        public RelocationMenu()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void btnBackClick()
        {
        }

        protected virtual void RelocationMenuKeyPress(Char ch)
        {
        }

        protected virtual void btnRelocClick()
        {
        }

        protected virtual void btnLocationClick()
        {
        }
    }
}
