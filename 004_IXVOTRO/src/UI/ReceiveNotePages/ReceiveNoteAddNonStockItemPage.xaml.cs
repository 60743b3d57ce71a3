/*
 * A Xamarin.Forms page that creates its own view model, binds to it and passes its appearing and
 * disappearing events on to it, discarding any exception the view model throws.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.Helpers;
using IXVOTRO.UI.ReceiveNoteViewModels;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNoteAddNonStockItemPage : ContentPage
    {
        private ReceiveNoteAddNonStockItemViewModel lc_VM;
        public ReceiveNoteAddNonStockItemPage()
        {
            InitializeComponent();
            // One view model instance serves the page for its whole life, so every later
            // appearance reuses the same state.
            lc_VM = new ReceiveNoteAddNonStockItemViewModel();
            BindingContext = lc_VM;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Base handling runs first, so the page still appears even if the view model throws.
            try
            {
                lc_VM.OnAppearing();
            }
            catch (Exception)
            {
                return;
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                lc_VM.OnDisappearing();
            }
            catch (Exception)
            {
                return;
            }
        }
    }
}
