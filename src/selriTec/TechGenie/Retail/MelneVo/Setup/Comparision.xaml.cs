/*
 * Shows the setup comparison window, sized relative to the primary screen, and fills its list with
 * the setup entries when it is constructed. OnImportsSatisfied is the composition callback and
 * does nothing.
 */
using selriTec.TechGenie.Metro.Controls;
using System.ComponentModel.Composition;
using selriTec.TechGenie.Retail.Setup.Bll;
using selriTec.TechGenie.Retail.Setup.Utility;
using System.Windows;
using System.Windows.Controls;

namespace selriTec.TechGenie.Retail.MelneVo.Setup
{
    [PartMetadata("Catalog", "TechGenie.Setup")]
    public partial class Comparision : MetroWindow, IPartImportsSatisfiedNotification
    {
        public Comparision()
        {
            InitializeComponent();
            // Grid and window share a height of 200 below the stored screen height and a width of
            // 400 below the maximized primary screen width.
            this.grdmain.Height = this.Height = GlobalVariables.ScreenHeight - 200;
            this.grdmain.Width = this.Width = SystemParameters.MaximizedPrimaryScreenWidth - 400;
            // Binds the list control to the collection view returned by
            // Setups.GetSetupListCollectionView.
            listSetupModule.ItemsSource = Setups.GetSetupListCollectionView();
        }

        public void OnImportsSatisfied()
        {

        }
    }
}
