namespace LanraNo.Pages
{
    public class RevisionEntryForm : fBase
    {
        public RevisionEntryForm()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        protected virtual void Search()
        {
        }

        /// <summary>
        /// Takes a RevisionHeader from the Revision namespace, not a DocumentHeader.
        /// </summary>
        protected virtual void ShowDocumentInCatalog(LanraNo.Models.Revision.RevisionHeader result)
        {
        }

        protected virtual void btnPrevClick()
        {
        }

        protected virtual void btnNextClick()
        {
        }

        protected virtual void btnBackClick()
        {
        }
    }
}
