using System;
using LanraNo.Controlls;

namespace LanraNo.Pages
{
    public class fMenu : fBase
    {
        public fMenu()
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void btnGetStocksClick()
        {
        }

        protected virtual void MenuKeyPress(Char ch)
        {
        }

        protected virtual void btnSendStockClick()
        {
        }

        protected virtual void btnRevisionClick()
        {
        }

        protected virtual void btnRelocationClick()
        {
        }

        protected virtual void btnLogoutClick()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

    }
}
