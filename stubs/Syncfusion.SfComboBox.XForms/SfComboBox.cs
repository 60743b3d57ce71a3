// Stand-in for Syncfusion's SfComboBox (assembly Syncfusion.SfComboBox.XForms), which the tree cannot get here.
// Shows the selected item (its DisplayMemberPath property, else its text); a tap on it opens the drop-down, one row
// per item of DataSource (a view made from ItemTemplate, else a Button), and a tap on a row selects its item and closes
// the drop-down. Every change of SelectedItem raises SelectionChanged.
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public enum MultiSelectMode
    {
        None,
        Delimiter,
        Token
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object u_Value)
        {
            Value = u_Value;
        }

        public object Value { get; }
    }

    public class SfComboBox : ContentView
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(SfComboBox), null, propertyChanged: OnDataSourceChanged);
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfComboBox), Color.Default, propertyChanged: (b, o, n) => ((SfComboBox)b).lc_Selected.TextColor = (Color)n);
        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(SfComboBox), 14d, propertyChanged: (b, o, n) => ((SfComboBox)b).lc_Selected.FontSize = (double)n);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfComboBox), null, propertyChanged: (b, o, n) => ((SfComboBox)b).lc_Selected.FontFamily = (string)n);
        public static readonly BindableProperty DropDownBackgroundColorProperty = BindableProperty.Create(nameof(DropDownBackgroundColor), typeof(Color), typeof(SfComboBox), Color.Default, propertyChanged: (b, o, n) => ((SfComboBox)b).lc_DropDown.BackgroundColor = (Color)n);
        public static readonly BindableProperty DropDownBorderColorProperty = BindableProperty.Create(nameof(DropDownBorderColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty DropDownItemFontFamilyProperty = BindableProperty.Create(nameof(DropDownItemFontFamily), typeof(string), typeof(SfComboBox), null, propertyChanged: (b, o, n) => ((SfComboBox)b).BuildDropDown());
        public static readonly BindableProperty DropDownTextColorProperty = BindableProperty.Create(nameof(DropDownTextColor), typeof(Color), typeof(SfComboBox), Color.Default, propertyChanged: (b, o, n) => ((SfComboBox)b).BuildDropDown());
        public static readonly BindableProperty DropDownTextSizeProperty = BindableProperty.Create(nameof(DropDownTextSize), typeof(double), typeof(SfComboBox), 14d, propertyChanged: (b, o, n) => ((SfComboBox)b).BuildDropDown());
        public static readonly BindableProperty SelectedDropDownItemColorProperty = BindableProperty.Create(nameof(SelectedDropDownItemColor), typeof(Color), typeof(SfComboBox), Color.Default, propertyChanged: (b, o, n) => ((SfComboBox)b).BuildDropDown());
        /// <summary>
        /// IsEditableMode is only stored here, so there is no text field to type into. Syncfusion's
        /// combo box lets the user type when this is true.
        /// </summary>
        public static readonly BindableProperty IsEditableModeProperty = BindableProperty.Create(nameof(IsEditableMode), typeof(bool), typeof(SfComboBox), false);
        /// <summary>
        /// MultiSelectMode is only stored here, and Pick replaces SelectedItem, so one item at most
        /// is ever selected. Syncfusion's Delimiter and Token modes select several items.
        /// </summary>
        public static readonly BindableProperty MultiSelectModeProperty = BindableProperty.Create(nameof(MultiSelectMode), typeof(MultiSelectMode), typeof(SfComboBox), MultiSelectMode.None);
        /// <summary>
        /// ShowBorder and DropDownBorderColor are only stored here, so no border is drawn.
        /// </summary>
        public static readonly BindableProperty ShowBorderProperty = BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(SfComboBox), true);
        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfComboBox), null);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfComboBox), null, propertyChanged: (b, o, n) => ((SfComboBox)b).BuildDropDown());
        /// <summary>
        /// ShowClearButton is only stored here, so no clear button appears and the selection can
        /// only change to another item.
        /// </summary>
        public static readonly BindableProperty ShowClearButtonProperty = BindableProperty.Create(nameof(ShowClearButton), typeof(bool), typeof(SfComboBox), true);

        private readonly Label lc_Selected = new Label();
        /// <summary>
        /// The drop-down here is an inline StackLayout below the label that pushes later content
        /// down. Syncfusion opens it as a pop-up over the page.
        /// </summary>
        private readonly StackLayout lc_DropDown = new StackLayout { IsVisible = false, Spacing = 0 };

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public SfComboBox()
        {
            lc_Selected.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { if (IsEnabled) lc_DropDown.IsVisible = !lc_DropDown.IsVisible; }) });
            Content = new StackLayout { Spacing = 0, Children = { lc_Selected, lc_DropDown } };
        }

        public IEnumerable DataSource { get => (IEnumerable)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public Color DropDownBackgroundColor { get => (Color)GetValue(DropDownBackgroundColorProperty); set => SetValue(DropDownBackgroundColorProperty, value); }
        public Color DropDownBorderColor { get => (Color)GetValue(DropDownBorderColorProperty); set => SetValue(DropDownBorderColorProperty, value); }
        public string DropDownItemFontFamily { get => (string)GetValue(DropDownItemFontFamilyProperty); set => SetValue(DropDownItemFontFamilyProperty, value); }
        public Color DropDownTextColor { get => (Color)GetValue(DropDownTextColorProperty); set => SetValue(DropDownTextColorProperty, value); }
        public double DropDownTextSize { get => (double)GetValue(DropDownTextSizeProperty); set => SetValue(DropDownTextSizeProperty, value); }
        public Color SelectedDropDownItemColor { get => (Color)GetValue(SelectedDropDownItemColorProperty); set => SetValue(SelectedDropDownItemColorProperty, value); }
        public bool IsEditableMode { get => (bool)GetValue(IsEditableModeProperty); set => SetValue(IsEditableModeProperty, value); }
        public MultiSelectMode MultiSelectMode { get => (MultiSelectMode)GetValue(MultiSelectModeProperty); set => SetValue(MultiSelectModeProperty, value); }
        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public string DisplayMemberPath { get => (string)GetValue(DisplayMemberPathProperty); set => SetValue(DisplayMemberPathProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public bool ShowClearButton { get => (bool)GetValue(ShowClearButtonProperty); set => SetValue(ShowClearButtonProperty, value); }

        private static void OnDataSourceChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfComboBox lc_Combo = (SfComboBox)u_Bindable;
            if (u_Old is INotifyCollectionChanged lc_OldCollection)
                lc_OldCollection.CollectionChanged -= lc_Combo.OnCollectionChanged;
            if (u_New is INotifyCollectionChanged lc_NewCollection)
                lc_NewCollection.CollectionChanged += lc_Combo.OnCollectionChanged;
            lc_Combo.BuildDropDown();
        }

        private static void OnSelectedItemChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfComboBox lc_Combo = (SfComboBox)u_Bindable;
            lc_Combo.lc_Selected.Text = lc_Combo.DisplayText(u_New);
            lc_Combo.BuildDropDown();
            lc_Combo.SelectionChanged?.Invoke(lc_Combo, new SelectionChangedEventArgs(u_New));
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => BuildDropDown();

        private void BuildDropDown()
        {
            lc_DropDown.Children.Clear();
            if (DataSource == null)
                return;
            foreach (object mde_Item in DataSource)
            {
                object lc_Item = mde_Item;
                if (ItemTemplate?.CreateContent() is View lc_Row)
                {
                    lc_Row.BindingContext = lc_Item;
                    lc_Row.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Pick(lc_Item)) });
                    lc_DropDown.Children.Add(lc_Row);
                    continue;
                }
                lc_DropDown.Children.Add(new Button
                {
                    Text = DisplayText(lc_Item),
                    FontFamily = DropDownItemFontFamily,
                    FontSize = DropDownTextSize,
                    TextColor = DropDownTextColor,
                    BackgroundColor = Equals(lc_Item, SelectedItem) ? SelectedDropDownItemColor : Color.Default,
                    Command = new Command(() => Pick(lc_Item))
                });
            }
        }

        private string DisplayText(object u_Item) =>
            u_Item == null || string.IsNullOrEmpty(DisplayMemberPath) ? u_Item?.ToString() : u_Item.GetType().GetProperty(DisplayMemberPath)?.GetValue(u_Item)?.ToString();

        private void Pick(object u_Item)
        {
            lc_DropDown.IsVisible = false;
            SelectedItem = u_Item;
        }
    }
}

// The tree imports this namespace too and calls nothing from it.
namespace Syncfusion.SfComboBox.XForms { internal static class NamespaceMarker { } }
