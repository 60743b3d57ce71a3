/*
 * Shows a Xamarin.Forms page for picking from a list of stock document items, which it hands to a
 * view model that becomes the page's binding context.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.CommonViewModels.StockDocumentItemPicker;
using Solletia.OBERON.Stock.StockDocumentItems;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.StockDocumentItemPicker;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockDocumentItemPickerPage : ContentPage
{
    private const string CONST_ClassName = "StockDocumentItemPickerPage";
    private AppEngine.AppEngine _AppEngine;
    private StockDocumentItemPickerViewModel lc_VM;
    public StockDocumentItemPickerPage(List<StockDocumentItem> u_StockDocumentItems)
    {
        try
        {
            InitializeComponent();

            // Resolved here so later constructor failures can be reported through TrackError.
            _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

            lc_VM = new StockDocumentItemPickerViewModel(u_StockDocumentItems); ;

            BindingContext = lc_VM;
        }
        catch (Exception ex)
        {
            _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
        }
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }

    protected override bool OnBackButtonPressed()
    {
        // The pop is queued on the main thread because navigation must run on the UI thread.
        Device.BeginInvokeOnMainThread(async () =>
        {
            if (Navigation.NavigationStack.Count > 0)
            {
                await Navigation.PopAsync();
            }
        });

        // Returning true marks the press as handled, so the default back navigation does not also
        // run.
        return true;
    }
}
