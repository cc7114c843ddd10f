// Stand-in for how a Label draws its text on Windows, compiled into the program only off Windows (the
// csproj takes ../stubs/**/*.cs there). The program declares its labels as a plain `Label` inside the
// RenlaNex namespaces, so that name binds to this class; a Windows build uses the framework's Label.
// Windows draws a label's text clipped at its edges when the text needs no wrapping; Mono's Label lays
// out whole lines only (StringFormatFlags.LineLimit), so a line a little taller than the label, such as
// the weight display's product name, is not drawn at all. This Label takes that flag off.
using System.Drawing;
using System.Reflection;

namespace RenlaNex
{
    public class Label : System.Windows.Forms.Label
    {
        public Label()
        {
            var format = (StringFormat)typeof(System.Windows.Forms.Label).GetField("string_format", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            format.FormatFlags &= ~StringFormatFlags.LineLimit;
        }
    }
}
