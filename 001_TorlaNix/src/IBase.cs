/*
 * Declares members for receiving a state object, handling key events and showing a form.
 */
using System.Windows.Forms;

namespace TorlaNix
{
    public interface IBase
    {
        void UtilizeState(object state);
        void OnKeyDown(object sender, KeyEventArgs e);
        void OnKeyPress(object sender, KeyPressEventArgs e);
        void DoShowForm();
    }
}
