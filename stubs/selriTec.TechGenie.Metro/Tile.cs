// Stand-in for the maker's Metro control library, which can't be had here: a plain Button with
// no look or behaviour of its own. The product pages' feature tiles set only what Button has.
using System.Windows.Controls;

namespace selriTec.TechGenie.Metro.Controls
{
    public class Tile : Button
    {
    }
}
