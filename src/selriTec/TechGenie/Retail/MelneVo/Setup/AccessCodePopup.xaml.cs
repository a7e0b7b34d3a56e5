/*
 * A MetroWindow whose constructor loads its XAML layout and which takes part in MEF composition
 * through IPartImportsSatisfiedNotification; both its import callback and its button click handler
 * have empty bodies.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Windows = System.Windows;
using AppResource = selriTec.TechGenie.Retail.Setup.Utility.Resources.AppResource;
using ApplicationSettings = selriTec.TechGenie.Retail.Setup.Utility.Resources.ApplicationSettings;
using selriTec.TechGenie.Retail.Setup.Logging;
using selriTec.TechGenie.Metro.Controls;

namespace selriTec.TechGenie.Retail.MelneVo.Setup
{
    /// <summary>
    /// Interaction logic for AccessCodePopup.xaml
    /// </summary>
    public partial class AccessCodePopUp : MetroWindow, IPartImportsSatisfiedNotification
    {
        public AccessCodePopUp()
        {
            // InitializeComponent builds the elements declared in the XAML, so it must run before
            // any named element is used.
            this.InitializeComponent(); 
        }

        public void OnImportsSatisfied()
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
