using System;

namespace LanraNo.Pages
{
    public class StastisticsForm : fBase
    {
        public StastisticsForm()
        {
        }

        /// <summary>
        /// Takes the document type from the caller; the parameterless constructor does not.
        /// </summary>
        public StastisticsForm(Int32 DocumentType)
        {
        }

        /// <summary>
        /// Hides fBase.UtilizeState; it runs only through a StastisticsForm reference.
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

        protected virtual void btnGetAllStatsClick()
        {
        }

        protected virtual void btnBackClick()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
