using System;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;
using LanraNo.Models;

namespace LanraNo.Controlls
{
    public abstract class LocationManager
    {
        public static String Shelf
        {
            set { }
        }

        public static Int32 LocationType
        {
            set { }
        }

        public LocationManager()
        {
        }
    }
}
