/*
 * Same tile grid as the absolute view, but sizing waits for the Loaded event instead of running in
 * the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls.AntiVirus
{
    /// <summary>
    /// Interaction logic for AntiVirusView.xaml
    /// </summary>
    public partial class AntiVirusView
    {

        public AntiVirusView()
        {
            InitializeComponent();
            // The handler resizes the tiles each time the view raises Loaded, which can happen
            // more than once if it is re-added to the visual tree.
            Loaded += AntiVirusView_Loaded;
        }

        void AntiVirusView_Loaded(object sender, RoutedEventArgs e)
        {
            SetTileSize();
        }
        private void SetTileSize()
        {
            TilePCOptimizer.Height = TileGreenPC.Height = TileAntispam.Height = TileAntivirus.Height = TileFirewall.Height = TileParental.Height = TileVideos.Height = TileRemote.Height = GlobalVariables.TileHeight;
            // Wide tiles are twice the tile height plus 10, so 120 gives 250; the other six tiles
            // stay square.
            TilePCOptimizer.Width = TileGreenPC.Width = (GlobalVariables.TileHeight * 2) + 10;
            TileAntispam.Width = TileAntivirus.Width = TileFirewall.Width = TileParental.Width = TileVideos.Width = TileRemote.Width = GlobalVariables.TileHeight;
        }
    }
}
