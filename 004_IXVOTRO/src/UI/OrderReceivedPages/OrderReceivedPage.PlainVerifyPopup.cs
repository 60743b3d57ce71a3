/*
 * Builds in code the content of a verify popup, whose labels, numeric entry and two buttons take
 * their text, visibility, value and commands from bindings to OrderReceivedViewModel properties.
 * The bindings give only property paths, so they resolve against whatever BindingContext the
 * returned layout inherits or is given. The controls are stacked vertically in a fixed order.
 */
using IXVOTRO.UI.OrderReceivedViewModels;
using Syncfusion.SfNumericUpDown.XForms;
using System;
using Xamarin.Forms;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Creates a new control tree on each call, and the page keeps no reference to it.
        /// </summary>
        private View BuildVerifyPopupContent()
        {
            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedViewModel.VerifyPopupTitle));

            var amountTitleLabel = new Label();
            amountTitleLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedViewModel.AmountTitle));

            var amountUpDown = new SfNumericUpDown();
            // TwoWay, so a value the user enters is written back to VerifyPopupNumericUpDownValue.
            amountUpDown.SetBinding(SfNumericUpDown.ValueProperty, nameof(OrderReceivedViewModel.VerifyPopupNumericUpDownValue), BindingMode.TwoWay);

            var warningLabel = new Label();
            warningLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedViewModel.VerifyPopupWarning));
            // The warning, the amount label and the separator all bind IsVisible to
            // IsWarningOnVerifyVisible, so they show and hide together.
            warningLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(OrderReceivedViewModel.IsWarningOnVerifyVisible));

            var amountLabel = new Label();
            amountLabel.SetBinding(Label.TextProperty, nameof(OrderReceivedViewModel.VerifyPopupAmountLabel));
            amountLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(OrderReceivedViewModel.IsWarningOnVerifyVisible));

            // One unit high, so it draws as a thin line under the warning block.
            var warningSeparator = new BoxView { HeightRequest = 1 };
            warningSeparator.SetBinding(VisualElement.IsVisibleProperty, nameof(OrderReceivedViewModel.IsWarningOnVerifyVisible));

            var verifyAndUpdateButton = new Button();
            // Only the command is bound here, since no Text is set in this code.
            verifyAndUpdateButton.SetBinding(Button.CommandProperty, nameof(OrderReceivedViewModel.VerifyAndUpdateOrderReceivedButtonPressedPopupCommand));

            var verifyButton = new Button();
            verifyButton.SetBinding(Button.CommandProperty, nameof(OrderReceivedViewModel.VerifyButtonPressedPopupCommand));

            return new StackLayout
            {
                Children =
                {
                    titleLabel,
                    amountTitleLabel,
                    amountUpDown,
                    warningLabel,
                    amountLabel,
                    warningSeparator,
                    verifyAndUpdateButton,
                    verifyButton
                }
            };
        }
    }
}
