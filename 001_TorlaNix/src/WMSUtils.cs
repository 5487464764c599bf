/*
 * Shared helpers for the WinForms pages. They cover the following: scaling a page and its
 * descendants to the page holder, adding the configured font offset, translating captions through
 * ResourceManager, toggling the on-screen keyboard, info and new-barcode dialogs, XML requests to
 * the web API, and launching an external updater. DoInitializeForm resizes a page root first and
 * then translates it. The scale ratios live in static fields that the top-level resize call sets
 * and its recursive calls reuse.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text;
using System.Xml;
using TorlaNix.Forms;
using TorlaNix.Models;
using TorlaNix.Controlls;
using System.Diagnostics;

namespace TorlaNix
{
    public class WMSUtils
    {
        public const char BarcodePrefix = '^';
        /// <summary>
        /// Sizes before and after the top-level resize. Nested calls read these values instead of
        /// their own sizes, so every descendant scales by the page's ratio.
        /// </summary>
        protected static int oldFormWidth;
        protected static int oldFormHeight;
        protected static int newFormWidth;
        protected static int newFormHeight;

        /// <summary>
        /// Only public methods are found; a name with several overloads makes GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        public static bool HasMethod(object objectToCheck, string methodName)
        {
            var type = objectToCheck.GetType();
            return type.GetMethod(methodName) != null;
        }

        public static bool HasProperty(object objectToCheck, string propertyName)
        {
            var type = objectToCheck.GetType();
            return type.GetProperty(propertyName) != null;
        }

        /// <summary>
        /// Only a call with isMainControl true changes the stored ratios. With false, Sender itself
        /// is left alone and only its children are moved, resized and given the new font.
        /// </summary>
        public static void DoResizeForm(Control Sender, bool isMainControl)
        {
            if (!Switcher.isMinimizing())
            {
                if ((Sender != null))
                {
                    if (isMainControl)
                    {
                        oldFormWidth = Sender.Width;
                        oldFormHeight = Sender.Height;
                        Sender.Width = Switcher.pageSwitcher.pHolder.Width;
                        Sender.Height = Switcher.pageSwitcher.pHolder.Height;
                        newFormWidth = Sender.Width;
                        newFormHeight = Sender.Height;
                    }
                    foreach (Control c in Sender.Controls)
                    {
                        // Each pass adds AppSetings.Settings.FontSize to the current size again,
                        // so a control that goes through twice grows twice; a FontSize of 0 leaves
                        // sizes unchanged.
                        if (WMSUtils.HasProperty(c, "Font") && !(c is Panel) && !(c is HScrollBar) && !(c is VScrollBar) && !(c is PictureBox))
                        {
                            c.Font = new Font(c.Font.Name, c.Font.Size + AppSetings.Settings.FontSize, c.Font.Style);

                        }
                        int left = 0, top = 0, width = 0, height = 0;
                        if (c.Tag as string != "&DoNotResize")
                        {
                            // Controls scale proportionally: if the width goes from 320 to 640, a
                            // Left of 10 and a Width of 100 become 20 and 200. An old width or
                            // height of zero makes these decimal divisions throw.
                            left = (int)(c.Left * ((decimal)newFormWidth / (decimal)oldFormWidth));
                            top = (int)(c.Top * ((decimal)newFormHeight / (decimal)oldFormHeight));
                            width = (int)(c.Width * ((decimal)newFormWidth / (decimal)oldFormWidth));
                            height = (int)(c.Height * ((decimal)newFormHeight / (decimal)oldFormHeight));
                        }
                        else
                        {
                            // Controls tagged "&DoNotResize" keep their size and shift by the
                            // growth instead. Going from 320 to 640, a Left of 10 becomes 330,
                            // which keeps the control anchored right and bottom.
                            left = (int)(c.Left + ((decimal)newFormWidth - (decimal)oldFormWidth));
                            top = (int)(c.Top + ((decimal)newFormHeight - (decimal)oldFormHeight));
                            width = c.Width;
                            height = c.Height;
                        }
                        c.Width = width;
                        c.Height = height;
                        c.Top = top;
                        c.Left = left;
                        if (c.Controls.Count > 0)
                        {
                            // Recurses with the same stored ratios, so the children of nested
                            // containers follow the page's scale.
                            DoResizeForm(c, false);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while Switcher reports that a minimize is already in progress.
        /// </summary>
        public static void DoMinimize(Control Sender)
        {
            if (!Switcher.isMinimizing())
            {
                Switcher.Minimize(Sender);
            }
        }

        /// <summary>
        /// Toggles the app keyboard's Enabled state, focusing Sender first in both cases so that
        /// input goes to it.
        /// </summary>
        public static void DoShowKeyboard(Control Sender)
        {
            if (!Switcher.AppKeyboard().Enabled)
            {
                if (Sender != null)
                    Sender.Focus();
                Switcher.AppKeyboard().Enabled = true;
            }
            else
            {
                if (Sender != null)
                    Sender.Focus();
                Switcher.AppKeyboard().Enabled = false;
            }
        }

        public static void DoInfoShow(Control sender)
        {
            // The dialog is modal, so Dispose runs only after it closes; the sender is then
            // brought back to the front.
            TorlaNix.Forms.Information frmInfoShow = new Information(sender);
            frmInfoShow.ShowDialog();
            frmInfoShow.Dispose();
            sender.BringToFront();
        }

        /// <summary>
        /// Shows the add-barcode dialog, filled in with Item_Id when one is given. On OK, with both
        /// fields filled, it posts the barcode and item to the Revision API while the loading form
        /// is visible.
        /// </summary>
        public static void DoAddNewBasrcode(string Item_Id, Control Sender)
        {
            fAddNewBarcode _frm = new fAddNewBarcode();
            if (!string.IsNullOrEmpty(Item_Id))
                _frm.SetItem_Id(Item_Id);
            _frm.ShowDialog();
            if (Sender != null)
                Sender.BringToFront();
            if (_frm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(_frm.edItem_id.Text) && !string.IsNullOrEmpty(_frm.edBarcode.Text))
                {
                    NewBarcode _request = new NewBarcode();
                    _request.Barcode = _frm.edBarcode.Text;
                    _request.ItemId = _frm.edItem_id.Text;
                    string url = string.Format("{0}api/Revision/AddNewBarcodeToItem?", WebAPI.UrlHost);
                    Loading.Start();
                    // Lets the loading form paint before the blocking web call.
                    Application.DoEvents();
                    string vMessage;
                    bool _result = WebAPI.SendNewQuanty(url, _request, out vMessage);
                    Loading.Close();
                    // Success needs both a true return and a message of exactly "0"; anything else
                    // plays a sound and shows the localized error, falling back to the Bulgarian
                    // text.
                    if (!_result || vMessage != "0")
                    {
                        SystemSounds.Asterisk.Play();
                        MessageBox.Show(ResourceManager.GetResource("msgErrorWhilesavingCode", "PurchaseDocumentForm", "Грешка при записване на кода!"));
                    }
                }
                if (Sender != null)
                    Sender.BringToFront();
            }
            _frm.Dispose();
        }

        /// <summary>
        /// Walks the control tree under Owner. The root sets the page caption, falling back to
        /// "TorlaNix v" plus the assembly version. Labels, buttons and radio buttons are looked up
        /// by their own name and the owner's name, and keep their current text when no resource is
        /// found.
        /// </summary>
        public static void DoControlTransation(Control Sender, Control Owner)
        {
            if (Sender == Owner)
            {
                Switcher.pageSwitcher.lblCaption.Text = ResourceManager.GetResource(Sender.Name, Sender.Name, "TorlaNix v" + Assembly.GetExecutingAssembly().GetName().Version.ToString());
            }
            else if (Sender is Label)
                (Sender as Label).Text = ResourceManager.GetResource(Sender.Name, Owner.Name, (Sender as Label).Text);
            else if (Sender is Button)
                (Sender as Button).Text = ResourceManager.GetResource(Sender.Name, Owner.Name, (Sender as Button).Text);
            else if(Sender is RadioButton)
                (Sender as RadioButton).Text = ResourceManager.GetResource(Sender.Name, Owner.Name, (Sender as RadioButton).Text);

            foreach (Control c in Sender.Controls)
            {
                DoControlTransation(c, Owner);
            }
        }

        public static void DoInitializeForm(Control Sender)
        {
            WMSUtils.DoResizeForm(Sender, true);
            WMSUtils.DoControlTransation(Sender, Sender);
        }
        /// <summary>
        /// Returns the number of children of the response's first child node. On any failure it
        /// returns -1 with vResult null; this includes an empty response, where the null document
        /// makes the count throw into the catch.
        /// </summary>
        public static int RequestData(string url, out XmlDocument vResult)
        {
            int _result = 0;
            vResult = new XmlDocument();
            vResult.XmlResolver = null;
            try
            {
                string _xmlResult = WebAPI.Call(url);
                if (!string.IsNullOrEmpty(_xmlResult))
                {
                    vResult.LoadXml(_xmlResult);
                }
                else
                vResult = null;

                _result = vResult.ChildNodes[0].ChildNodes.Count;

            }
            catch (Exception ex)
            {
                _result = -1;
                vResult = null;
            }
            return _result;
        }

        /// <summary>
        /// Runs only when the updater executable sits beside the assembly. The response is read by
        /// position, so its child order must stay fixed: 0 address, 1 folder, 2 access flag, 3
        /// optional flag, 4 password, 5 user name.
        /// </summary>
        public static bool CheckForUpdate()
        {
            try
            {
                if (System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), Constants.UpdaterExeName)))
                {
                    string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    XmlDocument _result;
                    int _r = RequestData(string.Format("{0}api/Updater/HaveUpdate?version={1}", WebAPI.UrlHost, version), out _result);
                    if (_r > 0)
                    {
                        string updateAccess = _result.DocumentElement.ChildNodes[2].InnerText;
                        if (updateAccess == "1")
                        {
                            string isOptionalUpdate = _result.DocumentElement.ChildNodes[3].InnerText;
                            string ftpAddress = _result.DocumentElement.ChildNodes[0].InnerText;
                            string ftpUserName = _result.DocumentElement.ChildNodes[5].InnerText;
                            string ftpPassword = _result.DocumentElement.ChildNodes[4].InnerText;
                            string ftpFolder = _result.DocumentElement.ChildNodes[1].InnerText;
                            // An optional update asks the user and returns false on No; any other
                            // flag value launches the updater without asking. The method returns
                            // true after the launch, whatever CallUpdater reports.
                            if (isOptionalUpdate == "1")
                            {
                                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                                DialogResult dr = MessageBox.Show("Има налична нова версия.Желаете ли да обновите?", "Нова версия", buttons, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                if (dr == System.Windows.Forms.DialogResult.Yes)
                                {
                                    CallUpdater(isOptionalUpdate, ftpAddress, ftpUserName, ftpPassword, ftpFolder);
                                    return true;
                                }
                            }
                            else
                            {
                                CallUpdater(isOptionalUpdate, ftpAddress, ftpUserName, ftpPassword, ftpFolder);
                                return true;
                            }

                        }

                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Starts the updater from the assembly folder with quoted arguments: address, user name,
        /// password, folder and this executable's file name. It does not wait; Dispose only
        /// releases the process handle.
        /// </summary>
        public static bool CallUpdater(string isOptionalUpdate, string ftpAddress, string ftpUserName, string ftpPassword, string ftpFolder)
        {
            try
            {
                var path = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), Constants.UpdaterExeName);
                Process proc = new Process();
                proc.StartInfo.FileName = path;
                var AppFile = Path.GetFileName(Application.ExecutablePath);
                proc.StartInfo.Arguments = QuoteArgument(ftpAddress) + " " + QuoteArgument(ftpUserName) + " " + QuoteArgument(ftpPassword) + " " + QuoteArgument(ftpFolder) + " " + QuoteArgument(AppFile);
                proc.StartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(path);
                proc.Start();
                proc.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Quotes one argument by the Windows command-line parsing rules: backslashes are literal
        /// unless they come before a quote or the closing quote, where they are doubled.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder sb = new StringBuilder("\"");
            int slashes = 0;
            foreach (char ch in value ?? string.Empty)
            {
                if (ch == '\\')
                {
                    slashes++;
                    continue;
                }
                if (ch == '"')
                    sb.Append('\\', slashes * 2 + 1);
                else
                    sb.Append('\\', slashes);
                sb.Append(ch);
                slashes = 0;
            }
            // Trailing backslashes are doubled so they do not escape the closing quote: c:\dir\
            // becomes "c:\dir\\", and null or empty input gives "".
            sb.Append('\\', slashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
