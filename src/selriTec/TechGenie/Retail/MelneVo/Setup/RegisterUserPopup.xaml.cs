/*
 * A popup window that only loads its markup; the composition import callback is an empty hook and
 * changes nothing after imports are satisfied.
 */
using System.Windows;
using selriTec.TechGenie.Metro.Controls;

namespace selriTec.TechGenie.Retail.MelneVo.Setup
{
    public partial class RegisterUserPopup : MetroWindow, System.ComponentModel.Composition.IPartImportsSatisfiedNotification
    {
        public RegisterUserPopup()
        {
            InitializeComponent();
        }

        public void OnImportsSatisfied()
        {
        }        
    }
}
