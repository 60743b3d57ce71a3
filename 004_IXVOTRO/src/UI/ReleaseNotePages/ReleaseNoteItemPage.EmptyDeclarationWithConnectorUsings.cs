using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.WebServiceConnector;
using IXVOTRO.WebServiceConnector.Helpers;

using IXVOTRO.ViewModel;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNoteItemPage : ContentPage, IDisposable
    {
    }
}
