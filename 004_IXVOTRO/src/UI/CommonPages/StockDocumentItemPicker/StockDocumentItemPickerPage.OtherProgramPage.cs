/*
 * Builds a view model from the document context passed to the constructor and hands it to
 * FocusOnLoad. A static factory defines, in code, the template for one item row. Each row shows a
 * 60x60 picture or a grey placeholder beside a column of labels. The labels bind by property name
 * to StockDocumentItemPickerModel.
 */
using IXVOTRO.Models.Common.StockDocumentItemPicker;
using IXVOTRO.ViewModels.Common.StockDocumentItemPicker;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.CommonPages.StockDocumentItemPicker;

/// <summary>
/// מסך בחירת פריט במסמך מלאי.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StockDocumentItemPickerPage : ContentPage
{
    /// <summary>
    /// ViewModel of the page.
    /// </summary>
    private StockDocumentItemPickerPageVM viewModel;

    /// <summary>
    /// מסך בחירת פריט במסמך מלאי.
    /// </summary>
    public StockDocumentItemPickerPage(string date, string docType, string stockCode, string customerCode, string languageCode, bool showReserveColumns = false)
    {
        // Loads the compiled XAML half of this partial class, so the elements it declares exist
        // before the rest of the constructor runs.
        InitializeComponent();

        // The six arguments pass straight through; a caller that omits showReserveColumns passes
        // false.
        this.viewModel = new StockDocumentItemPickerPageVM(date, docType, stockCode, customerCode, languageCode, showReserveColumns);

        #region FocusOnLoad
        // Runs after the view model is created, so the field it receives is never null here.
        FocusOnLoad(this.viewModel);
        #endregion
    }

    /// <summary>
    /// Template of one item row in the list.
    /// </summary>
    private static DataTemplate CreateItemTemplate()
    {
        // The lambda runs for each row the list creates, so every row gets its own controls. The
        // bindings name only properties, so they resolve against the row's own item.
        return new DataTemplate(() =>
        {
            var image = new Image
            {
                WidthRequest = 60,
                HeightRequest = 60,
                Aspect = Aspect.AspectFit
            };
            // The image and the placeholder share one Grid cell and the same 60x60 size. When
            // HasImage and HasNotImage are opposite, exactly one shows and the row height stays
            // the same.
            image.SetBinding(IsVisibleProperty, nameof(StockDocumentItemPickerModel.HasImage));
            image.SetBinding(Image.SourceProperty, nameof(StockDocumentItemPickerModel.Image));

            var noImage = new BoxView
            {
                WidthRequest = 60,
                HeightRequest = 60,
                Color = Color.LightGray
            };
            noImage.SetBinding(IsVisibleProperty, nameof(StockDocumentItemPickerModel.HasNotImage));

            var nameLabel = new Label { FontAttributes = FontAttributes.Bold };
            nameLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.Name));

            var variantNameLabel = new Label();
            variantNameLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.VariantName));

            var numberLabel = new Label();
            numberLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.NumberWithCashRegisterCode));

            var amountLabel = new Label();
            amountLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.AmountEvidenceWithUnit));

            var actionPriceLabel = new Label();
            // This label is hidden unless the flag is true, while the regular price label below is
            // always shown.
            actionPriceLabel.SetBinding(IsVisibleProperty, nameof(StockDocumentItemPickerModel.Show_PriceInActionWithVATWithDiscount));
            actionPriceLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.PriceInActionWithVATWithDiscount));

            var priceLabel = new Label();
            priceLabel.SetBinding(Label.TextProperty, nameof(StockDocumentItemPickerModel.PriceWithCurrency));

            // The picture cell sits at the left, and the FillAndExpand text column takes the
            // remaining width.
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(5),
                Children =
                {
                    new Grid { Children = { image, noImage } },
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            nameLabel,
                            variantNameLabel,
                            numberLabel,
                            amountLabel,
                            actionPriceLabel,
                            priceLabel
                        }
                    }
                }
            };
        });
    }
}
