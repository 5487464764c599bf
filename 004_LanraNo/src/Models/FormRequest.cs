using System;

namespace LanraNo.Models
{
    public class FormRequest
    {
        public FormRequest()
        {
        }

        public int Index
        {
            set { }
        }
    }
}
