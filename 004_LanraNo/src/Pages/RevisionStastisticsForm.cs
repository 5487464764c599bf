using System;
using System.Windows.Forms;

namespace TorlaNix.Pages
{
    public class RevisionStastisticsForm : fBase
    {
        public RevisionStastisticsForm()
        {
        }

        protected override void Dispose(bool disposed)
        {
        }

        /// <summary>
        /// Hides fBase.UtilizeState instead of overriding it; it runs only when called through a
        /// RevisionStastisticsForm reference.
        /// </summary>
        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void ControlLoad()
        {
        }

        protected virtual void LoadFormResources()
        {
        }

        protected virtual void btnBackClick()
        {
        }
    }
}
