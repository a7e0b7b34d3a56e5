/*
 * Hosts the product comparison window and sizes it to the screen when constructed.
 * OnImportsSatisfied is the composition callback and does no work.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using selriTec.TechGenie.Metro.Controls;
using selriTec.TechGenie.Retail.Setup.Utility;

namespace TechGenieSetup
{
    [PartMetadata("Catalog", "TechGenie.Setup")]
    public partial class ProductComparision : MetroWindow, IPartImportsSatisfiedNotification
    {
        public ProductComparision()
        {
            InitializeComponent();

            // A chained assignment gives the grid and the window the same height, 100 less than
            // the stored screen height, and the width of the maximized primary screen.
            this.grdmain.Height = this.Height = GlobalVariables.ScreenHeight - 100;
            this.grdmain.Width = this.Width = SystemParameters.MaximizedPrimaryScreenWidth;
        }

        public void OnImportsSatisfied()
        {

        }
    }
}
