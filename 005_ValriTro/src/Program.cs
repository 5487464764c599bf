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

            if (String.IsNullOrEmpty(pblVar.FtpUrl))
            {
                MessageBox.Show(Constants.c_Error, Constants.err_BadParams, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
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
