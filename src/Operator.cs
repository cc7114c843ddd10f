using System.Windows.Forms;

namespace RenlaNex
{
    public class Operator : Form
    {
        public Operator(string caption) { }
    }
}
