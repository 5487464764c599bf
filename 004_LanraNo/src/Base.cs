using System;
using Microsoft.WindowsCE.Forms;
using LanraNo.Models;
using LanraNo.Controlls;
using System.Windows.Forms;

namespace LanraNo
{
    public class Base
    {
        public Base()
        {
        }

        public static void DoResizeForm(Control _c, bool _form)
        {
        }

        public static void DoMinimize(Control _c)
        {
        }

        public static void DoShowKeyboard(Control _c)
        {
        }

        public static void DoInfoShow(Control _c)
        {
        }

        public static void DoAddNewBasrcode(String code, Control _c)
        {
        }

        public static void DoControlTransation(Control _current, Control _new)
        {
        }

        public static void DoInitializeForm(Control _c)
        {
        }

        public static void CallUpdater(String ServerPath, String DeviceFilesFolder, String UpdateFolder, String UpdaterFile, String Parametars)
        {
        }
    }
}
