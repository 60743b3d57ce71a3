/*
 * Code-behind for a Xamarin.Forms inventory page where a stock card's physical amount is counted
 * and entered. The constructor builds the XAML, gives the units combo box its row template,
 * resolves the app engine through DependencyService and binds a new InventoryViewModel. Appearing
 * and disappearing are forwarded to the view model. Picking a unit changes how many decimals the
 * amount entry accepts and recomputes the shown amount from the selected card or variant. Handlers
 * report errors through TrackError rather than rethrowing, and Dispose releases the view model
 * once.
 */
using IXVOTRO.UI.InventoryViewModels;
using Solletia.OBERON.Shared.Common.Units;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppEngine = IXVOTRO.AppEngine.AppEngine;

namespace IXVOTRO.UI.InventoryPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InventoryPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Prefix for the messages passed to TrackError, so each logged error names this page.
        /// </summary>
        private const string CONST_ClassName = "InventoryPage";

        private AppEngine.AppEngine _AppEngine;
        /// <summary>
        /// One view model per page instance; it serves as the BindingContext and is disposed in
        /// Dispose(bool).
        /// </summary>
        private InventoryViewModel _InventoryViewModel;

        #region Constructors

        public InventoryPage()
        {
            try
            {
                InitializeComponent();
                // The units' rows of the drop-down (InventoryPage.UnitTemplate).
                fro_combobox_Units.ItemTemplate = CreateUnitItemTemplate();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();
                // The view model is created before it is set as BindingContext, so the XAML
                // bindings resolve against a ready instance.
                _InventoryViewModel = new();
                BindingContext = _InventoryViewModel;
            }
            catch (Exception ex)
            {

#pragma warning disable CS0618 // Type or member is obsolete
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        #endregion

        #region Page_Events

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // Called before the focus check, so IsStockCardVisible reflects whatever
                // Page_Appearing set.
                _InventoryViewModel.Page_Appearing();

                // Focus is requested only when a card is shown and the entry is not already
                // focused, so the keyboard is not raised again for nothing.
                if (fro_Entry_PhysicalAmount != null && _InventoryViewModel.IsStockCardVisible && !fro_Entry_PhysicalAmount.IsFocused)
                {
                    fro_Entry_PhysicalAmount.Focus();
                }
            }
            catch (Exception ex)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnAppearing - {ex.Message}.");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                // Any exception from the view model here is discarded without being tracked.
                _InventoryViewModel.Page_Dissapearing();

            }
            catch (Exception){}
        }

        #endregion

        /// <summary>
        /// Reacts to every property change of the label, whatever e.PropertyName is, and moves
        /// focus to the physical amount entry so typing can start as soon as a card number appears.
        /// </summary>
        private void fro_lbl_StockCardNumber_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                fro_Entry_PhysicalAmount.Focus();
            }
            catch (Exception ex)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - fro_lbl_StockCardNumber_PropertyChanged: {ex.Message}.");
            }
        }

        #region Picker

        private void fro_combobox_Units_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            try
            {
                // A null Value comes with a cleared selection; the entry and the amount are then
                // left unchanged.
                if (e.Value == null)
                {
                    return;
                }

                // A value of another type throws InvalidCastException, which the catch below logs.
                Solletia.OBERON.Stock.StockCards.UnitInfo _SelectedUnit = (Solletia.OBERON.Stock.StockCards.UnitInfo)e.Value;

                // With an amount of zero nothing is converted, and the decimal settings stay as
                // they were.
                if (_InventoryViewModel?.AmountPhysical != 0)
                {
                    if (_SelectedUnit?.UnitName != _InventoryViewModel.StockCardInventory_Selected.Unit) // kontrolli kui ta valib käsitsi uue ühiku mis ei ole sama praeguse omaga
                    {
                        // Integer-only units allow no decimals in the entry; all other units allow
                        // up to three.
                        if (_SelectedUnit.OnlyIntegerAmount)
                        {
                            fro_Entry_PhysicalAmount.AllowDefaultDecimalDigits = false;
                            fro_Entry_PhysicalAmount.MaximumNumberDecimalDigits = 0;
                        }
                        else
                        {

                            fro_Entry_PhysicalAmount.AllowDefaultDecimalDigits = true;
                            fro_Entry_PhysicalAmount.MaximumNumberDecimalDigits = 3;
                        }

                        // Skips the division when the coefficient is zero. Otherwise the stored
                        // amount is divided: 12 with a coefficient of 6 becomes 2.
                        if (_SelectedUnit?.UnitCoeficient != 0)
                        {
                            if (_InventoryViewModel.StockCardInventory_Selected.HasVariants)
                            {
                                // Checks that the first variant exists, but the amount is read
                                // from the model's Variant_Selected.
                                if (_InventoryViewModel.StockCardInventory_Selected.Variants[0] != null)
                                {
                                    _InventoryViewModel.AmountPhysical = _InventoryViewModel.StockCardInventoryModel.Variant_Selected.AmountPhysical / _SelectedUnit.UnitCoeficient;
                                }
                            }
                            else
                            {
                                _InventoryViewModel.AmountPhysical = _InventoryViewModel.StockCardInventory_Selected.AmountPhysical / _SelectedUnit.UnitCoeficient;
                            }

                        }
                    }
                    else
                    {
                        // Picking the card's own unit again: the configured unit list is searched
                        // by case-insensitive name to restore that unit's decimal rule. A null
                        // list counts as empty, and with no match the entry keeps its current
                        // decimal settings.
                        foreach (var unit in _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.Unit_List ?? Enumerable.Empty<Unit>())
                        {
                            if (unit.Name.ToLower() == _InventoryViewModel.StockCardInventory_Selected.Unit.ToLower())
                            {
                                if (!unit.OnlyIntegerAmount)
                                {
                                    fro_Entry_PhysicalAmount.AllowDefaultDecimalDigits = true;
                                    fro_Entry_PhysicalAmount.MaximumNumberDecimalDigits = 3;
                                    break;
                                }
                                else
                                {
                                    fro_Entry_PhysicalAmount.AllowDefaultDecimalDigits = false;
                                    fro_Entry_PhysicalAmount.MaximumNumberDecimalDigits = 0;
                                    break;
                                }
                            }
                        }

                        // The stored amount is restored without division, because it is already in
                        // the card's own unit.
                        if (_InventoryViewModel.StockCardInventory_Selected.HasVariants)
                        {
                            if (_InventoryViewModel.StockCardInventory_Selected.Variants[0] != null)
                            {
                                _InventoryViewModel.AmountPhysical = _InventoryViewModel.StockCardInventoryModel.Variant_Selected.AmountPhysical;
                            }
                        }
                        else
                        {
                            _InventoryViewModel.AmountPhysical = _InventoryViewModel.StockCardInventory_Selected.AmountPhysical;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - fro_combobox_Units_SelectionChanged: {ex.Message}.");
            }
        }

        #endregion

        /// <summary>
        /// The pop runs on the main thread and only when the navigation stack has pages. Returning
        /// true stops the platform's default back handling, so this is the only navigation that
        /// happens.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (this.Navigation.NavigationStack.Count > 0)
                {
                    await Navigation.PopAsync();
                }
            });

            return true;
        }

        // to detect redundant calls
        private bool disposedValue;

        /// <summary>
        /// Standard dispose pattern; disposedValue turns every call after the first into a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        _InventoryViewModel.Dispose();
                    }
                }
                catch (Exception ex)
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                // Set even when disposing the view model threw, so a failed dispose is not
                // attempted again.
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Tells the garbage collector it need not run a finalizer for this instance.
            GC.SuppressFinalize(this);
        }
    }
}
