using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.DataTemplateSelectors;
using IXVOTRO.Messages.Common.ScrollToItem;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using IXVOTRO.UI.ReceiveNoteViewModels;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.Basic;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.XForms.TabView;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        #region Constantes Privadas
        private const string CONST_ClassName = nameof(ReceiveNotePage);
        #endregion

        #region Variables globales

        // OBERON App Engine
        private AppEngine.AppEngine _AppEngine;

        // Nuestro WM de trabajo
        private ReceiveNoteViewModel _WM;
        #endregion

        #region Constructor
        /// <summary>
        /// Each page creates its own view model so several notes can be open at once without
        /// sharing state.
        /// </summary>
        public ReceiveNotePage()
        {
            try
            {
                // Inicializar componentes
                InitializeComponent();

                // Fila de los items con ubicación en la vista extendida (plantilla ReceiveNoteItemTemplate de ReceiveNotePage.ItemWithLocationTemplate)
                ((ReceiveNoteItemsSelector)Resources["ItemsSelector"]).ExtendedWithLocationTemplate = new DataTemplate(new ReceiveNoteItemTemplate(this).LoadDataTemplate);
                // Fila extendida de los items sin ubicación (ReceiveNotePage.ExtendedItemTemplate)
                ((ReceiveNoteItemsSelector)Resources["ItemsSelector"]).ExtendedTemplate = CreateReceiveNoteItemTemplate();

                // Obtener el singleton del AppEngine
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                // Para esta vista y por lo mismo de que podre crear varios documentos
                // al mismo tiempo, hay que crear la instancia del WM para cada uno
                _WM = new ReceiveNoteViewModel();

                // Cargar el DataContext
                BindingContext = _WM;

                // Contenido del popup de StockIn (plantilla StockInPopupTemplate)
                fro_Popup_StockIn.ContentTemplate = new DataTemplate(() => new StockInPopupTemplate().LoadDataTemplate());

                // Plantillas de deslizamiento de los items: izquierda StockIn, derecha borrar
                fro_SfListView_ReceiveNoteItems.LeftSwipeTemplate = CreateLeftSwipeTemplate();
                fro_SfListView_ReceiveNoteItems.RightSwipeTemplate = CreateRightSwipeTemplate();

                // Registramos los mensajes
                RegisterMessages();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }
        #endregion

        #region Funciones privadas

        // Registro de mensajes
        private void RegisterMessages()
        {
            try
            {
                // Funcion para el ScrollToItemMessage
                WeakReferenceMessenger.Default.Register<ScrollToItemMessage>(this, (_, Index) =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The message may arrive off the UI thread, so the scroll is posted to the
                        // main thread. The row is placed at the top without animation.
                        fro_SfListView_ReceiveNoteItems.LayoutManager.ScrollToRowIndex(Index.Value, Syncfusion.ListView.XForms.ScrollToPosition.Start, false);
                    });
                });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - RegisterMessages: {ex.Message}.");
            }
        }
        #endregion

        #region Funciones protegidas nuestras

        /// <summary>
        /// The alert is awaited, so the work is posted to the main thread instead of returning its
        /// result synchronously. The stack count check skips popping when nothing is left to
        /// navigate.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Hay que hacerlo dentro de un Callback en el MainThread de la aplicacion
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Revisamos que siga habiendo navegacion en la aplicacion
                if (Navigation.NavigationStack.Count > 0)
                {
                    // Revisamos si hubo captura de nuevos Items
                    if (_WM.IsReceiveNoteChanged)
                    {
                        // DisplayAlert returns true for the accept button, which here is labelled
                        // NO, so ShouldCancel is true when the user chooses to stay on the page.
                        bool ShouldCancel = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("IXVOTRO",
                                                                                                         IXVOTRO.Resources.Language.AppResources.msg_ReleaseNote_GoBack,
                                                                                                         IXVOTRO.Resources.Language.AppResources.lbl_NO,
                                                                                                         IXVOTRO.Resources.Language.AppResources.lbl_YES);
                        // The page is only popped when the user taps YES (the cancel button) on
                        // the confirmation.
                        if (!ShouldCancel)
                        {
                            // Regresar a la pagina anterior
                            await Navigation.PopAsync();
                        }
                    }
                    else
                    {
                        // Regresar a la pagina anterior
                        await Navigation.PopAsync();
                    }
                }
            });

            // Returning true always consumes the hardware back press. Leaving the page happens
            // only through PopAsync inside the callback above, after the optional confirmation.
            return true;
        }

        protected override void OnAppearing()
        {
            // Heredar comportamiento
            base.OnAppearing();

            // Barcode messages are registered on each appearance and unregistered in
            // OnDisappearing, so only the visible page receives scans. The scroll index is reset
            // afterwards so a later return does not scroll again.
            try
            {
                // Notificamos al WM que la informacion esta lista para su captura
                _WM.OnPropertyChanged("lbl_TitleItems");

                // Revisamos si es necesario hacerle scroll a algun elemento en especifico
                if (_WM.ScrollToIndex > 0 && _WM.ScrollToIndex > 2)
                {
                    // Only indexes of 3 or more trigger a scroll, and -1 means no pending scroll.
                    // For example, an index of 5 scrolls, while 2 leaves the list where it is.
                    fro_SfListView_ReceiveNoteItems.LayoutManager.ScrollToRowIndex(_WM.ScrollToIndex, false);
                }

                // Registramos los mensajes del WM
                _WM.RegisterDecodedBarcodeMessage();

                // Limpiamos el Index
                _WM.ScrollToIndex = -1;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnAppearing - {ex.Message}.");
            }
        }

        /// <summary>
        /// Pairs with the registration in OnAppearing.
        /// </summary>
        protected override void OnDisappearing()
        {
            // Heredar comportamiento
            base.OnDisappearing();

            try
            {
                // Desregistramos los mensajes del WM
                _WM.UnregisterDecodedBarcodeMessage();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"OnDisappearing - {ex.Message}.");
            }
        }

        #endregion

        #region Eventos de controles
        private void fro_TabView_ReceiveNote_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // Revisamos el tab seleccionado
            switch (e.Index)
            {
                // Each return to the first tab reloads ReceiveNoteModel from the selected note and
                // raises a change notification so the bindings refresh.
                case 0: // Nota de salida
                    // Ocultamos el icono de StockIn
                    _WM.IsStockInIconVisible = false;

                    // Le asignamos los valores seleccionados de su lista
                    _WM.ReceiveNoteModel.From_ReceiveNote(_WM.ReceiveNote_Selected);

                    // Notificamos al WM el cambio
                    _WM.OnPropertyChanged(nameof(_WM.ReceiveNoteModel));
                    break;
                // Only the second tab shows the StockIn icon. Every other index hides it.
                case 1: // Almacen de pedido
                    // Mostramos el icono de stockIn
                    _WM.IsStockInIconVisible = true;
                    break;
                default:
                    // Ocultamos el icono de StockIn
                    _WM.IsStockInIconVisible = false;
                    break;
            }

            // Notificar al WM
            _WM.OnPropertyChanged(nameof(_WM.IsStockInIconVisible));
        }

        private void fro_Popup_NewItem_Opened(object sender, EventArgs e)
        {
            // The popup content is reached by reflection through the non-public NativeObject
            // property and formsPopupViewContentTemplate field. If either name is not found,
            // FirstOrDefault yields null, the chained call throws, the error is logged and the
            // search bar simply gets no focus.
            try
            {
                // Se debe ingresar al sistema de renderizado de Android para hacer el focus
                object NativeLayout = fro_Popup_NewItem.GetType().GetRuntimeProperties()
                                                           .FirstOrDefault((x) => x.Name.Equals("NativeObject"))
                                                           .GetValue(fro_Popup_NewItem);

                // Buscar el control por su nombre
                (NativeLayout.GetType().GetRuntimeFields()
                            .FirstOrDefault((x) => x.Name.Equals("formsPopupViewContentTemplate")).GetValue(NativeLayout) as Grid)
                            .FindByName<SearchBar>("fro_SearchBar_NewItem")
                            ?.Focus();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_Popup_NewItem_Opened - {ex.Message}.");
            }
        }

        /// <summary>
        /// The amount entered in the popup is applied to the swiped item only when the popup
        /// closes.
        /// </summary>
        private void fro_Popup_StockIn_Closed(object sender, EventArgs e)
        {
            try
            {
                // Al cerrar el Popup tomamos el contenido de la variable actual y establecemos
                // el valor los items del almacen de proceso
                _WM.ReceiveNoteItemModel_Swiped.SetStockInModel(_WM.ReceiveNoteItemModel_Swiped.AmountStockIn);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_Popup_StockIn_Closed - {ex.Message}.");
            }
        }
        #endregion

        #region IDisposable
        bool disposedValue;

        /// <summary>
        /// disposedValue makes repeated calls do nothing. It is set even when cleanup throws, so a
        /// failed cleanup is not retried.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    // The view model is disposed before the page drops its messenger
                    // registrations, including ScrollToItemMessage.
                    if (disposing)
                    {
                        // Limpiamos nuestro WM
                        _WM.Dispose();

                        // Nos desregistramos de todos los mensajes
                        WeakReferenceMessenger.Default.UnregisterAll(this);
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                // Indicamos que ya se ha liberado cualquier recurso
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region SearchBar events
        /// <summary>
        /// Text that parses as an int is matched against Number, and any other text against Name,
        /// both as case-insensitive substrings after accents are removed. Digits beyond the int
        /// range, such as "99999999999", fail TryParse and are searched by name. ItemsSource is
        /// replaced with a deferred query over the view model list, or with the list itself when the
        /// text is empty.
        /// </summary>
        private void fro_SearchBar_Items_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Remover acentos del valor ingresado
                string Keyword = Strings.RemoveDiacriticalsEx(e.NewTextValue);

                // El origen de datos es gracias al ViewModel
                ObservableCollection<ReceiveNoteItemModel> DataSource = _WM.ReceiveNoteItemModel_List;

                if (string.IsNullOrEmpty(Keyword))
                {
                    fro_SfListView_ReceiveNoteItems.ItemsSource = DataSource;
                }
                // Revisar si son solo numeros
                else if (int.TryParse(Keyword, out _))
                {
                    // Buscamos que contenga algo igual al buscado
                    fro_SfListView_ReceiveNoteItems.ItemsSource = DataSource.Where(item => item.Number.Contains(Keyword, StringComparison.CurrentCultureIgnoreCase));
                }
                else
                {
                    // Buscamos que contenga una parte de lo buscado
                    fro_SfListView_ReceiveNoteItems.ItemsSource = DataSource.Where(item => Strings.RemoveDiacriticalsEx(item.Name).Contains(Keyword, StringComparison.CurrentCultureIgnoreCase));
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"fro_SearchBar_NewItem_TextChanged - {ex.Message}.");
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
    }
}
