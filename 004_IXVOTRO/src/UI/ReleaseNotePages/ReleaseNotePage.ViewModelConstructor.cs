/*
 * Builds the release note page around its view model and pairs it with a stock-out popup bound to
 * that same view model. The constructor loads the XAML layout, sets the view model as binding
 * context, builds the popup, hides the back button and re-enables the navigation page. The popup
 * header and every control in its content bind to view model properties by name.
 */
using IXVOTRO.UI.ReleaseNoteViewModels;
using Syncfusion.SfNumericUpDown.XForms;
using Syncfusion.XForms.PopupLayout;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
        #region Fields

        private readonly SfPopupLayout stockOutPopup;

        #endregion

        #region Constructors

        public ReleaseNotePage(ReleaseNoteViewModel viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;

            // The view model is passed explicitly because the popup sets its own binding context
            // rather than taking the page's.
            stockOutPopup = CreateStockOutPopup(viewModel);

            Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);

            // This only applies when the main page is a NavigationPage; otherwise nothing is
            // re-enabled.
            if (Xamarin.Forms.Application.Current.MainPage is Xamarin.Forms.NavigationPage TargetNavigationPage)
            {
                TargetNavigationPage.IsEnabled = true;
            }      
        }

        #endregion

        #region Stock out popup

        private static SfPopupLayout CreateStockOutPopup(ReleaseNoteViewModel viewModel)
        {
            SfPopupLayout popup = new SfPopupLayout
            {
                BindingContext = viewModel
            };

            popup.PopupView.ShowHeader = true;
            // Binding paths come from nameof, so renaming a view model property keeps these
            // bindings in step.
            popup.PopupView.SetBinding(PopupView.HeaderTitleProperty, nameof(ReleaseNoteViewModel.StockOutPopupTitle));

            // The lambda runs each time the template creates content, building a new set of
            // controls on each run.
            popup.PopupView.ContentTemplate = new DataTemplate(() =>
            {
                Label amountTitleLabel = new Label();
                amountTitleLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteViewModel.AmountTitle));

                SfNumericUpDown amountNumericUpDown = new SfNumericUpDown();
                // TwoWay lets the user's edits flow back into StockOutPopupNumericUpDownValue.
                amountNumericUpDown.SetBinding(SfNumericUpDown.ValueProperty, nameof(ReleaseNoteViewModel.StockOutPopupNumericUpDownValue), BindingMode.TwoWay);

                Label warningLabel = new Label();
                warningLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteViewModel.StockOutPopupWarning));
                warningLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNoteViewModel.IsWarningOnStockOutVisible));

                Label amountLabel = new Label();
                amountLabel.SetBinding(Label.TextProperty, nameof(ReleaseNoteViewModel.StockOutPopupAmountLabel));
                amountLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNoteViewModel.IsWarningOnStockOutVisible));

                Button stockOutAndUpdateNoteButton = new Button();
                // The warning label, amount label and this button share
                // IsWarningOnStockOutVisible, so they show and hide together.
                stockOutAndUpdateNoteButton.SetBinding(VisualElement.IsVisibleProperty, nameof(ReleaseNoteViewModel.IsWarningOnStockOutVisible));
                stockOutAndUpdateNoteButton.SetBinding(Button.CommandProperty, nameof(ReleaseNoteViewModel.StockOutAndUpdateNoteButtonPressedPopupCommand));

                Button stockOutButton = new Button();
                // This button has no visibility binding, so it stays visible whether or not the
                // warning shows.
                stockOutButton.SetBinding(Button.CommandProperty, nameof(ReleaseNoteViewModel.StockOutButtonPressedPopupCommand));

                // Children are stacked vertically in the order listed.
                return new StackLayout
                {
                    Children =
                    {
                        amountTitleLabel,
                        amountNumericUpDown,
                        warningLabel,
                        amountLabel,
                        stockOutAndUpdateNoteButton,
                        stockOutButton
                    }
                };
            });

            return popup;
        }

        #endregion
    }
}
