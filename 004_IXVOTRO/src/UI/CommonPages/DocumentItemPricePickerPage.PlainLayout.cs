/*
 * Builds the price picker page in code and ties each control to the view model through the page's
 * BindingContext. The buttons run the view model's back and save commands, a DEMO label follows
 * IsDemo, the numeric box edits Price, and the list shows calculated prices. Picking a price
 * forwards the selection to PriceSelectedCommand.
 */
using IXVOTRO.Models.Common.DocumentItemPricePickerPage;
using IXVOTRO.UI.CommonViewModels.DocumentItemPricePicker;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages
{
    public partial class DocumentItemPricePickerPage
    {
        private void BuildLayout()
        {
            var backButton = new Button { Text = "Back" };
            // Paths use nameof on the view model, so renaming a property there keeps these
            // bindings in step.
            backButton.SetBinding(Button.CommandProperty, nameof(DocumentItemPricePickerViewModel.BackCommand));

            var saveButton = new Button { Text = "Save" };
            saveButton.SetBinding(Button.CommandProperty, nameof(DocumentItemPricePickerViewModel.SaveDocumentItemPriceCommand));

            var demoLabel = new Label { Text = "DEMO" };
            demoLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(DocumentItemPricePickerViewModel.IsDemo));

            fro_Entry_Price = new SfNumericTextBox();
            // TwoWay binding writes typed values back into Price as well as showing them.
            fro_Entry_Price.SetBinding(SfNumericTextBox.ValueProperty, nameof(DocumentItemPricePickerViewModel.Price), BindingMode.TwoWay);

            fro_ListView_PricePicker = new CollectionView { SelectionMode = SelectionMode.Single };
            // The dotted path reaches through the nested model to its PriceEnginePrice_List.
            fro_ListView_PricePicker.SetBinding(ItemsView.ItemsSourceProperty,
                nameof(DocumentItemPricePickerViewModel.DocumentItemPricePickerModel) + "." + nameof(DocumentItemPricePickerModel.PriceEnginePrice_List));
            // The selection event's arguments go to the command, which reads the picked price from
            // them; with single selection only one calculated price is passed at a time.
            fro_ListView_PricePicker.SelectionChanged += (s, e) => ((DocumentItemPricePickerViewModel)BindingContext).PriceSelectedCommand.Execute(e);

            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { backButton, demoLabel, saveButton }
            };

            // Controls stack vertically: the header row, then the price box, then the list.
            Content = new StackLayout
            {
                Children = { header, fro_Entry_Price, fro_ListView_PricePicker }
            };
        }
    }
}
