/*
 * Splits the usable screen width evenly among four progress paths when the control is created.
 */
using System.Windows;
using System.Windows.Controls;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls
{
    /// <summary>
    /// Interaction logic for InstallationProgress.xaml
    /// </summary>
    public partial class InstallationProgress : UserControl
    {
        public InstallationProgress()
        {
            this.InitializeComponent();
            // For example, a screen width of 1920 gives (1920 - 30 - 200) / 4 = 422.5 per path.
            path1.Width = path2.Width = path3.Width = path4.Width = (SystemParameters.MaximizedPrimaryScreenWidth - 30 - 200) / 4;

        }
    }
}
