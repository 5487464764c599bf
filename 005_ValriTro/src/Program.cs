/*
 * Reads five positional command-line arguments into the shared pblVar settings and records the
 * folder the updater runs from. It then shows the update form, or, when no server URL was given,
 * warns the user and restarts the target program before exiting.
 */
using System;
using System.Windows.Forms;

namespace ValriTro
{
    static class Program
    {
        #region Main function
        [MTAThread]
        static void Main(string[] args)
        {
            //Missing arguments stay empty
            if (args.Length < 5) Array.Resize(ref args, 5);
            //URL to FTP with data to update (login, pass)
            pblVar.FtpUrl = args[0];
            pblVar.Username = args[1];
            pblVar.Password = args[2];
            //Folder with data to update
            pblVar.FtpFolder = args[3];
            //Process name of updating app
            pblVar.ProcessName = args[4];


            //Local folder
            pblVar.LocalFolder = uWMSUtils.GetLocalFolder();
            pblVar.SelfName = uWMSUtils.GetSelfName();

            // Without a URL the form is never created, so no files are touched; if a program name
            // was given, that program is started from the local folder before returning.
            if (String.IsNullOrEmpty(pblVar.FtpUrl))
            {
                MessageBox.Show(Constants.err_BadParams, Constants.c_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (!String.IsNullOrEmpty(pblVar.ProcessName))
                {
                    uWMSUtils.StartProccess(pblVar.LocalFolder + pblVar.ProcessName);
                }
                return;
            }

            Application.Run(new fMainForm());
        }
        #endregion
    }
}
