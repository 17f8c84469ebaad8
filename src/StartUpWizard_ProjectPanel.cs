/*
 * Builds one list row showing a project's name, info, Load and Delete buttons.
 */
using System.Windows.Forms;

namespace PolyEngine
{
    public partial class StartUpWizard_ProjectPanel: UserControl
    {
        public StartUpWizard_ProjectPanel()
        {
            InitializeComponent();
        }
    }
}
