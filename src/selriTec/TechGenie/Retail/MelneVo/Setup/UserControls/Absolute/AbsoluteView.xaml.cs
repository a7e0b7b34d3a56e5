/*
 * Tile dashboard view whose tiles are all sized once, in the constructor, from the shared tile
 * height.
 */
using System.Windows.Controls;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls.Absolute
{
    /// <summary>
    /// Interaction logic for AbsoluteView.xaml
    /// </summary>
    public partial class AbsoluteView
    {

        public AbsoluteView()
        {
            InitializeComponent();
            SetTileSize();
            
        }
        private void SetTileSize()
        {
            // Every tile gets the shared height; the two wide tiles span two squares plus a
            // 10-pixel gap, so a TileHeight of 150 makes them 310 wide.
            TilePCOptimizer.Height = TileGreenPC.Height = TileAntispam.Height = TileAntivirus.Height = TileFirewall.Height = TileParental.Height = TileVideos.Height = TileRemote.Height = GlobalVariables.TileHeight;
            TilePCOptimizer.Width = TileGreenPC.Width = (GlobalVariables.TileHeight * 2) + 10;
            TileAntispam.Width = TileAntivirus.Width = TileFirewall.Width = TileParental.Width = TileVideos.Width = TileRemote.Width = GlobalVariables.TileHeight;
        }
    }
}
