using System.Windows.Forms;

namespace RenlaNex
{
    public class DP401SplashScreen : Form
    {
    }
}
