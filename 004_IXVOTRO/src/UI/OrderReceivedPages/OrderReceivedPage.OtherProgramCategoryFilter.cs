/*
 * Turns category choices into order filters on a view model and builds one order row's view in
 * code. The constructor makes the view model, which also serves as the page's binding context, so
 * every handler here reaches it through the shared viewmodel field. A filter is chosen in one of
 * two ways: by text from CategoryEntryControl, parsed in CategoryEntryControl_CategoryChanged, or
 * through a popup that holds one ListViewPicker kept across opens. When the popup closes,
 * OnCategorySelected reads its selection. Both ways set SelectedCategoryFilterItem and then ask
 * the view model to reload orders. CreateOrderReceivedItemView uses FindResource for colours and
 * converters and binds each label to a property of the order item.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using IXVOTRO.UI.OrderReceivedViewModels;
using System.Collections.Generic;
using IXVOTRO.Controls.Zalvono_Picker;

namespace IXVOTRO.UI.OrderReceivedPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderReceivedPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Assigned once in the constructor and used by every handler, so no handler may run before
        /// the constructor finishes.
        /// </summary>
        OrderReceivedViewModel viewmodel;
        public OrderReceivedPage()
        {
            InitializeComponent();
            // The view model takes the page itself, and the same instance is the binding context,
            // so bindings and code-behind share one state.
            BindingContext = viewmodel = new OrderReceivedViewModel(this);
        }

        /// <summary>
        /// Returning true stops the platform's default back navigation, so going back happens only
        /// through GoBackCommand.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            viewmodel.GoBackCommand.Execute(null);
            return true;
        }

        /// <summary>
        /// Acts only when CString holds the " - " separator, and builds a filter from the category
        /// ID before it and the control's CategoryName.
        /// </summary>
        private async void CategoryEntryControl_CategoryChanged(object sender, EventArgs e)
        {
            if (CString.Contains(" - "))
            {
                try
                {
                    // Only the text before the first " - " is parsed, because the split count is
                    // 2. For example, "12 - Drinks" gives 12, and "A1 - Drinks" fails TryParse and
                    // gives 0.
                    int eCategoryID = int.TryParse(CString.Split(new[] { " - " }, 2, StringSplitOptions.None)[0].ToString(), out _) ? int.Parse(CString.Split(new[] { " - " }, 2, StringSplitOptions.None)[0].ToString()) : 0;
                    string sCategoryName = CategoryEntryControl.CategoryName;
                    // The new filter uses the parsed ID only at the top level (Cat1). Every other
                    // level and sub field is 0, and the level comes from the control.
                    OrderReceivedViewModel.CategoryFilterItem fEmp = new OrderReceivedViewModel.CategoryFilterItem()
                    {

                        CategoryName = new CategoryString(eCategoryID, sCategoryName),

                        Category = new Category()
                        {
                            Cat1 = eCategoryID,
                            Cat1Sub = 0,
                            Cat2 = 0,
                            Cat2Sub = 0,
                            Cat3 = 0,
                            Cat3Sub = 0,
                            Cat4 = 0,
                            Cat4Sub = 0,
                            Cat5 = 0,
                            Cat5Sub = 0,
                        },
                        CategoryLevel=CategoryEntryControl.CategoryLevel
                    };
                    // The item added to OrderFilterList and the one set as
                    // SelectedCategoryFilterItem below are two separate objects with equal values.
                    // Changing one does not change the other.
                    viewmodel.OrderFilterList.Add(fEmp);
                    viewmodel.SelectedCategoryFilterItem = new OrderReceivedViewModel.CategoryFilterItem()
                    {
                        CategoryName = new CategoryString(eCategoryID, sCategoryName),
                        Category = new Category()
                        {
                            Cat1 = eCategoryID,
                            Cat1Sub = 0,
                            Cat2 = 0,
                            Cat2Sub = 0,
                            Cat3 = 0,
                            Cat3Sub = 0,
                            Cat4 = 0,
                            Cat4Sub = 0,
                            Cat5 = 0,
                            Cat5Sub = 0,
                        },
                        CategoryLevel = CategoryEntryControl.CategoryLevel
                    };
                    
                    // Passing true to GetOrdersWithfilter reloads orders only after both the list
                    // and the selection are set. Any exception from this block, including one from
                    // the reload, is caught by the empty catch, so the handler ends without a
                    // message.
                    await viewmodel.GetOrdersWithfilter(true);
                }
                catch
                {

                }
            }
        }

        ListViewPicker _control;
        /// <summary>
        /// Builds the list of categories for the popup, creates or refreshes the shared picker, and
        /// shows it inside a SelectNestedCategoryControl popup.
        /// </summary>
        private async void CategoryEntryControl_FilterIconClicked(object sender, EventArgs e)
        {
            // The list always starts with one Category whose fields are all zero, ahead of the
            // parent categories. With three parent categories, the picker gets four entries.
            List<Category> _categories = new List<Category>
                {
                    new Category()
                    {
                        Cat1=0,
                        Cat1Sub=0,
                        Cat2=0,
                        Cat2Sub=0,
                        Cat3=0,
                        Cat3Sub=0,
                        Cat4=0,
                        Cat4Sub=0,
                        Cat5=0,
                        Cat5Sub=0,
                    }
                };
            // Each parent category becomes a Category holding only its Cat1_Id, with all lower
            // levels set to zero.
            foreach (CategoryCacheObject item in viewmodel.GetParentCategories)
            {
                _categories.Add(new Category()
                {
                    Cat1 = item.Cat1_Id,
                    Cat1Sub = 0,
                    Cat2 = 0,
                    Cat2Sub = 0,
                    Cat3 = 0,
                    Cat3Sub = 0,
                    Cat4 = 0,
                    Cat4Sub = 0,
                    Cat5= 0,
                    Cat5Sub = 0,
                });
            }
            // The picker is created on the first open only. Later opens reuse it, so whatever
            // OnCategorySelected reads from it is this same instance.
            if (_control == null)
                _control = new ListViewPicker()
                {
                    Categories = _categories.ToArray(),
                    Title = viewmodel.GetLanguageName("SELECT_CATEGORY"),
                    CategoryLevel=0
                };
            else
            {
                // When the picker is reused, its Categories array is replaced and UpdateLayout is
                // called, so the picker shows the newly built list instead of the one from the
                // last open.
                _control.Categories = _categories.ToArray();
                _control.UpdateLayout();
            }

            // OnPopFinished is set to OnCategorySelected, so the selection is read only after the
            // popup has closed.
            await viewmodel.Navigation.PushPopupAsync(new SelectNestedCategoryControl(_control) { OnPopFinished = OnCategorySelected, });
        }

        /// <summary>
        /// Runs when the popup closes. It copies the picker's selection into the entry control and
        /// the view model, then triggers filtering.
        /// </summary>
        private void OnCategorySelected(object sender, EventArgs e)
        {
            // If the popup closed with nothing selected, the filter is left unchanged and only the
            // handler cleanup below runs.
            if (_control.SelectedItem != null)
            {
                CategoryEntryControl.CategoryName = (_control.SelectedItem as CategoryString).Name;
                viewmodel.SelectedCategoryFilterItem = new OrderReceivedViewModel.CategoryFilterItem()
                {
                    CategoryName = _control.SelectedItem as CategoryString,
                    Category = _control.Categories[0]
                };
                // CanExecute is checked first, so the filter command runs only when the view model
                // allows it.
                var triggerComplete = viewmodel.OrderReceivedFilterTriggerCommand.CanExecute(null);
                if (triggerComplete)
                {
                    viewmodel.OrderReceivedFilterTriggerCommand.Execute(null);
                }
            }
            // Both handlers are cleared on every close, whether or not something was selected. The
            // reused _control therefore starts the next open without handlers left from the last
            // one.
            _control.SelectionChanged = null;
            _control.SelectedIndexChanged = null;

        }

        /// <summary>
        /// Looks up the page's own Resources first and falls back to the application resources. A
        /// page resource with the same key therefore wins over the application one.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            // The application ResourceDictionary indexer throws when the key is missing. Callers
            // cast the result straight to Color or IValueConverter, so each key used below must
            // exist in one of the two dictionaries.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Builds in code one row for an order item. Every Binding below without a source resolves
        /// against the item that becomes the row's binding context.
        /// </summary>
        private Grid CreateOrderReceivedItemView()
        {
            // The four star rows share the height of 140 left after the 1-unit divider row and the
            // grid's row spacing. Columns 0, 2 and 3 are fixed at 50, 60 and 90, and column 1 is
            // the only star column. On a 360-wide row with the default spacing of 6, column 1 gets
            // 360 - 200 - 18 = 142.
            Grid itemGrid = new Grid()
            {
                HeightRequest = 140,
                RowDefinitions =
                {
                    new RowDefinition() { Height = GridLength.Star },
                    new RowDefinition() { Height = GridLength.Star },
                    new RowDefinition() { Height = GridLength.Star },
                    new RowDefinition() { Height = GridLength.Star },
                    new RowDefinition() { Height = 1 },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition() { Width = 50 },
                    new ColumnDefinition() { Width = new GridLength(3, GridUnitType.Star) },
                    new ColumnDefinition() { Width = 60 },
                    new ColumnDefinition() { Width = 90 },
                }
            };
            TapGestureRecognizer itemTap = new TapGestureRecognizer();
            // The command path starts at the page, because the row's own BindingContext is the
            // item. This reaches OrderReceivedItemClickedCommand on the page's view model.
            itemTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OrderReceivedItemClickedCommand", source: this));
            // Binding "." passes the whole item as the command parameter.
            itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            itemGrid.GestureRecognizers.Add(itemTap);

            // Spans rows 0 to 2 in column 0 and holds either the two count boxes or the verify
            // icon.
            Grid verifyGrid = new Grid();
            Grid.SetColumn(verifyGrid, 0);
            Grid.SetRow(verifyGrid, 0);
            Grid.SetRowSpan(verifyGrid, 3);

            Grid verifyCountsGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.End,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition() { Height = GridLength.Star },
                    new RowDefinition() { Height = GridLength.Star },
                }
            };
            // The counts grid is visible when IsVerifyCountsNotVisible is false, through the
            // inverting converter. The icon label below binds the same flag directly, so one of
            // the two shows at a time.
            verifyCountsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVerifyCountsNotVisible", converter: (IValueConverter)FindResource("InvertedBoolConverter")));

            Grid requiredGrid = new Grid()
            {
                HeightRequest = 46,
                WidthRequest = 46,
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = (Color)FindResource("RedTextColor")
            };
            Grid.SetRow(requiredGrid, 0);
            Label requiredLabel = new Label()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)FindResource("SecondaryColor"),
                FontFamily = "RobotoMedium",
                FontSize = 16
            };
            // The "{0:0}" format rounds to a whole number, so 3.6 shows as "4".
            requiredLabel.SetBinding(Label.TextProperty, new Binding("AmountVerify_Required", stringFormat: "{0:0}"));
            requiredGrid.Children.Add(requiredLabel);
            verifyCountsGrid.Children.Add(requiredGrid);

            Grid enteredGrid = new Grid()
            {
                HeightRequest = 46,
                WidthRequest = 46,
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = (Color)FindResource("GreenTextColor")
            };
            Grid.SetRow(enteredGrid, 1);
            Label enteredLabel = new Label()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)FindResource("SecondaryColor"),
                FontFamily = "RobotoMedium",
                FontSize = 16
            };
            enteredLabel.SetBinding(Label.TextProperty, new Binding("AmountVerify_UserEntered", stringFormat: "{0:0}"));
            enteredGrid.Children.Add(enteredLabel);
            verifyCountsGrid.Children.Add(enteredGrid);
            verifyGrid.Children.Add(verifyCountsGrid);

            Label verifyIconLabel = new Label()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 20,
                FontFamily = "IxvotroFont"
            };
            verifyIconLabel.SetBinding(Label.TextProperty, new Binding("VerifyIcon"));
            verifyIconLabel.SetBinding(Label.TextColorProperty, new Binding("VerifyIconColor"));
            verifyIconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVerifyCountsNotVisible"));
            verifyGrid.Children.Add(verifyIconLabel);
            itemGrid.Children.Add(verifyGrid);

            Label numberLabel = new Label()
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoRegular",
                FontSize = 14
            };
            Grid.SetRow(numberLabel, 0);
            Grid.SetColumn(numberLabel, 1);
            numberLabel.SetBinding(Label.TextProperty, new Binding("Number"));
            numberLabel.SetBinding(Label.TextColorProperty, new Binding("StockCardColor"));
            itemGrid.Children.Add(numberLabel);

            Label amountLabel = new Label()
            {
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoMedium",
                FontSize = 16,
                TextColor = (Color)FindResource("PrimaryTextColor")
            };
            Grid.SetRow(amountLabel, 0);
            Grid.SetColumn(amountLabel, 2);
            amountLabel.SetBinding(Label.TextProperty, new Binding("Showable_Amount_WithUnit"));
            itemGrid.Children.Add(amountLabel);

            Grid priceGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition() { Width = GridLength.Auto },
                    new ColumnDefinition() { Width = GridLength.Auto },
                }
            };
            Grid.SetColumn(priceGrid, 3);
            Grid.SetRow(priceGrid, 0);

            // A fixed glyph in the icon font, shown only when HasDiscount is true and coloured
            // like the price.
            Label discountLabel = new Label()
            {
                Text = "m",
                Padding = new Thickness(0, 4, 0, 0),
                FontFamily = "ZalvonoCommonFont",
                FontSize = 12,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(discountLabel, 0);
            Grid.SetRow(discountLabel, 0);
            discountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDiscount"));
            discountLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
            priceGrid.Children.Add(discountLabel);

            Label unitPriceLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "RobotoMedium",
                FontSize = 16,
                MaxLines = 1,
                Padding = new Thickness(0, 0, 16, 0)
            };
            Grid.SetRow(unitPriceLabel, 0);
            Grid.SetColumn(unitPriceLabel, 1);
            unitPriceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT_Unit"));
            unitPriceLabel.SetBinding(Label.TextColorProperty, new Binding("PriceColor"));
            priceGrid.Children.Add(unitPriceLabel);
            itemGrid.Children.Add(priceGrid);

            // The name spans rows 1 and 2 and columns 1 through 3, taking up to two lines below
            // the number and the amount.
            Label nameLabel = new Label()
            {
                MaxLines = 2,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontFamily = "RobotoRegular",
                FontSize = 16,
                Padding = new Thickness(0, 0, 16, 0),
                TextColor = (Color)FindResource("PrimaryTextColor")
            };
            Grid.SetRow(nameLabel, 1);
            Grid.SetRowSpan(nameLabel, 2);
            Grid.SetColumn(nameLabel, 1);
            Grid.SetColumnSpan(nameLabel, 3);
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            itemGrid.Children.Add(nameLabel);

            Label variantLabel = new Label()
            {
                MaxLines = 2,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                Padding = new Thickness(0, 5, 0, 0),
                TextColor = (Color)FindResource("GreyTextColor")
            };
            // The variant label starts at row 2 and spans rows 2 and 3 across columns 1 through 3,
            // so it shares row 2 with the name.
            Grid.SetRow(variantLabel, 2);
            Grid.SetRowSpan(variantLabel, 2);
            Grid.SetColumn(variantLabel, 1);
            Grid.SetColumnSpan(variantLabel, 3);
            variantLabel.SetBinding(Label.TextProperty, new Binding("VariantName"));
            itemGrid.Children.Add(variantLabel);

            // The VAT rate and the price with VAT sit in row 3 under the amount and unit-price
            // columns, aligned to the end of their cells.
            Label vatRateLabel = new Label()
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                TextColor = (Color)FindResource("GreyTextColor")
            };
            Grid.SetColumn(vatRateLabel, 2);
            Grid.SetRow(vatRateLabel, 3);
            vatRateLabel.SetBinding(Label.TextProperty, new Binding("Showable_VATRate"));
            itemGrid.Children.Add(vatRateLabel);

            Label priceLabel = new Label()
            {
                MaxLines = 1,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                FontFamily = "RobotoRegular",
                FontSize = 14,
                Padding = new Thickness(0, 0, 16, 0),
                TextColor = (Color)FindResource("GreyTextColor")
            };
            Grid.SetRow(priceLabel, 3);
            Grid.SetColumn(priceLabel, 3);
            priceLabel.SetBinding(Label.TextProperty, new Binding("Showable_Price_WithVAT"));
            itemGrid.Children.Add(priceLabel);

            // The divider fills the 1-unit last row across all four columns, separating this row
            // from the next one.
            BoxView divider = new BoxView()
            {
                HeightRequest = 1,
                BackgroundColor = (Color)FindResource("DividerDarkColor")
            };
            Grid.SetRow(divider, 4);
            Grid.SetColumn(divider, 0);
            Grid.SetColumnSpan(divider, 4);
            itemGrid.Children.Add(divider);

            return itemGrid;
        }
    }
}
