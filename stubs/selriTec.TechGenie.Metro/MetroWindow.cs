// Stand-in for the maker's Metro control library, which can't be had here: a plain Window with
// no look or behaviour of its own. The setup's windows set only what Window has.
using System.Windows;

namespace selriTec.TechGenie.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
