/*
 * Mirrors the stock-in popup's view-model state onto bindable properties of the receive note page,
 * so the page's popup can bind to the page itself. The static fields declare titles, the editable
 * amount, warning text, visibility flags and two button commands. InitializeStockInPopupBindings
 * then ties each one to a view-model property, so it must run after BindingContext holds the view
 * model.
 */
using IXVOTRO.UI.ReceiveNoteViewModels;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNotePage
    {
        // Hodnoty popupu naskladnenia, ktoré stránka drží z view modelu (InitializeStockInPopupBindings).
        public static readonly BindableProperty StockInPopupTitleLabelTextProperty = BindableProperty.Create("StockInPopupTitleLabelText", typeof(string), typeof(ReceiveNotePage));
        public static readonly BindableProperty AmountTitleLabelTextProperty = BindableProperty.Create("AmountTitleLabelText", typeof(string), typeof(ReceiveNotePage));
        /// <summary>
        /// The default is the decimal literal 0m because BindableProperty.Create rejects a default
        /// whose type does not match the declared decimal type. TwoWay is also the declared default
        /// mode here.
        /// </summary>
        public static readonly BindableProperty StockInPopupNumericUpDownValueProperty = BindableProperty.Create("StockInPopupNumericUpDownValue", typeof(decimal), typeof(ReceiveNotePage), 0m, BindingMode.TwoWay);
        public static readonly BindableProperty StockInPopupWarningLabelTextProperty = BindableProperty.Create("StockInPopupWarningLabelText", typeof(string), typeof(ReceiveNotePage));
        /// <summary>
        /// Both flags start false, so the warning and plain amount label count as hidden until a
        /// binding supplies a value.
        /// </summary>
        public static readonly BindableProperty StockInPopupWarningProperty = BindableProperty.Create("StockInPopupWarning", typeof(bool), typeof(ReceiveNotePage), false);
        public static readonly BindableProperty StockInPopupAmountLabelPlainLabelTextProperty = BindableProperty.Create("StockInPopupAmountLabelPlainLabelText", typeof(string), typeof(ReceiveNotePage));
        public static readonly BindableProperty StockInPopupAmountLabelPlainProperty = BindableProperty.Create("StockInPopupAmountLabelPlain", typeof(bool), typeof(ReceiveNotePage), false);
        /// <summary>
        /// These hold ICommand instances taken from the view model, so the popup's buttons can run
        /// the view model's logic through the page.
        /// </summary>
        public static readonly BindableProperty StockInAndUpdateNoteButtonPressedPopupCommandCommandProperty = BindableProperty.Create("StockInAndUpdateNoteButtonPressedPopupCommandCommand", typeof(System.Windows.Input.ICommand), typeof(ReceiveNotePage));
        public static readonly BindableProperty StockInButtonPressedPopupCommandCommandProperty = BindableProperty.Create("StockInButtonPressedPopupCommandCommand", typeof(System.Windows.Input.ICommand), typeof(ReceiveNotePage));

        /// <summary>
        /// Throws InvalidCastException if BindingContext is not a ReceiveNoteViewModel. Each
        /// binding takes the current instance as an explicit source, so assigning a new
        /// BindingContext later does not retarget these bindings.
        /// </summary>
        private void InitializeStockInPopupBindings()
        {
            // OneTime reads each title once, so later changes in the view model do not reach the
            // page.
            this.SetBinding(StockInPopupTitleLabelTextProperty, new Binding("StockInPopupTitle", BindingMode.OneTime, source: (ReceiveNoteViewModel)BindingContext));
            this.SetBinding(AmountTitleLabelTextProperty, new Binding("AmountTitle", BindingMode.OneTime, source: (ReceiveNoteViewModel)BindingContext));
            // TwoWay writes an amount edited on the page back to the view model and shows
            // view-model changes on the page.
            this.SetBinding(StockInPopupNumericUpDownValueProperty, new Binding("StockInPopupNumericUpDownValue", BindingMode.TwoWay, source: (ReceiveNoteViewModel)BindingContext));
            this.SetBinding(StockInPopupWarningLabelTextProperty, new Binding("StockInPopupWarning", BindingMode.OneWay, source: (ReceiveNoteViewModel)BindingContext));
            this.SetBinding(StockInPopupWarningProperty, new Binding("IsWarningOnStockInVisible", BindingMode.OneWay, source: (ReceiveNoteViewModel)BindingContext));
            this.SetBinding(StockInPopupAmountLabelPlainLabelTextProperty, new Binding("StockInPopupAmountLabel", BindingMode.OneWay, source: (ReceiveNoteViewModel)BindingContext));
            this.SetBinding(StockInPopupWarningProperty, new Binding("IsWarningOnStockInVisible", BindingMode.OneWay, source: (ReceiveNoteViewModel)BindingContext));
            // This flag follows the same view-model property as the warning flag, so both are true
            // or false together.
            this.SetBinding(StockInPopupAmountLabelPlainProperty, new Binding("IsWarningOnStockInVisible", BindingMode.OneWay, source: (ReceiveNoteViewModel)BindingContext));
            this.SetBinding(StockInAndUpdateNoteButtonPressedPopupCommandCommandProperty, new Binding("StockInAndUpdateNoteButtonPressedPopupCommand", BindingMode.OneWay, source: (ReceiveNoteViewModel)BindingContext));
            this.SetBinding(StockInButtonPressedPopupCommandCommandProperty, new Binding("StockInButtonPressedPopupCommand", BindingMode.OneWay, source: (ReceiveNoteViewModel)BindingContext));
        }
    }
}
