using System;
using LanraNo;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;

namespace LanraNo.Controlls
{
    public class WebAPI
    {
        public WebAPI()
        {
        }

        public static String UrlHost
        {
            set { }
        }
    }
}
