// Stand-in for Syncfusion's SfTabView (assembly Syncfusion.SfTabView.XForms), which the tree cannot get here.
// Items are views; each gets a header Button with the item's attached Header. A tap on a
// header selects that item: only the selected item is visible, and SelectionChanged reports its index.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Syncfusion.SfTabView.XForms;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int u_Index)
        {
            Index = u_Index;
        }

        public int Index { get; }
    }

    [ContentProperty(nameof(Items))]
    public class SfTabView : ContentView
    {
        /// <summary>Header text of a tab item, set on the item's view.</summary>
        public static readonly BindableProperty HeaderProperty = BindableProperty.CreateAttached("Header", typeof(string), typeof(SfTabView), null, propertyChanged: (b, o, n) => ((b as View)?.Parent?.Parent?.Parent as SfTabView)?.BuildHeaders());
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfTabView), 0, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SfTabView)b).ShowSelected());
        public static readonly BindableProperty VisibleHeaderCountProperty = BindableProperty.Create(nameof(VisibleHeaderCount), typeof(double), typeof(SfTabView), -1d);

        private readonly StackLayout lc_Headers = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
        private readonly Grid lc_Pages = new Grid();

        /// <summary>Raised when a tap on a header has selected an item.</summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public SfTabView()
        {
            Items.CollectionChanged += OnItemsChanged;
            Content = new StackLayout { Spacing = 0, Children = { lc_Headers, lc_Pages } };
        }

        public ObservableCollection<View> Items { get; } = new ObservableCollection<View>();
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public double VisibleHeaderCount { get => (double)GetValue(VisibleHeaderCountProperty); set => SetValue(VisibleHeaderCountProperty, value); }

        public static string GetHeader(BindableObject u_View) => (string)u_View.GetValue(HeaderProperty);
        public static void SetHeader(BindableObject u_View, string u_Header) => u_View.SetValue(HeaderProperty, u_Header);

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // All items stay in the tree, so their bindings live; only the selected one is visible.
            lc_Pages.Children.Clear();
            for (int lc_Index = 0; lc_Index < Items.Count; lc_Index++)
            {
                if (Items[lc_Index] is SfTabItem lc_TabItem)
                    lc_TabItem.Index = lc_Index;
                lc_Pages.Children.Add(Items[lc_Index]);
            }
            BuildHeaders();
            ShowSelected();
        }

        private void BuildHeaders()
        {
            lc_Headers.Children.Clear();
            for (int lc_Index = 0; lc_Index < Items.Count; lc_Index++)
            {
                int lc_ItemIndex = lc_Index;
                View lc_Item = Items[lc_Index];
                lc_Headers.Children.Add(new Button { Text = GetHeader(lc_Item), Command = new Command(() => Select(lc_ItemIndex)) });
            }
        }

        private void ShowSelected()
        {
            for (int lc_Index = 0; lc_Index < Items.Count; lc_Index++)
                Items[lc_Index].IsVisible = lc_Index == SelectedIndex;
        }

        private void Select(int u_Index)
        {
            if (!IsEnabled)
                return;
            SelectedIndex = u_Index;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(u_Index));
        }
    }
}

namespace Syncfusion.SfTabView.XForms
{
    /// <summary>A tab item of SfTabView: its content and position in the tab view.</summary>
    public class SfTabItem : ContentView
    {
        /// <summary>Position of the item in its tab view.</summary>
        public int Index { get; internal set; }
    }
}
