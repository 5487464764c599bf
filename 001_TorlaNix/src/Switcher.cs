using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using TorlaNix.Pages;

namespace TorlaNix
{
    /// <summary>
    /// A static Switcher class that handle all navigations. It allows other elements
    /// of the program to easily change windows (pages) by simply calling one of its 
    /// static functions.
    /// </summary>

    static public class Switcher
    {
        /// <summary>
        /// Must be assigned before any Switcher call; every method here goes through it.
        /// </summary>
        static public PageSwitcher pageSwitcher; // Our global page switcher.

        static public bool isMinimizing()
        {
            return pageSwitcher.isMinimizing();
        }

        /// <summary>
        /// Navigates simply to a new page.
        /// </summary>
        /// <param name="newPage"></param>
        static public void Switch(UserControl newPage, UserControl currentPage)
        {
            // The page is navigated to first, so DoShowForm runs on a page that is already on
            // screen.
            pageSwitcher.NavigateNew(newPage,currentPage);
            // Only pages implementing IBase get the DoShowForm call; the id-based and
            // state-passing overloads never make it.
            if (newPage is IBase)
                (newPage as IBase).DoShowForm();
        }

        static public void Switch(int Id, UserControl currentPage)
        {
            // The page is built from a numeric id by Classes.CreateClass, so callers need not
            // reference the page type.
            UserControl newPage = Classes.CreateClass(Id);
            pageSwitcher.NavigateNew(newPage,currentPage);
        }

        /// <summary>
        /// Navigates to a new page and passes a parameter to it.
        /// </summary>
        /// <param name="newPage"></param>
        /// <param name="state"></param>
        static public void Switch(UserControl newPage, object state)
        {
            // Uses Navigate rather than NavigateNew, so the state object reaches the new page.
            pageSwitcher.Navigate(newPage, state);
        }

        static public void Minimize(Control Sender)
        {
            pageSwitcher.MinimizeIt(Sender);
        }

        static public InputPanel AppKeyboard()
        {
            return pageSwitcher.GetAppKeyboard();
        }
    }

}
