using System;

namespace LanraNo.Models
{
    public class SerialNo
    {
        public SerialNo()
        {
        }

        public String SerialNumber
        {
            set { }
        }
    }
}
