/*
 * Frame subclass that adds no members of its own.
 */
using Xamarin.Forms;

namespace IXVOTRO.Controls.ZalvonoFrame
{
    public class Zalvono_Frame : Frame
    {
    }
}
