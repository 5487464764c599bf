// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the handheld's soft keyboard (.NET Compact Framework).
// A desktop has a real keyboard, so the panel only remembers whether it was asked to show.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}
