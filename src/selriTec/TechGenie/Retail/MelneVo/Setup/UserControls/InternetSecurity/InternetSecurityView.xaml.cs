/*
 * Sizes the eight tiles of this view from GlobalVariables.TileHeight. Unlike the sibling views, it
 * defers sizing until the Loaded event instead of doing it in the constructor. SetTileSize only
 * assigns fixed values, so running it again on a later Loaded gives the same result.
 */
using System.Windows;
using System.Windows.Controls;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls.InternetSecurity
{
    /// <summary>
    /// Interaction logic for InternetSecurityView.xaml
    /// </summary>
    public partial class InternetSecurityView : UserControl
    {
        public InternetSecurityView()
        {
            InitializeComponent();
            // Loaded can fire more than once, for example when the control is re-added to the
            // visual tree. Each time, the tiles get the same sizes.
            Loaded += new RoutedEventHandler(InternetSecurityView_Loaded);

        }

        void InternetSecurityView_Loaded(object sender, RoutedEventArgs e)
        {
            SetTileSize();
        }

        private void SetTileSize()
        {
            TilePCOptimizer.Height = TileGreenPC.Height = TileAntispam.Height = TileAntivirus.Height = TileFirewall.Height = TileParental.Height = TileVideos.Height = TileRemote.Height = GlobalVariables.TileHeight;

            // Wide tiles are twice TileHeight plus 10. For example, a TileHeight of 100 gives 210.
            TilePCOptimizer.Width = TileGreenPC.Width = (GlobalVariables.TileHeight * 2) + 10;

            // The six small tiles are square.
            TileAntispam.Width = TileAntivirus.Width = TileFirewall.Width = TileParental.Width = TileVideos.Width = TileRemote.Width = GlobalVariables.TileHeight;
        }
    }
}
