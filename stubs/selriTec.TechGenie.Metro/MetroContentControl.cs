// Stand-in for the maker's Metro control library, which can't be had here: a plain ContentControl with
// no look or behaviour of its own. The main window's content host set only what ContentControl has.
using System.Windows.Controls;

namespace selriTec.TechGenie.Metro.Controls
{
    public class MetroContentControl : ContentControl
    {
    }
}
