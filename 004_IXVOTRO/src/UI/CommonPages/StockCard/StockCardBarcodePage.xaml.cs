/*
 * Hosts a Xamarin.Forms page bound to a StockCardBarcodeViewModel that it creates in its
 * constructor, and passes the page's appearing and disappearing events on to that view model.
 * Dispose releases the view model once and reports any failure through the AppEngine resolved from
 * DependencyService.
 */
namespace IXVOTRO.UI.CommonPages.StockCard;

using AppEngine;
using System;
using UI.CommonViewModels.StockCard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

/// <summary>
/// StockCardBarcodePage.xaml
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockCardBarcodePage : ContentPage
{
    #region Constants

    /// <summary>
    /// Prefix for the messages passed to TrackError, so each logged entry names this page.
    /// </summary>
    private const string CONST_ClassName = "StockCardBarcodePage";

    #endregion Constants

    #region Private Variables

    private readonly AppEngine _AppEngine;

    private readonly StockCardBarcodeViewModel lc_VM;

    /// <summary>
    /// Set by the first Dispose call, so any later call does nothing.
    /// </summary>
    private bool disposedValue;

    #endregion Private Variables

    #region Constructors

    public StockCardBarcodePage()
    {
        try
        {
            this.InitializeComponent();
            this._AppEngine = DependencyService.Resolve<AppEngine>();

            this.lc_VM = new StockCardBarcodeViewModel();
            this.BindingContext = this.lc_VM;
        }
        catch (Exception ex)
        {
            this._AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
        }
    }

    #endregion Constructors

    #region Private Method

    protected override void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            // Base handling runs first, and exceptions from the view model are swallowed without
            // being logged.
            this.lc_VM.OnAppearing();
        }
        catch (Exception) { }
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        try
        {
            this.lc_VM.OnDisappearing();
        }
        catch (Exception) { }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
            try
            {
                if (disposing)
                {
                    this.lc_VM.Dispose();
                }
            }
            catch (Exception ex)
            {
                this._AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {ex.Message}.");
            }

            // Set even when disposal threw, so a view model that failed to dispose is not disposed
            // again.
            this.disposedValue = true;
        }
    }

    #endregion Private Method

    #region Public Methods

    public void Dispose()
    {
        this.Dispose(disposing: true);
        // Tells the garbage collector not to run a finalizer for this page.
        GC.SuppressFinalize(this);
    }

    #endregion Public Methods

}
