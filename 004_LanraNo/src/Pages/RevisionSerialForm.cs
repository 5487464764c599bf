using System;
using LanraNo.Models;

namespace LanraNo.Pages
{
    public class RevisionSerialForm : fBase
    {
        public RevisionSerialForm()
        {
        }

        /// <summary>
        /// Takes the revision line whose serials are entered on this page.
        /// </summary>
        public RevisionSerialForm(RevisionLine revisionLine)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        protected virtual void ControlLoad()
        {
        }

        protected virtual void LoadLineInfo()
        {
        }

        protected virtual void SendSerial()
        {
        }

        protected virtual void LoadExistingLocation(String shelf)
        {
        }

        protected virtual void tbSerialKeyDownEnter()
        {
        }

        protected virtual void btnReadyClick()
        {
        }

        protected virtual void btnRemoveClick()
        {
        }
 
        protected virtual void tbShelfIdKeyDownEnter()
        {
        }
    }
}
