using System.Windows.Forms;
using LanraNo.Pages;
using LanraNo.Models;
using LanraNo.Forms;

namespace LanraNo.Controlls
{
    public abstract class FormManager
    {
        public FormManager()
        {
        }
    }
}
