/*
 * Checks that Classes.CreateClass turns an entry of LocalData.AllForms into an instance of the
 * class named by FormClass, both for a base page and for a custom page marked IsCustom.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BasePackage.Models;
using TorlaNix.Pages;
using Xunit;

namespace TorlaNix.Tests
{
    public class ClassesTests
    {
        [Fact]
        public void CreateClassGivesThePageTheFormsListNamesAndACustomPageWhenNamed()
        {
            // With this false, page constructors such as RevisionEntryForm's skip their runtime
            // setup, so pages can be built in the test.
            LocalData.IsApplicationRunning = false;
            // As Program.Main does: the CustomPackage pages first, then the BasePackage ones.
            Classes.List.Clear();
            foreach (var assembly in new[] { typeof(SaleDocumentFormCustom).Assembly, typeof(Classes).Assembly })
                Classes.List.AddRange(assembly.GetTypes().Where(t => typeof(UserControl).IsAssignableFrom(t)));
            LocalData.AllForms.Clear();
            LocalData.AllForms.Add(new FormModel { Id = 5, Caption = "Изписване", FormClass = "GetSalesForm" });
            LocalData.AllForms.Add(new FormModel { Id = 7, Caption = "Изписване", FormClass = "SaleDocumentFormCustom", IsCustom = 1 });

            // Id 5 names GetSalesForm and Id 7 names SaleDocumentFormCustom with IsCustom 1; each
            // id must yield exactly that type.
            Assert.IsType<GetSalesForm>(Classes.CreateClass(5));
            Assert.IsType<SaleDocumentFormCustom>(Classes.CreateClass(7));
        }
    }
}
