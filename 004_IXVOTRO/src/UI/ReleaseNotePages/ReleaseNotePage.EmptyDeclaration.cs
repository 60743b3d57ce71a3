namespace IXVOTRO.UI.ReleaseNotePages
{
    using System;
    using Xamarin.Forms;

    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
    }
}
