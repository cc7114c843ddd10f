// Stand-in, compiled only off Windows, for the framework's PrintDocument under its own full name, so
// the program's printDocument_Rapor (ZensaTo.Designer.cs) is one of these. Mono never fills
// PageSettings.PrintableArea (it stays empty, and Clone drops it), while the report pages
// (ZensaTo.PrintLists.cs, ZensaTo.PrintReport.cs) end a page at PrintableArea.Height: every page would hold one row and the job
// would stop after the first. Before each page this sets the printable area to the paper, turned
// for landscape; Mono knows no hard margins of a printer. On a printer's page (not the preview),
// libgdiplus places and sizes text in points while the page unit is 1/100 inch, so text came out
// 100/72 too large and too far out; the report pages draw only text, so such a page is scaled by 72/100.
// Mono's print preview leaves its preview controller on the document, where .NET puts the old one
// back: a Print after a preview drew into the preview again and reached no printer. A job started
// with the controller of the last preview gets a standard controller.
extern alias FrameworkDrawing;
using System.Reflection;

namespace System.Drawing.Printing
{
    class PrintDocument : FrameworkDrawing::System.Drawing.Printing.PrintDocument
    {
        private PrintController onizleme;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            if (PrintController == onizleme)
                PrintController = new StandardPrintController();
            base.OnBeginPrint(e);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            onizleme = PrintController.IsPreview ? PrintController : null;
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            var paper = e.PageSettings.PaperSize;
            var area = e.PageSettings.Landscape ? new RectangleF(0, 0, paper.Height, paper.Width) : new RectangleF(0, 0, paper.Width, paper.Height);
            typeof(PageSettings).GetField("printableArea", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(e.PageSettings, area);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            if (PrintController.IsPreview)
            {
                base.OnPrintPage(e);
                return;
            }
            // The printer's Graphics serves every page of the job: the scale must not add up.
            var state = e.Graphics.Save();
            e.Graphics.ScaleTransform(0.72f, 0.72f);
            base.OnPrintPage(e);
            e.Graphics.Restore(state);
        }
    }
}
