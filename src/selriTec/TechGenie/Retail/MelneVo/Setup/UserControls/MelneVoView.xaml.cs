/*
 * Tile dashboard that sizes its tiles in code from GlobalVariables.TileHeight. Every tile gets
 * that height, the PC optimizer and green PC tiles are made wide, and the other six stay square.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using selriTec.TechGenie.Retail.Setup.Utility;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;


namespace selriTec.TechGenie.Retail.MelneVo.Setup.UserControls
{
    /// <summary>
    /// Interaction logic for MelneVoView.xaml
    /// </summary>
    public partial class MelneVoView : UserControl
    {
        public MelneVoView()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the tile elements exist only once it
            // has run.
            SetTileSize();
        }
        private void SetTileSize()
        {
            TilePCOptimizer.Height = TileGreenPC.Height = TileAntispam.Height = TileAntivirus.Height = TileFirewall.Height = TileParental.Height = TileVideos.Height = TileRemote.Height = GlobalVariables.TileHeight;
            // A wide tile spans two squares plus 10; for example, a TileHeight of 100 gives a
            // width of 210.
            TilePCOptimizer.Width = TileGreenPC.Width = GlobalVariables.TileHeight * 2 + 10;
            TileAntispam.Width = TileAntivirus.Width = TileFirewall.Width = TileParental.Width = TileVideos.Width = TileRemote.Width = GlobalVariables.TileHeight;
        }

    }
}
