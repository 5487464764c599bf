using System.Windows.Forms;

namespace LanraNo.Forms
{
    public class Information : Form
    {
        protected override void Dispose(bool disposed)
        {
        }

    }
}
