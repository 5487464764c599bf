using System;

namespace TorlaNix.Models.Revision
{
    public class RevisionHeader
    {
        public RevisionHeader()
        {
        }

        public string Id
        {
            get; set;
        }

        public string RevisionNo
        {
            get; set;
        }

        public DateTime RevisionDate
        {
            get; set;
        }

        public string Coment
        {
            get; set;
        }

        public bool UseShelfs
        {
            get; set;
        }
    }
}
