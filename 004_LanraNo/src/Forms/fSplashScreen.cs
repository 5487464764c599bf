using System.Windows.Forms;

namespace LanraNo.Forms
{
    public class fSplashScreen : Form
    {
        protected override void Dispose(bool disposed)
        {
        }

    }
}
