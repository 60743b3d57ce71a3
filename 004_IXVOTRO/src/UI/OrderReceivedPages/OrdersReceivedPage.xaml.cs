using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.AppEngineClasses;
using IXVOTRO.Models.OrderReceived.OrdersReceived;
using IXVOTRO.UI.OrderReceivedViewModels;
using Solletia.Basic;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersReceivedPage : ContentPage, System.IDisposable
    {
        // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~
        #region Defines

        /// <summary>
        /// Constante que guarda el nombre de la clase
        /// </summary>
        private const string CONST_ClassName = "OrdersReceivedPage";

        #endregion
        // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~

        #region Atributos

        /// <summary>
        /// Motor de la aplicación
        /// </summary>
        private AppEngine.AppEngine _AppEngine;

        /// <summary>
        /// ViewModel de los pedidos recibidos
        /// </summary>
        private OrdersReceivedViewModel lc_VM;

        /// <summary>
        /// Este indicador permite saber si se ha producido una liberación de los recursos
        /// </summary>
        private bool disposedValue = false;

        #endregion
        // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~

        /// <summary>
        /// Constructor
        /// </summary>
        public OrdersReceivedPage()
        {
            try
            {
                InitializeComponent();

                // Recurso Singleton
                _AppEngine = Xamarin.Forms.DependencyService.Resolve<AppEngine.AppEngine>();

                // Prepara el BindingContext
                lc_VM = new OrdersReceivedViewModel();
                this.BindingContext = lc_VM;
                // Subscribing before the first manual call means a notification raised during
                // construction is not lost; Dispose removes the same handler so the engine stops
                // referencing this page.
                _AppEngine.RunTimeData.DataChanges += Eh_DataChanges; // Recibirá los mensajes

                // Invoca un DataChanges para que cargue los datos
                Eh_DataChanges(new RunTimeData.cls_DataChangesEventArgs(RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.None));
            }
            catch (System.Exception ex)
            {
                // If DependencyService resolution failed, _AppEngine is still null and this call
                // throws instead of logging.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }


        // ********************
        #region Overrides

        /// <summary>
        /// El método "OnAppearing" se invoca antes de que se muestre el control en la presentación
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                lc_VM.OnAppearing();

                // OnAppearing reloads the list itself unless a filter pass currently holds the
                // flag, so a change notification that never arrived still ends with fresh data.
                if (!lc_VM.PullToRefreshIsRunning)
                {
                    // NOTA: por alguna extraña razón no siempre se captura el DataChanged
                    await lc_VM.OrdersReceived_LoadList();
                }
            }
            catch (System.Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3,
                    $"OnAppearing - {e.Message}.");
            }
        } // El método "OnAppearing"

        /// <summary>
        /// El método "OnDisappearing" se invoca después de que se oculte la página del control en la presentación
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                lc_VM.OnDisappearing();
            }
            catch (System.Exception)
            {
            }
        } // El método "OnDisappearing"

        /// <summary>
        /// El usuario ha pulsado la tecla de retroceso (ANDROID)
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            // Only Android is handled here; on every platform true is returned, so the system
            // never performs its own back navigation and the view model decides.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                // Ejecuta el delegado en el thread principal de la interfaz de usuario
                Xamarin.Forms.Device.BeginInvokeOnMainThread(
                    async () =>
                    {
                        // The navigation runs on the UI thread, queued after the key press
                        // returns, because OnBackButtonPressed must return synchronously.
                        await lc_VM.GoBack();
                }); // El delegado en el thread principal
            }

            // Devuelve True para indicar que ANDROID no haga nada y que se gestiona por código el boton
            return true;
        } // El método "OnBackButtonPressed"

        #endregion
        // ********************

        // ********************
        #region Ges  tión de mensajes

        /// <summary>
        /// Recibe los mensajes de "RunTimeData.DataChanges"
        /// </summary>
        /// <param name="DataChangesEventArgs"></param>
        private void Eh_DataChanges(RunTimeData.cls_DataChangesEventArgs DataChangesEventArgs)
        {
            try
            {
                // Carga el listado de pedidos recibidos
                if (DataChangesEventArgs.DataChangeEvidence == RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.OrdersReceived_RefreshListView)
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        // Si hay algo en el filtro
                        if (fro_SearchBar_OrdersReceived.Text != null && fro_SearchBar_OrdersReceived.Text.Length >= 1)
                        {
                            // Simula el cambio del filtro
                            fro_SearchBar_OrdersReceived_TextChanged(sender: null, e: null);
                        } // Si hay algo en el filtro
                    }); // El delegado en el thread principal

                    // Restaura la lista filtrada
                    lc_VM.OnPropertyChanged(nameof(lc_VM.Title));
                }
                // Carga el listado de ubicaciones
                else if (DataChangesEventArgs.DataChangeEvidence == RunTimeData.cls_DataChangesEventArgs.enm_DataChangeEvidence.OrdersReceived_Load)
                {
                    // Loading is marshalled to the UI thread because the change event can be
                    // raised from another thread and the load updates bound data.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(
                        async () =>
                        {
                            await lc_VM.OrdersReceived_LoadList();
                    }); // El delegado en el thread principal
                }
            }
            catch (System.Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                    $"{CONST_ClassName} - eh_DataChanges: {ex.Message}.");
            }
        } // El método "eh_DataChanges"

        /// <summary>
        /// Gestiona los cambios en el filtro de la aplicación
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fro_SearchBar_OrdersReceived_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The flag is raised while filtering so that an OnAppearing running at the same
                // time skips its own reload; the finally block always lowers it, even when
                // filtering throws.
                lc_VM.PullToRefreshIsRunning = true; // Para que no cargue los datos cuando está en OnAppearing

                // Diacritics are removed from the search text and from each candidate field, so
                // the Contains match ignores accents as well as case.
                string lc_Search = Solletia.Basic.Strings.RemoveDiacriticalsEx(lc_VM.SearchText);

                // An empty search puts the complete view-model list back as the source instead of
                // building a filtered copy.
                if (lc_Search == string.Empty)
                {
                    // Restaura la lista filtrada
                    fro_SfListView_OrdersReceived.ItemsSource = lc_VM.OrderReceived_List;
                } // if
                else
                {
                    // Prepara la lista
                    ObservableCollection<OrderReceivedModel> lc_OrderReceived_List = new ObservableCollection<OrderReceivedModel>();

                    // Si es un número
                    if (int.TryParse(lc_Search, out _))
                    {
                        foreach (var lc_OrderReceived in lc_VM.OrderReceived_List)
                        {
                            if (Solletia.Basic.Strings.RemoveDiacriticalsEx(lc_OrderReceived.Number).
                                Contains(lc_Search, System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                lc_OrderReceived_List.Add(lc_OrderReceived);
                            }
                        } // foreach
                    } // Si es un número
                    else
                    {
                        foreach (var lc_OrderReceived in lc_VM.OrderReceived_List)
                        {
                            if (Solletia.Basic.Strings.RemoveDiacriticalsEx(lc_OrderReceived.BusinessPartner_Name).
                                Contains(lc_Search, System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                lc_OrderReceived_List.Add(lc_OrderReceived);
                            }
                        } // foreach
                    } // Si es texto

                    // Restaura la lista filtrada
                    fro_SfListView_OrdersReceived.ItemsSource = lc_OrderReceived_List;
                } // else
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                lc_VM.PullToRefreshIsRunning = false;
            }
        } // El método "fro_SearchBar_OrdersReceived_TextChanged"
        
        #endregion
        // ********************

        // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~
        #region Implementación del patrón Dispose

        /// <summary>
        /// Método "Dispose" que heredan todas las clases
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls do nothing after the first.
            if (!disposedValue)
            {
                // Dispose
                try
                {
                    if (disposing)
                    {
                        // The view model is disposed and the control references dropped only on an
                        // explicit Dispose, not from a finalizer.
                        lc_VM.Dispose();

                        // Destruye los enlaces a los objetos
                        fro_SfListView_OrdersReceived = null;
                        fro_SearchBar_OrdersReceived = null;
                        fro_pullToRefresh_OrdersReceived = null;
                    }
                    // Unsubscribing sits outside the disposing check so it runs on both paths; if
                    // the view-model dispose throws first, this line is skipped and the handler
                    // stays attached.
                    _AppEngine.RunTimeData.DataChanges -= Eh_DataChanges;
                }
                catch (System.Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3,
                        $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }
                // The flag is set even when cleanup threw, so a failed dispose is never retried.
                disposedValue = true;
            } // if !disposed
        } // El método "Dispose"
        public void Dispose()
        {
            // No cambie el código. Coloque el código de limpieza en el método "Dispose(bool disposing)" que se espesifica más arriba
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        } // El método "Dispose"

        #endregion
        // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~
    }
}
