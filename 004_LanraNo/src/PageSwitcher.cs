using System;
using System.Windows.Forms;
using LanraNo.Controlls;
using LanraNo.Forms;
using Microsoft.WindowsCE.Forms;
using LanraNo.Models;

namespace LanraNo
{
    public class PageSwitcher : Form
    {
        protected override void Dispose(bool disposed)
        {
        }

        public void SetAppSizeAndPos()
        {
        }

        public void Navigate(UserControl ControlToShow)
        {
        }

        /// <summary>
        /// The overload that carries a parameter for the page being shown.
        /// </summary>
        public void Navigate(UserControl ControlToShow, Object parameter)
        {
        }

        public void CloseIt()
        {
        }

        public static void DeletingOldVersion()
        {
        }

        public void MinimizeIt(Control c)
        {
        }

    }

}
