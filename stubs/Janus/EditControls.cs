// Stand-in for Janus.Windows.GridEX.EditControls (a commercial control library that is not served):
// EditBase and EditBox as plain TextBox controls, which give every member TextBoxFormat and
// DecimalEditBox call (Text, SelectionStart, SelectionLength, SelectAll, OnKeyDown).
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    public class EditBase : TextBox
    {
    }

    public class EditBox : EditBase
    {
    }
}
