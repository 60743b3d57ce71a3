/*
 * Keeps a receive-note page refreshed while it is visible. When the page appears, a background
 * loop starts and repeats every 30 seconds until the page disappears: it queries the newest stored
 * receive transaction, shows its date on a label, and points the simple list viewer at the items
 * of the current transaction. The constructor binds the find-item popup controls to view-model
 * members by name. State lives in bindable properties and in a cancellation source that
 * OnAppearing creates and OnDisappearing cancels.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using IXVOTRO.UI.ReceiveNoteModels;
using IXVOTRO.UI.ReceiveNoteViewModels;
using IXVOTRO.UI.Utility.Misc;
using IXVOTRO.UI.ViewModels.Misc;
using Solletia.OBERON.ApplicationEnvironment;
using Solletia.OBERON.Basic;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NonStockItemModels = IXVOTRO.UI.NonStockItemModels;
using ReceiveTransaction = IXVOTRO.DataModels.ReceiveTransaction;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        /// <summary>
        /// OnAppearing replaces this with a new source each time, so each visible period has its
        /// own loop and OnDisappearing cancels only the latest one.
        /// </summary>
        private CancellationTokenSource invalidateStateCancellationTokenSource;

        public ReceiveNotePage()
        {
            InitializeComponent();

            // These bindings carry only a path, so they take effect once BindingContext holds a
            // ReceiveNoteViewModel.
            ApplyFindItemBindings();

            Disappearing += OnDisappearing;
        }

        private void ApplyFindItemBindings()
        {
            FindItemPopup.PopupView.SetBinding(PopupView.HeaderTitleProperty, nameof(ReceiveNoteViewModel.FindItemPopupTitle));
            SearchKeyComboBox.SetBinding(SfComboBox.DataSourceProperty, nameof(ReceiveNoteViewModel.PreferredSearchKey_List));
            // TwoWay lets a key picked in the combo box be written back to the view model.
            SearchKeyComboBox.SetBinding(SfComboBox.SelectedItemProperty, nameof(ReceiveNoteViewModel.SelectedSearchKey), BindingMode.TwoWay);
            AddNonStockItemButton.SetBinding(Button.CommandProperty, nameof(ReceiveNoteViewModel.AddNonStockItemCommand));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Created before the task starts, so the loop reads a token that is already set.
            invalidateStateCancellationTokenSource = new CancellationTokenSource();
            // Runs off the UI thread and is not awaited, so any exception ends the task without
            // reaching this method, including the cancellation thrown by the delay.
            _ = Task.Run(async () => { await InvalidateStateAsync(invalidateStateCancellationTokenSource.Token); });
        }

        private async Task InvalidateStateAsync(CancellationToken cancellationToken)
        {
            // Cancellation is checked only here and in the delay, so a request that arrives
            // mid-query takes effect after the current pass.
            while (cancellationToken.IsCancellationRequested == false)
            {
                // Sorting by receivedatetime descending with Skip 0 and Take 1 returns at most the
                // single newest transaction that matches the phase keyword.
                var receiveTransaction =
                    await TaskExtension.RunFunctionContinueWithFinallyAsync(
                        () => SQLiteAccess.GetCustomQueryMaterialPaginationAsync<ReceiveTransaction>(
                            new DevelopPagingModelRequest()
                            {
                                Skip = 0,
                                Take = 1,
                                OrderByColumn =
                                    TypeHelper<ReceiveTransaction>.PropertyName(r => r.receivedatetime),
                                OrderByType = OrderByTypes.Descending,
                                SearchKeywordParameterArray = { ((int)phase).ToString() }
                            }), continueWith =>
                        {
                            // Intentionally left blank for default (inherited) error-handling behavior.
                        }, @finally: () => PreviousReceiveTransaction = Dispatcher.Dispatch(PreviousReceiveTransaction));

                // The label must be updated on the main thread because this loop runs on a pool
                // thread. With one row, Content[0] is the newest and the text reads Last plus its
                // long date; with no rows it reads Last Day.
                Device.BeginInvokeOnMainThread(() =>
                    LastReceiveTransactionLabel.Text = receiveTransaction.Content?.Count > 0 ? $@"Last {receiveTransaction.Content[0].receivedatetime.ToLongDateString()}" : "Last Day");

                var receiveTransactionItemSimpleListModelRequest = new ReceiveTransactionItemSimpleListModelRequest()
                {
                    ReceiveTransactionId = CurrentReceiveTransaction?.id ?? 0
                };

                SimpleListViewModel.Viewer.Model = receiveTransactionItemSimpleListModelRequest;

                // If the token is cancelled during the wait, this throws TaskCanceledException,
                // which ends the loop.
                await Task.Delay(TimeSpan.FromSeconds(30), cancellationToken);
            }
        }

        private async void OnDisappearing(object sender, EventArgs e)
        {
            // Relies on OnAppearing having set the source first.
            invalidateStateCancellationTokenSource.Cancel();
        }

        #region Properties

        /// <summary>
        /// Bindable, so XAML bindings and change notifications can target the transaction being
        /// received.
        /// </summary>
        private static readonly BindableProperty CurrentReceiveTransactionProperty =
            BindableProperty.Create(nameof(CurrentReceiveTransaction), typeof(ReceiveTransaction), typeof(ReceiveNotePage));

        public ReceiveTransaction CurrentReceiveTransaction
        {
            get => (ReceiveTransaction)GetValue(CurrentReceiveTransactionProperty);
            set => SetValue(CurrentReceiveTransactionProperty, value);
        }

        private static readonly BindableProperty PreviousReceiveTransactionProperty =
            BindableProperty.Create(nameof(PreviousReceiveTransaction), typeof(ReceiveTransaction), typeof(ReceiveNotePage));

        public ReceiveTransaction PreviousReceiveTransaction
        {
            get => (ReceiveTransaction)GetValue(PreviousReceiveTransactionProperty);
            set => SetValue(PreviousReceiveTransactionProperty, value);
        }

        private static readonly BindableProperty NonStockItemProperty =
            BindableProperty.Create(nameof(NonStockItem), typeof(NonStockItemModels.NonStockItem), typeof(ReceiveNotePage));

        public NonStockItemModels.NonStockItem NonStockItem
        {
            get => (NonStockItemModels.NonStockItem)GetValue(NonStockItemProperty);
            set => SetValue(NonStockItemProperty, value);
        }

        /// <summary>
        /// Null when the binding context is anything other than a ReceiveNoteViewModel.
        /// </summary>
        public ReceiveNoteViewModel ViewModel => BindingContext as ReceiveNoteViewModel;

        #endregion
    }
}
