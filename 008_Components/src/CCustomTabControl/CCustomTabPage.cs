/*
 * Declares enums naming a left or right edge and four tab categories.
 */
using System.Windows.Forms;

namespace Components.CCustomTabControl
{
    public enum EDGE
    {
        LEFT_EDGE,
        RIGHT_EDGE
    }

    public enum TabCategorize
    {
        OwnPBX,
        MyList,
        NetworkPBX,
        None
    }
}
