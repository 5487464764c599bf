/*
 * Shares one static RevisionHeader across all callers; it stays null until Revision is assigned.
 */
using TorlaNix.Models.Revision;
using BasePackage.Models;

namespace TorlaNix.Controlls
{
    public static class LoadedRevision
    {

        private static RevisionHeader _header;
        public static RevisionHeader Revision { get => _header;  set => _header = value; }


    }
}
