/*
 * Builds the page's header, new-note button and busy overlay in code and binds them, along with
 * the existing search bar, pull-to-refresh view and list, to view model properties by name. No
 * source is given, so every binding resolves against the page's inherited BindingContext. The
 * current Content is then wrapped in a Grid beneath the new controls.
 */
using System;
using IXVOTRO.Messages;
using IXVOTRO.UI.ReleaseNoteViewModels;
using CommunityToolkit.Mvvm.Input;
using Solletia.Basic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using String = System.String;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNotesPage : ContentPage, IDisposable
    {
        private void ApplyBindings()
        {
            // Header
            var backButton = new Button();
            // Using nameof for binding paths makes a renamed view model property a compile error
            // instead of a binding that silently does nothing.
            backButton.SetBinding(Button.CommandProperty, nameof(ReleaseNotesViewModel.BackCommand));

            var searchButton = new Button();
            searchButton.SetBinding(Button.TextColorProperty, nameof(ReleaseNotesViewModel.SearchIconColor));
            searchButton.SetBinding(Button.CommandProperty, nameof(ReleaseNotesViewModel.ShowSearchBarCommand));

            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, nameof(ReleaseNotesViewModel.Title));

            var countLabel = new Label();
            countLabel.SetBinding(Label.TextProperty, nameof(ReleaseNotesViewModel.ReleaseNotesCount));

            var settingsButton = new Button();
            settingsButton.SetBinding(Button.CommandProperty, nameof(ReleaseNotesViewModel.OpenReleaseNotesSettingsCommand));
            // The settings button is shown only while IsDemo is true.
            settingsButton.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNotesViewModel.IsDemo));

            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { backButton, searchButton, titleLabel, countLabel, settingsButton }
            };
            // The header replaces the navigation bar's title area, so it appears only when the
            // page is hosted in a NavigationPage.
            NavigationPage.SetTitleView(this, header);

            // Search
            fro_SearchBar_ReleaseNotes.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNotesViewModel.IsSearchBarVisible), BindingMode.TwoWay);
            fro_SearchBar_ReleaseNotes.SetBinding(SearchBar.TextProperty, nameof(ReleaseNotesViewModel.SearchText), BindingMode.TwoWay);

            // List
            fro_pullToRefresh_ReleaseNotes.SetBinding(RefreshView.IsRefreshingProperty, nameof(ReleaseNotesViewModel.PullToRefreshIsRunning), BindingMode.OneWay);
            fro_pullToRefresh_ReleaseNotes.SetBinding(RefreshView.CommandProperty, nameof(ReleaseNotesViewModel.RefreshCommand));

            fro_SfListView_ReleaseNotes.SetBinding(ItemsView.ItemsSourceProperty, nameof(ReleaseNotesViewModel.ReleaseNote_List));

            // New release note
            var newReleaseNoteButton = new Button();
            newReleaseNoteButton.SetBinding(Button.CommandProperty, nameof(ReleaseNotesViewModel.NewReleaseNoteCommand));

            // Busy state
            var busyOverlay = new BoxView();
            // The overlay and the indicator both follow IsRunning, so they appear and disappear
            // together.
            busyOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNotesViewModel.IsRunning));

            var busyIndicator = new ActivityIndicator();
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(ReleaseNotesViewModel.IsRunning));
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNotesViewModel.IsRunning));

            var layout = new Grid();
            // A Grid without rows or columns stacks all children in one cell, and later children
            // draw on top. While busy, the overlay therefore covers both the content and the
            // button.
            if (Content != null)
            {
                layout.Children.Add(Content);
            }
            layout.Children.Add(newReleaseNoteButton);
            layout.Children.Add(busyOverlay);
            layout.Children.Add(busyIndicator);
            Content = layout;
        }
    }
}
