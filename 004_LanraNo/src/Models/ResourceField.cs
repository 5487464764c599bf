using System;

namespace LanraNo.Models
{
    public class ResourceField
    {
        public ResourceField()
        {
        }

        public String ClassName
        {
            set { }
        }

        public String ComponentName
        {
            set { }
        }

        public String Caption
        {
            set { }
        }
    }
}
