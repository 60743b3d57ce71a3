/*
 * Creates its own view model at construction and sets that view model's PageIsDisplayed flag to
 * true when the page appears and false when it disappears.
 */
using System;
using IXVOTRO.UI.ReleaseNoteViewModels;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ReleaseNotePage : ContentPage, IDisposable
{
    public ReleaseNotePage()
    {
        InitializeComponent();
        // The appearing and disappearing handlers cast BindingContext to ReleaseNoteViewModel, so
        // assigning any other type here would make those handlers throw.
        BindingContext = new ReleaseNoteViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        (BindingContext as ReleaseNoteViewModel).PageIsDisplayed = true;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        (BindingContext as ReleaseNoteViewModel).PageIsDisplayed = false;
    }
}
