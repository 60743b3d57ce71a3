/*
 * Code-behind for a XAML-defined release note list item view; its constructor only loads the
 * compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Controls.ReleaseNoteListItemControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNoteListItemControl : ContentView
    {
        public ReleaseNoteListItemControl()
        {
            InitializeComponent();
        }
    }
}
