using System;

namespace LanraNo.Models
{
    public class Businessgroup
    {
        public Businessgroup()
        {
        }

        public String Id
        {
            set { }
        }

        public String Name
        {
            set { }
        }

    }
}
