// Stand-in for the outside NeoTabControlLibrary: a page of a NeoTabWindow; its Text is the tab's caption.
using System.ComponentModel;
using System.Windows.Forms;

namespace NeoTabControlLibrary
{
    public class NeoTabPage : Panel
    {
        public string ToolTipText { get; set; }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                Parent?.Invalidate();
            }
        }
    }
}
