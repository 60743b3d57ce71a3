/*
 * Builds the item details section of the receive note item page in code, as a three-row grid
 * holding an additional-info heading and value, a notice editor, and a stock group row with a
 * divider. Headings and the editor placeholder get their text from translation bindings, while
 * values bind to paths under ReceiveNoteItemModel. No binding context is set here, so those paths
 * resolve against the context the view inherits once it is placed in the page. Colours and styles
 * come from FindResource, which checks the page's own resources before the application's.
 */
using IXVOTRO.Helpers.Language;
using IXVOTRO.UI.ReceiveNoteViewModels;
using Syncfusion.XForms.ComboBox;
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNoteItemPage : ContentPage, IDisposable
    {
        private View CreateItemDetailsView()
        {
            // All three root rows are Auto, so each section takes only the height of its content,
            // and the rows stack in the order set by Grid.SetRow.
            var root = new Grid();
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var additionalInfoGrid = new Grid();
            Grid.SetRow(additionalInfoGrid, 0);
            additionalInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            additionalInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var additionalInfoLabel = new Label
            {
                Padding = new Thickness(16, 16, 16, 0),
                FontSize = 16,
                FontFamily = "RobotoRegular",
                TextColor = (Color)FindResource("SecondaryTextColor"),
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)FindResource("LabelButtonStyle")
            };
            Grid.SetRow(additionalInfoLabel, 0);
            // Translate returns a new binding on each call, so every label gets its own binding
            // and the text follows the current language.
            additionalInfoLabel.SetBinding(Label.TextProperty, Translate("lbl_ReceiveNoteItem_AdditionalInfo"));
            additionalInfoGrid.Children.Add(additionalInfoLabel);

            var additionalInfoValue = new Label
            {
                Padding = new Thickness(16, 0, 16, 0),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 14,
                FontFamily = "RobotoRegular",
                TextColor = (Color)FindResource("PrimaryTextColor")
            };
            Grid.SetRow(additionalInfoValue, 1);
            // This is a plain one-way path binding; the label stays empty until the inherited
            // context has a ReceiveNoteItemModel with TextAdditional.
            additionalInfoValue.SetBinding(Label.TextProperty, "ReceiveNoteItemModel.TextAdditional");
            additionalInfoGrid.Children.Add(additionalInfoValue);

            root.Children.Add(additionalInfoGrid);

            var noticeGrid = new Grid();
            Grid.SetRow(noticeGrid, 1);
            noticeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            noticeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var noticeLabel = new Label
            {
                Padding = new Thickness(16, 16, 16, 0),
                FontSize = 16,
                FontFamily = "RobotoRegular",
                TextColor = (Color)FindResource("SecondaryTextColor"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(noticeLabel, 0);
            noticeLabel.SetBinding(Label.TextProperty, Translate("lbl_ReceiveNoteItem_Notice"));
            noticeGrid.Children.Add(noticeLabel);

            // The background resource may be a Brush or a Color. A Brush is used as it is, and a
            // Color is wrapped in a SolidColorBrush. Any other type makes the Color cast throw.
            var background = FindResource("BackgroundColor");
            var noticeEditor = new Editor
            {
                Margin = new Thickness(16, 0, 16, 16),
                Background = background as Brush ?? new SolidColorBrush((Color)background),
                FontSize = 14,
                FontFamily = "RobotoRegular",
                TextColor = (Color)FindResource("PrimaryTextColor"),
                PlaceholderColor = (Color)FindResource("GreyTextColor"),
                HeightRequest = 148,
                MaxLength = 255
            };
            Grid.SetRow(noticeEditor, 1);
            // Editor.Text binds two-way by default, so typed text is written back to
            // ReceiveNoteItemModel.Notice. MaxLength caps that input at 255 characters.
            noticeEditor.SetBinding(Editor.TextProperty, "ReceiveNoteItemModel.Notice");
            noticeEditor.SetBinding(Editor.PlaceholderProperty, Translate("lbl_ReceiveNoteItem_NoticePlaceholder"));
            // Sets the toolkit's corner radius effect value on the editor, rounding its corners by
            // 8.
            noticeEditor.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(8));
            noticeGrid.Children.Add(noticeEditor);

            root.Children.Add(noticeGrid);

            // The row has a fixed height of 56 and two equal star columns, so the label and its
            // right-aligned value each get half the width.
            var stockGroupGrid = new Grid { HeightRequest = 56 };
            Grid.SetRow(stockGroupGrid, 2);
            stockGroupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            stockGroupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var stockGroupLabel = new Label
            {
                Padding = new Thickness(16),
                FontSize = 16,
                FontFamily = "RobotoRegular",
                TextColor = (Color)FindResource("SecondaryTextColor"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(stockGroupLabel, 0);
            stockGroupLabel.SetBinding(Label.TextProperty, Translate("lbl_StockGroup"));
            stockGroupGrid.Children.Add(stockGroupLabel);

            var stockGroupValue = new Label
            {
                Padding = new Thickness(16, 0, 16, 0),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                FontSize = 16,
                FontFamily = "RobotoRegular",
                TextColor = (Color)FindResource("PrimaryTextColor")
            };
            Grid.SetColumn(stockGroupValue, 1);
            stockGroupValue.SetBinding(Label.TextProperty, "ReceiveNoteItemModel.StockGroup");
            stockGroupGrid.Children.Add(stockGroupValue);

            // The divider is 1 unit high and, with VerticalOptions End, sits along the bottom edge
            // of the 56-high row.
            var divider = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                HeightRequest = 1,
                BackgroundColor = (Color)FindResource("DividerDarkColor"),
                HorizontalOptions = LayoutOptions.Fill
            };
            // With a span of 2, the divider starts in the default column 0 and runs the full row
            // width.
            Grid.SetColumnSpan(divider, 2);
            stockGroupGrid.Children.Add(divider);

            root.Children.Add(stockGroupGrid);

            return root;
        }

        /// <summary>
        /// Keys in the page's Resources take precedence over the application's. A key missing from
        /// both ends in the application dictionary's indexer, and every caller casts the result
        /// directly, so that value must match the expected type.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources[key];
        }

        private static BindingBase Translate(string key)
        {
            // TranslateExtension is used from code here, so it is asked for its binding with a
            // null service provider; the returned binding keeps the label text tied to the
            // current language.
            return new TranslateExtension { Text = key }.ProvideValue(null);
        }
    }
}
