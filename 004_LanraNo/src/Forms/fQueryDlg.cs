using System.Windows.Forms;

namespace LanraNo.Forms
{
    public class fQueryDlg : Form
    {
        protected override void Dispose(bool disposed)
        {
        }

    }
}
