using System;

namespace LanraNo.Models
{
    public class FormResult
    {
        public FormResult()
        {
        }

        public String FormName
        {
            set { }
        }

        public Int32 isCustom
        {
            set { }
        }
    }
}
