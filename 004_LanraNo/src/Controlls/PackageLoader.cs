using System;
using System.Windows.Forms;

namespace LanraNo.Controlls
{
    public abstract class PackageLoader
    {
        /// <summary>
        /// Get-only static auto-property: it can be assigned only in a static initializer or static
        /// constructor of PackageLoader; with neither, it stays false.
        /// </summary>
        public static Boolean IsThereCustomPackage
        {
            get;
        }

        public PackageLoader()
        {
        }
    }
}
