/*
 * Builds the page from its XAML at runtime and copies its named elements into the page's fields so
 * that code can reach them.
 */
using System;
using IXVOTRO.UI.ReceiveNoteViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ReceiveNotesPage : ContentPage, IDisposable
{
    private void __InitComponentRuntime()
    {
        // Must run first, because the names only exist in the page's name scope once the XAML has
        // been loaded.
        global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ReceiveNotesPage));
        // Each cast throws if the XAML element under that name is of another type.
        ReceiveNotes = (global::Xamarin.Forms.ContentPage)global::Xamarin.Forms.NameScopeExtensions.FindByName(this, "ReceiveNotes");
        fro_SearchBar_ReceiveNotes = (global::Xamarin.Forms.SearchBar)global::Xamarin.Forms.NameScopeExtensions.FindByName(this, "fro_SearchBar_ReceiveNotes");
        fro_pullToRefresh_ReceiveNotes = (global::Xamarin.Forms.RefreshView)global::Xamarin.Forms.NameScopeExtensions.FindByName(this, "fro_pullToRefresh_ReceiveNotes");
        fro_SfListView_ReceiveNotes = (global::Xamarin.Forms.CollectionView)global::Xamarin.Forms.NameScopeExtensions.FindByName(this, "fro_SfListView_ReceiveNotes");
    }
}
