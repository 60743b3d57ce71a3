/*
 * SfNumericUpDown subclass that adds no members of its own to the control.
 */
using Syncfusion.SfNumericUpDown.XForms;

namespace IXVOTRO.Controls.Zalvono_NumericUpDown
{
    public class Zalvono_NumericUpDown : SfNumericUpDown
    {
      
    }
}
