/*
 * Holds one static string, null until assigned, shared by all callers.
 */
namespace TorlaNix.Controlls
{
    public static class RevisionShelf
    {
        private static string _shelf;
        public static string CurrentShelf
        {
            get { return _shelf; }
            set { _shelf = value; }
        }
    }
}
