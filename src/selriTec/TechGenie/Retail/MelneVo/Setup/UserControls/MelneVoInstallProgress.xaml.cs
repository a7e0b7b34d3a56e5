using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using selriTec.TechGenie.Retail.Setup.Logging;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls
{
    /// <summary>
    /// Interaction logic for MelneVoInstallProgress.xaml
    /// </summary>
    public partial class MelneVoInstallProgress : UserControl
    {
        /// <summary>
        /// Builds the XAML tree only. The control has no logic of its own, so any progress display
        /// is driven from outside.
        /// </summary>
        public MelneVoInstallProgress()
        {
            this.InitializeComponent(); //Initializing component for install progress
        }
        
    }
}
