using System;
using System.Windows.Forms;
using LanraNo;
using LanraNo.Models;
using LanraNo.Controlls;

namespace LanraNo.Pages
{
    // Форма за вход в програмата.
    public class LoginForm : fBase
    {
        public LoginForm()
        {
        }

        protected virtual void ControlLoad()
        {
        }

        public void UtilizeState(System.Object parameter)
        {
        }

        protected virtual void CheckLogIn()
        {
        }

        protected virtual void LanguagesLoad()
        {
        }

        protected virtual void btnLoginClick()
        {
        }

        protected virtual void cmbBGroupsSelectedIndexChanged()
        {
        }

        protected virtual void cmbUsersSelectedIndexChanged()
        {
        }

        protected virtual void btnSettingsClick()
        {
        }

        protected virtual void cmbLangSelectedIndexChanged()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

    }
}
