/*
 * Builds in code the view tree for one received order item's detail section: a root grid with an
 * additional-information block, an editable notice block and a stock-group row. Caption texts are
 * bound through Translate, and value texts are bound to paths under OrderReceivedItemModel, so
 * values appear only once the returned grid's BindingContext exposes that property. Colors and
 * styles come from application-level resources through GetResource, and the casts to Color or
 * Style fail if a key holds another type.
 */
using ZXing.Net.Mobile.Forms;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Models;
using System;
using ZXing;
using IXVOTRO.UI.OrderReceivedViewModels;
using IXVOTRO.UI.OrderReceivedPages;
using Xamarin.Forms.Xaml;
using IXVOTRO.WebService;
using Newtonsoft.Json;
using Xamarin.Forms;
using IXVOTRO.Helpers.Language;
using Xamarin.CommunityToolkit.Effects;

namespace IXVOTRO.UI.OrderReceivedPages
{
    public partial class OrderReceivedItemPage : ContentPage, IDisposable
    {
        private sealed partial class ItemDetailTemplate
        {
            /// <summary>
            /// Builds a new, unshared tree on every call and returns it typed as object.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Three auto-height rows, one per section, so each section takes only the height
                // its contents need.
                var rootGrid = new Grid();
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // Additional information
                var additionalGrid = new Grid();
                // Attached grid properties such as the row index can be set before the child is
                // added to its parent grid.
                Grid.SetRow(additionalGrid, 0);
                additionalGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                additionalGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var additionalTitleLabel = new Label();
                Grid.SetRow(additionalTitleLabel, 0);
                // The caption is a binding built from a translation key rather than a fixed
                // string.
                additionalTitleLabel.SetBinding(Label.TextProperty, Translate("lbl_ReleaseNoteItem_AdditionalInfo"));
                additionalTitleLabel.Padding = new Thickness(16, 16, 16, 0);
                additionalTitleLabel.FontSize = 16;
                additionalTitleLabel.FontFamily = "RobotoRegular";
                additionalTitleLabel.TextColor = (Color)GetResource("SecondaryTextColor");
                additionalTitleLabel.VerticalOptions = LayoutOptions.Center;
                // Xamarin.Forms gives explicitly set local values priority over style setters, so
                // this style only supplies properties not already assigned above.
                additionalTitleLabel.Style = (Style)GetResource("LabelButtonStyle");
                additionalGrid.Children.Add(additionalTitleLabel);

                var additionalTextLabel = new Label();
                Grid.SetRow(additionalTextLabel, 1);
                additionalTextLabel.Padding = new Thickness(16, 0, 16, 0);
                // If the BindingContext has no OrderReceivedItemModel, the binding resolves
                // nothing and the label stays empty.
                additionalTextLabel.SetBinding(Label.TextProperty, new Binding("OrderReceivedItemModel.TextAdditional"));
                // End alignment places the value at the right edge of its row, away from the
                // left-aligned caption.
                additionalTextLabel.HorizontalOptions = LayoutOptions.End;
                additionalTextLabel.VerticalOptions = LayoutOptions.Center;
                additionalTextLabel.FontSize = 14;
                additionalTextLabel.FontFamily = "RobotoRegular";
                additionalTextLabel.TextColor = (Color)GetResource("PrimaryTextColor");
                additionalGrid.Children.Add(additionalTextLabel);

                rootGrid.Children.Add(additionalGrid);

                // Notice
                var noticeGrid = new Grid();
                Grid.SetRow(noticeGrid, 1);
                noticeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                noticeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var noticeTitleLabel = new Label();
                Grid.SetRow(noticeTitleLabel, 0);
                noticeTitleLabel.SetBinding(Label.TextProperty, Translate("lbl_ReleaseNoteItem_Notice"));
                noticeTitleLabel.Padding = new Thickness(16, 16, 16, 0);
                noticeTitleLabel.FontSize = 16;
                noticeTitleLabel.FontFamily = "RobotoRegular";
                noticeTitleLabel.TextColor = (Color)GetResource("SecondaryTextColor");
                noticeTitleLabel.VerticalOptions = LayoutOptions.Center;
                noticeGrid.Children.Add(noticeTitleLabel);

                var noticeEditor = new Editor();
                Grid.SetRow(noticeEditor, 1);
                noticeEditor.Margin = new Thickness(16, 0, 16, 16);
                var background = GetResource("BackgroundColor");
                // The resource may be stored either as a Color or as a Brush. A Color is wrapped
                // in a SolidColorBrush because Background takes a Brush. Any other type fails the
                // cast.
                noticeEditor.Background = background is Color backgroundColor ? new SolidColorBrush(backgroundColor) : (Brush)background;
                noticeEditor.FontSize = 14;
                noticeEditor.FontFamily = "RobotoRegular";
                noticeEditor.TextColor = (Color)GetResource("PrimaryTextColor");
                // Editor.Text binds two-way by default, so text the user types is written back to
                // Notice.
                noticeEditor.SetBinding(Editor.TextProperty, new Binding("OrderReceivedItemModel.Notice"));
                noticeEditor.SetBinding(Editor.PlaceholderProperty, Translate("lbl_ReleaseNoteItem_NoticePlaceholder"));
                noticeEditor.PlaceholderColor = (Color)GetResource("GreyTextColor");
                noticeEditor.HeightRequest = 148;
                // Sets the attached CornerRadiusEffect property to round the editor's corners with
                // radius 8.
                noticeEditor.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(8));
                // Caps user input at 255 characters.
                noticeEditor.MaxLength = 255;
                noticeGrid.Children.Add(noticeEditor);

                rootGrid.Children.Add(noticeGrid);

                // Stock group
                var stockGroupGrid = new Grid();
                Grid.SetRow(stockGroupGrid, 2);
                // The row has a fixed height of 56. The two star columns split the width equally
                // between caption and value.
                stockGroupGrid.HeightRequest = 56;
                stockGroupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                stockGroupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var stockGroupTitleLabel = new Label();
                Grid.SetColumn(stockGroupTitleLabel, 0);
                stockGroupTitleLabel.SetBinding(Label.TextProperty, Translate("lbl_StockGroup"));
                stockGroupTitleLabel.Padding = new Thickness(16);
                stockGroupTitleLabel.FontSize = 16;
                stockGroupTitleLabel.FontFamily = "RobotoRegular";
                stockGroupTitleLabel.TextColor = (Color)GetResource("SecondaryTextColor");
                stockGroupTitleLabel.VerticalOptions = LayoutOptions.Center;
                stockGroupGrid.Children.Add(stockGroupTitleLabel);

                var stockGroupLabel = new Label();
                Grid.SetColumn(stockGroupLabel, 1);
                stockGroupLabel.Padding = new Thickness(16, 0, 16, 0);
                stockGroupLabel.SetBinding(Label.TextProperty, new Binding("OrderReceivedItemModel.StockGroup"));
                stockGroupLabel.HorizontalOptions = LayoutOptions.End;
                stockGroupLabel.VerticalOptions = LayoutOptions.Center;
                stockGroupLabel.FontSize = 16;
                stockGroupLabel.FontFamily = "RobotoRegular";
                stockGroupLabel.TextColor = (Color)GetResource("PrimaryTextColor");
                stockGroupGrid.Children.Add(stockGroupLabel);

                // The divider sets no row or column, so it sits in column 0 and, with its span of
                // 2, covers the full width. VerticalOptions End keeps the 1-unit line at the
                // bottom of the 56-high row.
                var divider = new BoxView();
                Grid.SetColumnSpan(divider, 2);
                divider.VerticalOptions = LayoutOptions.End;
                divider.HeightRequest = 1;
                divider.BackgroundColor = (Color)GetResource("DividerDarkColor");
                divider.HorizontalOptions = LayoutOptions.Fill;
                stockGroupGrid.Children.Add(divider);

                rootGrid.Children.Add(stockGroupGrid);

                return rootGrid;
            }

            /// <summary>
            /// Wraps a translation key in a TranslateExtension and returns the binding it provides.
            /// No service provider is passed.
            /// </summary>
            private static BindingBase Translate(string key)
            {
                return new TranslateExtension { Text = key }.ProvideValue(null);
            }

            private static object GetResource(string key)
            {
                // Looks only in the application's resource dictionary, not in page or element
                // resources.
                return Application.Current.Resources[key];
            }
        }
    }
}
