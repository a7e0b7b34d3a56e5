using System.Windows.Controls;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls
{
    /// <summary>
    /// Interaction logic for Progress.xaml
    /// </summary>
    public partial class Progress : UserControl
    {
        public Progress()
        {
            // There is no logic here; the content is defined in the XAML.
            this.InitializeComponent();
        }
    }
}
