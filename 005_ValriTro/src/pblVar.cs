/*
 * Keeps the updater's settings in static properties. Main fills them from the command line and
 * from the executable's location before the form is created, and the update form and the helper
 * calls only read them afterwards.
 */
using System;

namespace ValriTro
{
    class pblVar
    {
        /// <summary>
        /// Ends with a directory separator, so file names are appended directly to form full paths.
        /// </summary>
        private static String _LocalFolder;
        private static String _SelfName;
        private static String _FtpFolder;
        private static String _FtpUrl;
        private static String _Username;
        private static String _Password;
        /// <summary>
        /// File name, relative to LocalFolder, of the program to stop and restart; stays null when
        /// the argument is missing.
        /// </summary>
        private static String _ProcessName;

        public static String LocalFolder
        {
            get { return _LocalFolder; }
            set { _LocalFolder = value; }
        }

        public static String SelfName
        {
            get { return _SelfName; }
            set { _SelfName = value; }
        }

        public static String FtpFolder
        {
            get { return _FtpFolder; }
            set { _FtpFolder = value; }
        }

        public static String FtpUrl
        {
            get { return _FtpUrl; }
            set { _FtpUrl = value; }
        }

        public static String Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        public static String Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public static String ProcessName
        {
            get { return _ProcessName; }
            set { _ProcessName = value; }
        }
    }
}
