using System;
using System.Windows.Forms;
using LanraNo.Controlls;

namespace LanraNo.Forms
{
    public class fAddNewBarcode : Form
    {
        public void SetItem_Id(String itemId)
        {
        }

        protected override void Dispose(bool disposed)
        {
        }

    }
}
