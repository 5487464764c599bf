using System;

namespace LanraNo.Models
{
    public class User
    {
        public User()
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
