/*
 * Runs the serial-number scanning page for one document line. The controller holds the loaded line
 * and the serial header, and ControlLoad fills the labels from them. Each scan confirmed with
 * Enter goes through SendSerial to the controller together with a serial count. The remove button
 * posts a DeleteSerial request for the last scanned serial and trims it from the text box. The
 * ready button inserts the serial batch only when the typed quantity equals the line quantity. The
 * shelf box locks after the first send and unlocks, marked red, once every serial has been
 * removed. The line item must be in the controller before ControlLoad runs, or LoadLineInfo
 * throws.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;

using LanraNo.Controlls;
using LanraNo.Data;
using LanraNo.Models;
using LanraNo.Models.POCOs;
using LanraNo.Models.Relational;
using DocumentLine = LanraNo.Models.DocumentLineItem;

namespace LanraNo.Pages
{

	public partial class SerialNumsForm : fBase
	{
		public SerialNumsForm()
		{
			InitializeComponent();
			controller = new SerialNumsController();
		}
		/// <summary>
		/// Stores the line in the controller, which is where LoadLineInfo later reads it from.
		/// </summary>
		public SerialNumsForm(DocumentLine lineItem)
		{
			InitializeComponent();
			controller = new SerialNumsController();
			(controller as SerialNumsController).LoadedLineItem = lineItem;
		}
		/// <summary>
		/// Releases the designer controls by hand before the base class disposes the rest.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
            if (disposing)
            {
                label1.Dispose();
                labelBarCode.Dispose();
                labelItemId.Dispose();
                labelLine.Dispose();
                lblNo2.Dispose();
                labelTotal.Dispose();
                labelWorker.Dispose();
                label6.Dispose();
                tbShelfId.Dispose();
                tbQuantity.Dispose();
                tbSerials.Dispose();
                btnRemove.Dispose();
                btnReady.Dispose();
                tlpSerials.Dispose();
                groupBox2.Dispose();
            }
            base.Dispose(disposing);
		}
		/// <summary>
		/// make copy of passed objects
		/// </summary>
		/// <param name="state"></param>
		public void UtilizeState(Object state)
		{
		}

		#region Controlls Events

		/// <summary>
		/// This should not rely on watever passed to it.
		/// </summary>
		protected virtual void ControlLoad()
		{
			(controller as SerialNumsController).ControlLoad(LogedUser.UserId, LogedUser.BussinesGroup);
			// Runs after the controller's ControlLoad, so the controller state (for example
			// MovementQ) is ready before the labels are filled.
			LoadLineInfo();
            labelWorker.Text = LogedUser.UserId;
		}

		/// <summary>
		/// make sure if line item was saferly loaded.
		/// </summary>
		protected virtual void LoadLineInfo()
		{
			DocumentLine loadedLine = (controller as SerialNumsController).LoadedLineItem;
			// A missing line stops the page load with an exception instead of showing empty
			// fields.
			if (loadedLine == null)
			{
				throw new Exception("Item was not sucssesfuly loaded. Try again");
			}
			else
			{
				this.tbItemId.Text = loadedLine.ItemId;
                // A null No2 is shown as a single space.
                this.lblNo2.Text = loadedLine.No2 != null ? loadedLine.No2 : " ";
				this.labelTotal.Text = loadedLine.Quantity.ToString();
                // The quantity box starts at the full line quantity, so by default btnReadyClick's
                // equality check passes.
                this.tbQuantity.Text = loadedLine.Quantity.ToString();
                this.tbBarCode.Text = loadedLine.BarCode;
                this.labelLine.Text =(controller as SerialNumsController).MovementQ;
				// Read-only with a white background, so the box looks like a normal field but
				// cannot be typed in.
				tbSerials.ReadOnly = true;
				tbSerials.BackColor = System.Drawing.Color.White;
			}


		}

		/// <summary>
		/// Sends the current scan with a count. When tbSerialD is empty, the count is the number of
		/// lines in tbSerial after trailing newlines are trimmed, so "A\nB\n" gives 2. Otherwise
		/// the count is the number of characters in tbSerialD, which is counted by the loop.
		/// </summary>
		protected virtual void SendSerial() {
            int charCount=0;
           
            foreach (var Value in tbSerialD.Text)
            {
                charCount++;
            }
		
		    (controller as SerialNumsController).SendSerial(tbSerial.Text, tbSerialD.Text.Length == 0 ? tbSerial.Text.TrimEnd('\n').Split('\n').Length : charCount, tbShelfId.Text.Trim(), tbQuantity.Text);

			// The shelf box is locked after a send unless its text holds a newline.
			if (!tbShelfId.Text.Contains("\n"))
			{
				tbShelfId.ReadOnly = true;
				tbShelfId.BackColor = System.Drawing.Color.White;
			}
			
            // Clears the scan inputs and returns focus so the next scan goes into tbSerial.
            tbSerial.Text = "";
            tbSerialD.Text = "";
            tbCartCode.Text = "";
			tbSerial.Focus();
			
		}

        /// <summary>
        /// decommisioned feture, allows worker to correctly identify location.
        /// </summary>
        /// <param name="shelf">location id</param>
        protected virtual void LoadExistingLocation(String shelf)
		{
		}

		#endregion


        protected virtual void tbSerialKeyDownEnter()
        {
           
            if (tbSerial.Text.Length > 0)
            {
                // Takes the last line of the box. After a trailing newline that line is empty, so
                // the one before it is used: "S1\nS2\n" splits into "S1", "S2", "" and gives "S2".
                string serial = tbSerial.Text.Split('\n')[tbSerial.Text.Split('\n').Length - 1];
                if (serial == "")
                {
                    if (tbSerial.Text.Split('\n').Length > 1)
                        serial = tbSerial.Text.Split('\n')[tbSerial.Text.Split('\n').Length - 2];
                    else
                        return;
                }
                // Records a monitoring entry for the serial before it is sent.
                new MonitoringManager("SerialNumsForm.tbSerialKeyDownEnter", "serialNum", serial).insert();
                SendSerial();
            }
            else
                MessageBox.Show("კოდის გასკანერება");
        }

        protected virtual void btnReadyClick()
        {
            MessageBox.Show(QueryManager.TestHost().ToString() == "PROD_HOST_PLACEHOLDER" ? "Prod" : "Test");
            // Inserting only happens when the typed quantity equals the line quantity; otherwise
            // only a log entry is written.
            // A quantity that is not a number does not match either.
            decimal quantity;
            // With a line quantity of 5, typing "5" leaves a difference of 0 and goes on to the
            // insert, while "4" or "abc" only writes the log entry.
            if (!decimal.TryParse(tbQuantity.Text, out quantity) || (controller as SerialNumsController).LoadedLineItem.Quantity - quantity != 0)
            {
                LogManager.getInstance().log("დასკანერუბული კოდები შეესაბამება არასაკმარის ოდენობას. გუისთვის დაუბრუნდი");
            }
            else
            {
               

                List<Models.Setings> settings = RigidSetings.FindAll();

                // A blank shelf box falls back to the serial header's ShelfId.
                new DocumentLineSerialAssistingProcedures().InsertSerial(
                               (controller as SerialNumsController).SerialHeader.id,
                               (controller as SerialNumsController).LoadedLineItem.Id,
                               tbShelfId.Text.Trim() == "" ? (controller as SerialNumsController).SerialHeader.ShelfId : tbShelfId.Text.Trim(),
                               tbItemId.Text.Trim(),
                               tbQuantity.Text);
                // Sends a notification for the item once the insert call has returned.
                new LineItemUntrackableForm().SendNotification(tbItemId.Text.Trim(), false);
                
            }
        }

        protected virtual void btnRemoveClick()
        {
            // Drops the last split element when it is the empty part after a trailing newline;
            // with no serial left there is nothing to remove.
            String[] data = tbSerial.Text.Split('\n');
            // "S1\nS2\n" splits into three parts, and the resize leaves "S1" and "S2", so S2 is
            // the serial that gets removed.
            if (data[data.Length - 1] == "")
                Array.Resize(ref data, data.Length - 1);
            if (data.Length == 0)
                return;

            // On the production host, locatingType is the VirtualLocation value; on any other host
            // it is 0.
            bool isProdHost = QueryManager.TestHost().ToString() == "PROD_HOST_PLACEHOLDER";

            DeletingRequest req = new DeletingRequest()
            {
                DocNo = (controller as SerialNumsController).SerialHeader.DocumentNo,
                Serial = data[data.Length - 1],
                ItemId = (controller as SerialNumsController).LoadedLineItem.ItemId,
                BgID = LogedUser.BussinesGroup,
                locatingType = isProdHost ? (Convert.ToInt32(SerialHelper.LocationType.VirtualLocation)) : 0,
                UseShelf = LoadedDocument.Document.DocumentHeader.UseShelf ? 1 : 0,
                ShelfCode = tbShelfId.Text.Trim(),
            };
            // The delete request is posted before the text box changes. The serial is taken from
            // data, so the request still carries it.
            WebApi.PostHttpRequest(Settings.SerialUrl + "?action=DeleteSerial", req);
            // Only the last line goes, with its newline.
            tbSerial.Text = tbSerial.Text.Substring(0, tbSerial.Text.LastIndexOf(data[data.Length - 1]));
            // After the trim, "S1\nS2" becomes "S1\n", which splits into just "S1", so the
            // quantity is 1.
            data = tbSerial.Text.TrimEnd('\n').Split('\n');
            // The quantity shown is the number of serials left after the removal.
            tbQuantity.Text = (tbSerial.Text == string.Empty ? 0 : data.Length).ToString();
            // Once no serial is left, the shelf box becomes editable again and turns red.
            if (tbSerial.Text == string.Empty)
            {
                tbShelfId.ReadOnly = false;
                tbShelfId.BackColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Enter in the shelf box passes the trimmed shelf to LoadExistingLocation, then moves
        /// focus to the serial box for scanning.
        /// </summary>
        protected virtual void tbShelfIdKeyDownEnter()
        {
            LoadExistingLocation(tbShelfId.Text.Trim());
            
            tbSerial.Focus();
        }
	}
}
