/*
 * Maps a form id to a new UserControl by matching the form's FormClass, under TorlaNix.Pages,
 * against the full names of registered types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BasePackage.Models;
using System.ComponentModel;

namespace TorlaNix
{
    public static class Classes
    {
        public static List<Type> List = new List<Type>();

        public static void RegisterFormClass(Component FormClass)
        {
            Classes.List.Add(FormClass.GetType());
        }

        /// <summary>
        /// Once types are registered, the id must exist in LocalData.AllForms. The method returns
        /// null when no registered type matches, and a matching type needs a public parameterless
        /// constructor.
        /// </summary>
        public static UserControl CreateClass(int id)
        {
            UserControl vResult = null;

            var _formModel = LocalData.AllForms.FirstOrDefault(f => f.Id == id);

            foreach (var item in Classes.List)
            {
                if (item.FullName == ("TorlaNix.Pages." + _formModel.FormClass) && item.IsClass)
                {
                    vResult = (UserControl)Activator.CreateInstance(item);
                }
            }

            return vResult;


        }  
    }
}
