/*
 * Sizes this view's eight tiles from GlobalVariables.TileHeight when the view is constructed.
 * SetTileSize must run after InitializeComponent, because the tile elements it sets only exist
 * after that call.
 */
using System.Windows;
using System.Windows.Controls;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace TechGenieSetup.UserControls.PCOptimizerPro
{
    /// <summary>
    /// Interaction logic for PCOptimizerProView.xaml
    /// </summary>
    public partial class PCOptimizerProView : UserControl
    {
        public PCOptimizerProView()
        {
            InitializeComponent();
            SetTileSize();
        }
        private void SetTileSize()
        {
            TilePCOptimizer.Height = TileGreenPC.Height = TileAntispam.Height = TileAntivirus.Height = TileFirewall.Height = TileParental.Height = TileVideos.Height = TileRemote.Height = GlobalVariables.TileHeight;

            // These two tiles are double-wide. For example, a TileHeight of 150 gives (150 * 2) +
            // 10 = 310.
            TilePCOptimizer.Width = TileGreenPC.Width = (GlobalVariables.TileHeight * 2) + 10;

            // The other six tiles stay square, so their width equals TileHeight.
            TileAntispam.Width = TileAntivirus.Width = TileFirewall.Width = TileParental.Width = TileVideos.Width = TileRemote.Width = GlobalVariables.TileHeight;
        }
    }
}
