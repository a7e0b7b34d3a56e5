/*
 * Sizes this view's eight feature tiles from GlobalVariables.TileHeight once the control has
 * loaded: two wide tiles and six square ones.
 */
using System.Windows;
using System.Windows.Controls;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls.TotalSecurity
{
    /// <summary>
    /// Interaction logic for TotalSecurityView.xaml
    /// </summary>
    public partial class TotalSecurityView : UserControl
    {
        public TotalSecurityView()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(TotalSecurityView_Loaded);
        }

        void TotalSecurityView_Loaded(object sender, RoutedEventArgs e)
        {
            SetTileSize();
        }

        void SetTileSize()
        {
            TilePCOptimizer.Height = TileGreenPC.Height = TileAntispam.Height = TileAntivirus.Height = TileFirewall.Height = TileParental.Height = TileVideos.Height = TileRemote.Height = GlobalVariables.TileHeight;
            // A wide tile spans two square tiles plus a 10-unit gap; with a TileHeight of 100 it
            // becomes 210 wide.
            TilePCOptimizer.Width = TileGreenPC.Width = (GlobalVariables.TileHeight * 2) + 10;
            // The remaining six tiles stay square, with width equal to TileHeight.
            TileAntispam.Width = TileAntivirus.Width = TileFirewall.Width = TileParental.Width = TileVideos.Width = TileRemote.Width = GlobalVariables.TileHeight;
        }
    }
}
