// Stand-in, compiled only off Windows, for the framework's PrintPreviewDialog under its own full
// name, so the program's printPreviewDialog1 (ZensaTo.Designer.cs) is one of these. .NET's dialog holds a
// ToolStrip at Controls[1] whose first item is its Print button, and the program swaps that button
// for its own, which asks for a printer and starts the page count again (ZensaTo.Transfer.cs). Mono's dialog
// has a ToolBar at Controls[0] and the preview at [1], so the swap failed on a cast. This one hides
// Mono's Print button and puts a ToolStrip with a Print button at Controls[1].
extern alias FrameworkForms;

namespace System.Windows.Forms
{
    class PrintPreviewDialog : FrameworkForms::System.Windows.Forms.PrintPreviewDialog
    {
        public PrintPreviewDialog()
        {
            ((ToolBar)Controls[0]).Buttons[0].Visible = false;
            var arac = new ToolStrip();
            arac.Dock = DockStyle.Bottom;
            arac.Items.Add(new ToolStripButton("Print"));
            Controls.Add(arac);
            Controls.SetChildIndex(arac, 1);
        }
    }
}
