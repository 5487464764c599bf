/*
 * Shows and saves the device settings page. OnLoad fills the updater IP, printer IP, warehouse and
 * WIFI check box from the first settings row and shows the deployed version. Failures in each of
 * its two stages are logged rather than shown. SaveSettings writes the edited values into the
 * local Settings table and then passes the IP on to the updater's settings database through
 * AppSetings.
 */
using System;
using System.Windows.Forms;
using System.Deployment.Application;
using System.Collections.Generic;

using LanraNo.Controlls;
using LanraNo.Data;
using LanraNo.Models;
using LanraNo.Models.Relational;

namespace LanraNo.Pages
{
    public partial class fSettings : fBase
    {
        public fSettings()
        {
            InitializeComponent();
        }
        #region ViewManagment
        /// <summary>
        /// Disposing Controlls
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // panel1 appears twice in this list, so Dispose is called on it twice.
                label2.Dispose();
                label4.Dispose();
                label1.Dispose();
                groupBox1.Dispose();
                tbIp.Dispose();
                tbPrinterIp.Dispose();
                tbVersion.Dispose();
                panel1.Dispose();
                cbWifi.Dispose();
                panel1.Dispose();
                label3.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Taking copies of Passed Objects
        /// </summary>
        /// <param name="parameter"></param>
        public void UtilizeState(Object parameter)
        {
        }
        #endregion
        #region Form Events
        /// <summary>
        /// Onload Event Logic
        /// </summary>
        protected virtual void OnLoad()
        {
            // lastStep records how far loading got. Its final value is logged after both try
            // blocks, even when an exception was caught.
            string lastStep = "HDIL-0057 Loading the Setting Axis";
            List<Models.Setings> set = new List<Models.Setings>();
            try
            {
                // Only the first row is used. An empty list leaves the fields as they are and sets
                // lastStep to the "Nothing was added" step.
                set = RigidSetings.FindAll();
                if (set.Count > 0)
                {
                    lastStep = "HDIL-0058 the Access Settings were found";
                    lastStep = "HDIL-0059 Try ToString";
                    tbIp.Text = set[0].UpdaterAddress;
                    tbPrinterIp.Text = set[0].PrinterAddress;
                    tbWarehouse.Text = set[0].Warehouse;
                }
                if (set.Count == 0)
                {
                    lastStep = "HDIL-0060 Nothing was added";
                    Console.WriteLine("empty");
                }
            }
            catch (Exception exp)
            {
                LogManager.getInstance().log(exp.Message + Environment.StackTrace);
            }
            try
            {
                // Shows the deployment version when the app was network-deployed, and "Test"
                // otherwise.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    tbVersion.Text = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                }
                else
                {
                    tbVersion.Text = "Test";
                }
            }
            catch (Exception exp)
            {
                LogManager.getInstance().log(exp.Message + Environment.StackTrace);
            }
            
            LogManager.getInstance().log(lastStep + Environment.StackTrace);
            lbErrorDreport.Visible = true;
            // The check box is ticked only when a row exists and its WIFI value is 0. An empty
            // list leaves it unticked.
            cbWifi.Checked = set.Count > 0 && set[0].WIFI == 0;
        }
        #endregion
        #region Settings
        /// <summary>
        /// save setings function Event
        /// </summary>
        protected virtual void SaveSettings()
        {
            // The mapping is reversed, so a ticked box is stored as "0" and an unticked box as
            // "1", matching how OnLoad reads WIFI.
            string isWifiConnect = cbWifi.Checked == true ? "0" : "1";
            // Single quotes in each text value are doubled to keep the SQL string literals closed.
            // With no WHERE clause, every row of Settings is updated.
            DataAccess.ExecuteNonQuery( "UPDATE Settings SET ipaddress='" + tbIp.Text.Replace("'", "''") + "' , PrinterIP='" +tbPrinterIp.Text.Replace("'", "''") +"' , [Warehouse]='"+tbWarehouse.Text.Replace("'", "''")+"', WIFI= "+isWifiConnect);
            // The updater's copy is written only after the local table update has run.
            SetHostToUpdater(tbIp.Text);
        }
        /// <summary>
        /// Host For updater added
        /// </summary>
        /// <param name="host"></param>
        protected virtual void SetHostToUpdater(string host)
        {
            // Sends the IP text box value to AppSetings, which writes it into the updater's
            // Settings table.
            AppSetings.AddSetingsForHostToUpdater(tbIp.Text);
        #endregion
        }

    }
}
