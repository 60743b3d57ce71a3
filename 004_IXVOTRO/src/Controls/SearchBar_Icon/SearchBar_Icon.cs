/*
 * A SearchBar subtype that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace IXVOTRO.Controls.SearchBar_Icon
{
    public class SearchBar_Icon : SearchBar
    {
        public SearchBar_Icon() : base()
        {
        }
    }
}
