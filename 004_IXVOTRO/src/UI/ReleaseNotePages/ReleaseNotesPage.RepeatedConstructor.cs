/*
 * Builds the release notes page from XAML that is compiled at build time.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ReleaseNotesPage : ContentPage, IDisposable
{
    public ReleaseNotesPage()
    {
        // Creates the XAML-defined controls; named elements stay null until this call.
        InitializeComponent();
    }
}
