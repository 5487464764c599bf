/*
 * Runs the whole update synchronously on the UI thread the first time the form is activated. It
 * stops the target process, connects to the FTP server and checks disk space. It then downloads
 * every file of the remote folder into the local folder, renaming any existing local copy to a
 * backup first. The names of the backed-up files are kept in a list, and the end of the update
 * either deletes those backups or moves them back, depending on whether the updating flag is still
 * set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentPro.Net;
using ComponentPro.IO;
using System.IO;

namespace ValriTro
{
    public partial class fMainForm : Form
    {
        #region Private field
        /// <summary>
        /// Set only after every file has downloaded, so the Closing handler does not ask for
        /// confirmation when the form closes itself.
        /// </summary>
        private Boolean pblSuccess = false;
        /// <summary>
        /// True while an update runs. A confirmed close, an error or an empty remote folder clears
        /// it, and its value when DoUpdate ends decides between deleting the backups and restoring
        /// them.
        /// </summary>
        private Boolean pblUpdating;
        /// <summary>
        /// Activated fires each time the form regains focus, so this flag keeps DoUpdate to a
        /// single run.
        /// </summary>
        private Boolean pblFormShowed = false;
        /// <summary>
        /// File names, without the folder, of local files renamed to backups; files that did not
        /// exist locally before are never added.
        /// </summary>
        private List<String> pblUpdatedFiles;
        #endregion

        #region fMainForm
        public fMainForm()
        {
            pblUpdatedFiles = new List<string>();
            this.InitializeComponent();

            // Scales the form to the working width minus 20 pixels, keeping its aspect ratio, and
            // uses decimal division to keep the fraction. For example, width 276 and height 200 on
            // a 480-pixel work area give 460 and 200 * 460 / 276 = 333.3, which truncates to 333.
            int newWidth = Screen.PrimaryScreen.WorkingArea.Width - 20;
            //coeffitient
            int newHeight = (int)(this.Height * ((decimal)newWidth /(decimal)this.Width));
            this.Width = newWidth;
            this.Height = newHeight;
            this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
            this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region DoUpdate
        /// <summary>
        /// Each status text is set before its UpdateIsCanceled check, so the label repaints while
        /// DoEvents runs. Every early return happens with pblUpdating false, so the finally block
        /// then restores the backups.
        /// </summary>
        private void DoUpdate()
        {
            Ftp FTP = new Ftp();
            try
            {
                pblUpdating = true;

                lblProgress.Text = Constants.inf_PrepDwnNewVer;
                if (UpdateIsCanceled()) return;
                
                //Read local files
                string[] localFiles = System.IO.Directory.GetFiles(pblVar.LocalFolder);

                lblProgress.Text = Constants.inf_StoppingProccess;

                if (UpdateIsCanceled()) return;

                // The target program is killed before its files are replaced; if it cannot be
                // opened or terminated, the exception lands in the catch below.
                if (!String.IsNullOrEmpty(pblVar.ProcessName)) uWMSUtils.FindAndKillProccess(pblVar.LocalFolder + pblVar.ProcessName);

                lblProgress.Text = Constants.inf_Connecting;
                if (UpdateIsCanceled()) return;

                FTP.Connect(pblVar.FtpUrl);
                FTP.Authenticate(pblVar.Username, pblVar.Password);

                lblProgress.Text = Constants.inf_CheckFreeSpace;
                if (UpdateIsCanceled()) return;

                // Compares the remote folder's total size with the free local bytes. GetFreeSpace
                // returns 0 when its query fails, so in that case any non-empty remote folder
                // aborts the update.
                if (FTP.GetDirectorySize(pblVar.FtpFolder) > uWMSUtils.GetFreeSpace(pblVar.LocalFolder))
                    throw new Exception(Constants.err_LowFreeSpace);

                lblProgress.Text = Constants.inf_MakingListOfFiles;
                if (UpdateIsCanceled()) return;
                
                FileInfoCollection ftpFileColl = FTP.ListDirectory(pblVar.FtpFolder);
                // The flag is cleared before Close, so the Closing handler asks nothing, and the
                // finally block restores from an empty list, which touches no files.
                if (ftpFileColl.Count == 0)
                {
                    pblUpdating = false;
                    uWMSUtils.StartProccess(pblVar.LocalFolder + pblVar.ProcessName);
                    this.Close();
                    return;//Nothing to upadate
                }
                //Set count of files for progressbar
                pbOveralFiles.Maximum = ftpFileColl.Count();
                pbOveralFiles.Value = 0;

                if (UpdateIsCanceled()) return;

                lblProgress.Text = String.Format(Constants.c_DownloadingFile, 1, ftpFileColl.Count());

                //set Progress event handler
                FTP.Progress += new EventHandler<FileSystemProgressEventArgs>(FTP_Progress);

                int i = 0;
                //Check file by file
                foreach (FileInfoBase ftpfi in ftpFileColl)
                {
                    if (UpdateIsCanceled()) return;

                    // Exact, case-sensitive match of the full path against the snapshot taken
                    // before the loop; only files that already existed are backed up and recorded.
                    if (localFiles.Contains(pblVar.LocalFolder + ftpFileColl[i].Name))
                    {
                        //If the file is already exists in backup , delete it
                        if (localFiles.Contains(pblVar.LocalFolder + ftpFileColl[i].Name + Constants.c_BakExt))
                            if (System.IO.File.Exists(pblVar.LocalFolder + ftpFileColl[i].Name + Constants.c_BakExt))
                                System.IO.File.Delete(pblVar.LocalFolder + ftpFileColl[i].Name + Constants.c_BakExt);
                        
                        // Rename matched local file in order to make backup
                        if (System.IO.File.Exists(pblVar.LocalFolder + ftpFileColl[i].Name))
                            System.IO.File.Move(pblVar.LocalFolder + ftpFileColl[i].Name, pblVar.LocalFolder + ftpFileColl[i].Name + Constants.c_BakExt);

                        pblUpdatedFiles.Add(ftpFileColl[i].Name);
                    }

                    // Download matched file from FTP.
                    FTP.DownloadFile(ftpFileColl[i].FullName, (pblVar.LocalFolder + ftpFileColl[i].Name));

                    //Display info into controls
                    lblProgress.Text = String.Format(Constants.c_DownloadingFile, i + 1, ftpFileColl.Count());
                    pbOveralFiles.Value += 1;
                    i++;
                }
                //Success update
                MessageBox.Show(Constants.inf_NewVerSuccess, Constants.inf_SuccessAct, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                pblSuccess = true;
                
                uWMSUtils.StartProccess(pblVar.LocalFolder + pblVar.ProcessName);
                this.Close();
            }
            catch (Exception ex)
            {
                if (FTP != null)
                {
                    FTP.Cancel();
                    FTP.Disconnect();
                }

                MessageBox.Show(ex.Message, Constants.err_ErrorAcc, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                
                lblTop.Font = new Font(lblTop.Font.Name, lblTop.Font.Size, FontStyle.Bold);
                lblTop.ForeColor = Color.Red;
                lblTop.Text = Constants.err_DnlUpdate;
                
                lblProgress.Font = new Font(lblTop.Font.Name, lblTop.Font.Size, FontStyle.Bold);
                lblProgress.ForeColor = Color.Red;
                lblProgress.Text = ex.Message;

                // Clearing the flag makes the finally block restore the backups, and lets the form
                // close later without the confirmation prompt.
                pblUpdating = false;
            }
            finally
            {
                //If any error occuring , restore files
                if (pblUpdating)
                {
                    // Reached on success. The backups are deleted, except the backup of the
                    // updater's own executable, whose name is pblVar.SelfName.
                    FTP.Disconnect();
                    int i = 0;
                    foreach (String fileName in pblUpdatedFiles)
                    {
                        if (pblUpdatedFiles[i] != pblVar.SelfName)
                        {
                            if (System.IO.File.Exists(pblVar.LocalFolder + pblUpdatedFiles[i] + Constants.c_BakExt))
                                System.IO.File.Delete(pblVar.LocalFolder + pblUpdatedFiles[i] + Constants.c_BakExt);
                        }
                        i++;
                    }
                }
                else
                {
                    if (FTP != null)
                    {
                        FTP.Cancel();
                        FTP.Disconnect();
                    }
                    RestoreFiles();
                }

            }
        }
        #endregion
        
        #region Event handlers
        /// <summary>
        /// Shows the percentage of the file being downloaded in the bar's default 0–100 range; the
        /// cast truncates, so 57.9 becomes 57.
        /// </summary>
        void FTP_Progress(object sender, FileSystemProgressEventArgs e)
        {
            pbCurrnetFile.Value = (int)e.CurrentProgressFileItem.Percentage;
        }

        /// <summary>
        /// If the user presses OK while an unfinished update runs, pblUpdating is cleared, and the
        /// next UpdateIsCanceled call in DoUpdate turns that into an early return and a restore.
        /// Cancel keeps the form open.
        /// </summary>
        private void fMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pblUpdating && !pblSuccess)
            {
                if (MessageBox.Show(Constants.que_ConfirmExit, Constants.c_Exit, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK)
                    pblUpdating = false;
                else
                    e.Cancel = true;
            }
        }
        #endregion

        #region Some functions
        /// <summary>
        /// For each recorded name whose backup still exists, deletes the downloaded file, if any,
        /// and renames the backup back to the original name; names without a backup are skipped.
        /// </summary>
        private void RestoreFiles()
        {
            //Read local files
            string[] localFiles = System.IO.Directory.GetFiles(pblVar.LocalFolder);
            int i = 0;
            foreach (String fileName in pblUpdatedFiles)
            {
                if (System.IO.File.Exists(pblVar.LocalFolder + pblUpdatedFiles[i] + Constants.c_BakExt))
                {
                    if (System.IO.File.Exists(pblVar.LocalFolder + pblUpdatedFiles[i]))
                        System.IO.File.Delete(pblVar.LocalFolder + pblUpdatedFiles[i]);
                    System.IO.File.Move((pblVar.LocalFolder + pblUpdatedFiles[i] + Constants.c_BakExt), (pblVar.LocalFolder + pblUpdatedFiles[i]));
                }
                i++;
            }
        }
        private void fMainForm_Activated(object sender, EventArgs e)
        {
            if (!pblFormShowed)
            {
                pblFormShowed = true;
                DoUpdate();
            }
        }
        /// <summary>
        /// Pumps pending window messages, so repaints, clicks and the Closing handler can run
        /// during the blocking update, then reports whether pblUpdating has been cleared.
        /// </summary>
        private Boolean UpdateIsCanceled()
        {
            Application.DoEvents();
            return !pblUpdating;
        }
        #endregion
    }
}
