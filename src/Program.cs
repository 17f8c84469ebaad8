using System;
using System.Windows.Forms;

namespace PolyEngine
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The wizard hides itself once a project opens; the engine window ends the program.
            Application.Run(new StartupWizard());
        }
    }
}
