/*
 * Builds the release-note item page in code: a header with back and save buttons above a scrolling
 * form bound to view-model properties. The page and four Syncfusion controls are registered by
 * name in a new name scope, so name lookups find them.
 */
using IXVOTRO.Behaviors.SfSegmentedControl;
using IXVOTRO.Interfaces;
using IXVOTRO.UI.ReleaseNoteViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    public partial class ReleaseNoteItemPage : ContentPage, IDisposable
    {
        // Named elements of the page (the page is built in code below, not from XAML).
        private ReleaseNoteItemPage ReleaseNoteItem;
        private Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown fro_NumericUpDown_PhysicalAmount;
        private Syncfusion.XForms.ComboBox.SfComboBox fro_combobox_Units;
        private Syncfusion.XForms.ComboBox.SfComboBox fro_combobox_Taxable;
        private Syncfusion.XForms.Buttons.SfSegmentedControl fro_Segment_DPHRate;

        private void InitializeComponent()
        {
            ReleaseNoteItem = this;

            // Header
            Button backButton = new Button { Text = "<" };
            backButton.SetBinding(Button.CommandProperty, "BackCommand");

            Button saveButton = new Button { Text = "Save" };
            saveButton.SetBinding(Button.CommandProperty, "SaveItemCommand");

            Label demoLabel = new Label { Text = "DEMO", VerticalTextAlignment = TextAlignment.Center };
            demoLabel.SetBinding(IsVisibleProperty, "IsDemo");

            Grid header = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            header.Children.Add(backButton, 0, 0);
            header.Children.Add(demoLabel, 1, 0);
            header.Children.Add(saveButton, 2, 0);

            // Item image
            Image itemImage = new Image { HeightRequest = 150, Aspect = Aspect.AspectFit };
            itemImage.SetBinding(IsVisibleProperty, "ReleaseNoteItemModel.HasImage");
            itemImage.SetBinding(Image.SourceProperty, "ItemImage");

            BoxView noImage = new BoxView { HeightRequest = 150, Color = Color.LightGray };
            noImage.SetBinding(IsVisibleProperty, "ReleaseNoteItemModel.HasNotImage");

            Button stockCardButton = new Button { Text = "Stock card" };
            stockCardButton.SetBinding(Button.CommandProperty, "OpenStockCardDetailCommand");

            // Item name
            Label itemName = new Label { FontAttributes = FontAttributes.Bold };
            itemName.SetBinding(Label.TextProperty, "ReleaseNoteItemModel.Showable_NumberWithName");

            // Barcode
            Label barcodeCaption = new Label { Text = "Barcode" };
            barcodeCaption.SetBinding(IsVisibleProperty, "IsBarcodeVisible");

            Entry barcodeEntry = new Entry();
            barcodeEntry.SetBinding(Entry.TextProperty, "ReleaseNoteItemModel.BarCode", BindingMode.TwoWay);
            barcodeEntry.SetBinding(IsVisibleProperty, "IsBarcodeVisible");

            // Variant
            Button variantButton = new Button { Text = "Variant" };
            variantButton.SetBinding(IsVisibleProperty, "IsVariantVisible");
            variantButton.SetBinding(Button.CommandProperty, "VariantSelectedCommand");

            Entry variantEntry = new Entry { IsReadOnly = true };
            variantEntry.SetBinding(Entry.TextProperty, "ReleaseNoteItemModel.VariantName", BindingMode.TwoWay);
            variantEntry.SetBinding(IsVisibleProperty, "IsVariantVisible");

            // Quantity and unit
            fro_NumericUpDown_PhysicalAmount = new Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown();
            // Each typed key is pushed as the value, so a save tapped while the field has focus reads the typed amount.
            fro_NumericUpDown_PhysicalAmount.SetValue(Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown.ValueChangeModeProperty, Syncfusion.SfNumericUpDown.XForms.ValueChangeMode.OnKeyFocus);
            fro_NumericUpDown_PhysicalAmount.SetBinding(Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown.ValueProperty, "Amount", BindingMode.TwoWay);
            fro_NumericUpDown_PhysicalAmount.SetBinding(Syncfusion.SfNumericUpDown.XForms.SfNumericUpDown.MaximumDecimalDigitsProperty, "SelectQuantityDecimalDigits");
            // The view model's Amount is read-only; a typed amount goes to its AmountChangedCommand.
            fro_NumericUpDown_PhysicalAmount.ValueChanged += (sender, e) => (BindingContext as ReleaseNoteItemViewModel)?.AmountChangedCommand?.Execute(Convert.ToDecimal(e.Value));

            fro_combobox_Units = new Syncfusion.XForms.ComboBox.SfComboBox();
            fro_combobox_Units.SetBinding(BindingContextProperty, ".");
            fro_combobox_Units.SetBinding(Syncfusion.XForms.ComboBox.SfComboBox.DataSourceProperty, "ReleaseNoteItemModel.AvailableUnits_StringList");
            fro_combobox_Units.SetBinding(Syncfusion.XForms.ComboBox.SfComboBox.SelectedItemProperty, "Unit", BindingMode.TwoWay);

            // Price
            Syncfusion.XForms.ComboBox.SfComboBox priceTypeComboBox = new Syncfusion.XForms.ComboBox.SfComboBox();
            priceTypeComboBox.SetBinding(Syncfusion.XForms.ComboBox.SfComboBox.SelectedItemProperty, "PriceType", BindingMode.TwoWay);
            priceTypeComboBox.SetBinding(Syncfusion.XForms.ComboBox.SfComboBox.DataSourceProperty, "PriceTypes");

            Label priceLabel = new Label();
            priceLabel.SetBinding(Label.TextProperty, "PriceFormatted");

            Button priceButton = new Button { Text = "Price" };
            priceButton.SetBinding(Button.CommandProperty, "PriceSelectedCommand");

            // VAT
            fro_combobox_Taxable = new Syncfusion.XForms.ComboBox.SfComboBox();

            fro_Segment_DPHRate = new Syncfusion.XForms.Buttons.SfSegmentedControl();
            fro_Segment_DPHRate.SetBinding(IsEnabledProperty, "IsVATSelectionEnabled", BindingMode.TwoWay);
            fro_Segment_DPHRate.SetBinding(Syncfusion.XForms.Buttons.SfSegmentedControl.ItemsSourceProperty, "VATRates");
            fro_Segment_DPHRate.SetBinding(Syncfusion.XForms.Buttons.SfSegmentedControl.SelectedIndexProperty, "VATRate_Index", BindingMode.TwoWay);
            // A chosen rate goes to the view model's VATRateChangedCommand, which writes it to the item and reprices it
            // (the app's SfSegmentedControlBehavior, as on the order and receive-note item pages).
            SfSegmentedControlBehavior lc_VATRateBehavior = new SfSegmentedControlBehavior();
            lc_VATRateBehavior.SetBinding(SfSegmentedControlBehavior.CommandProperty, "VATRateChangedCommand");
            fro_Segment_DPHRate.Behaviors.Add(lc_VATRateBehavior);
            fro_Segment_DPHRate.SetBinding(BindingContextProperty, ".");

            Label vatRateLabel = new Label();
            vatRateLabel.SetBinding(Label.TextProperty, "VATRate_Selected", BindingMode.TwoWay);
            vatRateLabel.SetBinding(IsVisibleProperty, "IsVATRateDisplayed");

            Button vatEnableButton = new Button { Text = "VAT" };
            vatEnableButton.SetBinding(Button.CommandProperty, "VATSelectionEnableCommand");

            // Locations
            Button locationsButton = new Button { Text = "Locations" };
            locationsButton.SetBinding(Button.CommandProperty, "OpenLocationEditCommand");

            // Serial or production numbers: the view model's menu, one row each (ReleaseNoteItemPage.MenuItemTemplate.cs)
            StackLayout menuItemsList = new StackLayout();
            BindableLayout.SetItemTemplate(menuItemsList, CreateMenuItemTemplate());
            menuItemsList.SetBinding(BindableLayout.ItemsSourceProperty, "MenuItems");

            // The names the view model and the templates look up with FindByName, as XAML would register them.
            Xamarin.Forms.Internals.INameScope lc_NameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, lc_NameScope);
            lc_NameScope.RegisterName(nameof(ReleaseNoteItem), ReleaseNoteItem);
            lc_NameScope.RegisterName(nameof(fro_NumericUpDown_PhysicalAmount), fro_NumericUpDown_PhysicalAmount);
            lc_NameScope.RegisterName(nameof(fro_combobox_Units), fro_combobox_Units);
            lc_NameScope.RegisterName(nameof(fro_combobox_Taxable), fro_combobox_Taxable);
            lc_NameScope.RegisterName(nameof(fro_Segment_DPHRate), fro_Segment_DPHRate);

            Content = new StackLayout
            {
                Children =
                {
                    header,
                    new ScrollView
                    {
                        Content = new StackLayout
                        {
                            Padding = new Thickness(10),
                            Children =
                            {
                                itemImage,
                                noImage,
                                stockCardButton,
                                itemName,
                                barcodeCaption,
                                barcodeEntry,
                                variantButton,
                                variantEntry,
                                fro_NumericUpDown_PhysicalAmount,
                                fro_combobox_Units,
                                priceTypeComboBox,
                                priceLabel,
                                priceButton,
                                fro_combobox_Taxable,
                                fro_Segment_DPHRate,
                                vatRateLabel,
                                vatEnableButton,
                                locationsButton,
                                menuItemsList,
                                new ReleaseNoteItemDetailView()
                            }
                        }
                    }
                }
            };
        }
    }

}
