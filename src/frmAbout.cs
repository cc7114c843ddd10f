using System.Windows.Forms;

namespace RenlaNex
{
    public class frmAbout : Form
    {
    }
}
