// Stand-in for Microsoft.CompactFramework.Design.DesktopCompatibleAttribute, a designer hint of the
// .NET Compact Framework; it changes nothing at run time.
using System;

namespace Microsoft.CompactFramework.Design
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DesktopCompatibleAttribute : Attribute
    {
        public DesktopCompatibleAttribute(bool desktopCompatible)
        {
        }
    }
}
