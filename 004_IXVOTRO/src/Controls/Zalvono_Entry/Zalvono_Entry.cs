/*
 * Entry subclass with no added members; EntryCompleteBehavior attaches only to this type.
 */
using Xamarin.Forms;

namespace IXVOTRO.Controls.Zalvono_Entry
{
    public class Zalvono_Entry : Entry
    {
    }
}
