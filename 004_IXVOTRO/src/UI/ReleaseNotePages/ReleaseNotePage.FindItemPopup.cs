/*
 * Wires the find-item popup to view-model properties: its header title, plus a combo box whose
 * item list and selected search key are bound both ways.
 */
namespace IXVOTRO.UI.ReleaseNotePages;

using System;
using IXVOTRO.UI.ReleaseNoteViewModels;
using CommunityToolkit.Mvvm.Input;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Internals;


public partial class ReleaseNotePage : ContentPage, IDisposable
{
    private void BindFindItemPopup(SfPopupLayout findItemPopup)
    {
        findItemPopup.PopupView.SetBinding(
            PopupView.HeaderTitleProperty,
            new Binding(nameof(ReleaseNoteViewModel.FindItemPopupTitle)));

        // Each time this template is instantiated, the factory builds a new combo box with its own
        // bindings, resolved against the inherited binding context.
        findItemPopup.PopupView.ContentTemplate = new DataTemplate(() =>
        {
            var searchKeyComboBox = new SfComboBox();
            searchKeyComboBox.SetBinding(
                SfComboBox.DataSourceProperty,
                new Binding(nameof(ReleaseNoteViewModel.PreferredSearchKey_List), BindingMode.TwoWay));
            // Two-way, so a pick in the box writes back to SelectedSearchKey.
            searchKeyComboBox.SetBinding(
                SfComboBox.SelectedItemProperty,
                new Binding(nameof(ReleaseNoteViewModel.SelectedSearchKey), BindingMode.TwoWay));
            return searchKeyComboBox;
        });
    }
}
