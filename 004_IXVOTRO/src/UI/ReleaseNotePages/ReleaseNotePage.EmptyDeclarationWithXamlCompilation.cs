using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
    }
}
