using System;

namespace LanraNo.Models.Revision
{
    public class RevisionHeader
    {
        public RevisionHeader()
        {
        }

        public string Id
        {
            set { }
        }

        public string RevisionNo
        {
            set { }
        }

        public DateTime RevisionDate
        {
            set { }
        }

        public string Coment
        {
            set { }
        }

        public bool UseShelfs
        {
            set { }
        }
    }
}
