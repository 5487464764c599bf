/*
 * Holds process-wide session state in static members: the current user and business group, a
 * default shelf, a scan confirmation count, a running flag, and the form models that
 * Classes.CreateClass searches by Id.
 */
using BasePackage.Models;
using System.Collections.Generic;

namespace TorlaNix
{
    public class LocalData
    {
        private static string _default_shelf;

        private static int _confirmQtyScan;

        private static bool _isApplicationRunning = false;

        private static string _userId;
        private static string _bussinesGroupId;

        public static string DefaultShelf
        {
            get { return _default_shelf; }
            set { _default_shelf = value; }
        }

        public static int ConfirmQtyScan
        {
            get { return _confirmQtyScan; }
            set { _confirmQtyScan = value; }
        }

        public static bool IsApplicationRunning
        {
            get { return _isApplicationRunning; }
            set { _isApplicationRunning = value; }
        }

        public static string User_Id
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public static string BussinesGroup_Id
        {
            get { return _bussinesGroupId; }
            set { _bussinesGroupId = value; }
        }

        public static List<FormModel> AllForms = new List<FormModel>();

        /// <summary>
        /// Resets only the session values and leaves IsApplicationRunning and AllForms as they are;
        /// the result is always true.
        /// </summary>
        public static bool Clear()
        {
            DefaultShelf = null;
            ConfirmQtyScan = 0;
            User_Id = null;
            BussinesGroup_Id = null;
            return true;
        }
    }
}
