/*
 * Routes barcode scans to this page's view model. The constructor and OnAppearing both point the
 * broadcaster's static scan callback at ManageScan. On appearing, the view model is also handed
 * the broadcaster's register and unregister receiver actions. On disappearing, the same method is
 * called with no arguments.
 */
using IXVOTRO.Models.Common.SerialNumbers;
using IXVOTRO.UI.Common.Templates;
using IXVOTRO.ViewModels.CommonPages.SerialNumbers;
using IXVOTRO.Web.Responses.Results;
using Solletia.OBERON.Shared.Devices.Mobile.Scanner;
using Solletia.OBERON.Shared.Devices.Scanner;
using Solletia.OBERON.ViewModels.Framework.Input.Validations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductionNumbersPage : ContentPage
    {
		/// <summary>
		/// ScanResultAction is a single static slot; the page that last appeared takes all scans.
		/// </summary>
		public ProductionNumbersPage()
        {
            // The lambda below reads and casts BindingContext at each scan, so it must be a
            // ProductionNumbersPageViewModel whenever a scan arrives.
            BindingContext = new ProductionNumbersPageViewModel(Navigation);
            //Scanner part
            ScannerBroadcaster.ScanResultAction = (barcode) => ((ProductionNumbersPageViewModel)BindingContext).ManageScan(barcode);

            InitializeComponent();
        }

        /// <summary>
        /// Reassigning here takes the static slot back after another page claimed it while this one
        /// was hidden.
        /// </summary>
        protected override void OnAppearing()
        {
            //Scanner part
            ScannerBroadcaster.ScanResultAction = (barcode) => ((ProductionNumbersPageViewModel)BindingContext).ManageScan(barcode);
            ((ProductionNumbersPageViewModel)BindingContext)?.UpdateScannerRegistrationAction(ScannerBroadcaster.RegisterReceivers, ScannerBroadcaster.UnregisterReceivers);
        }

        /// <summary>
        /// ScanResultAction is left pointing at this page, so scans can still reach this view model
        /// until another page reassigns it.
        /// </summary>
        protected override void OnDisappearing()
        {
            //Scanner part
            ((ProductionNumbersPageViewModel)BindingContext)?.UpdateScannerRegistrationAction();
        }
    }
}
