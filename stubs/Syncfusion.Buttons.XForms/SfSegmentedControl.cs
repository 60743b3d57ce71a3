// Stand-in for Syncfusion's SfSegmentedControl (assembly Syncfusion.Buttons.XForms), which the tree cannot get
// here. One Button per item of ItemsSource; a tap selects that segment (SelectedIndex) and raises
// SelectionChanged with its index.
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int u_Index)
        {
            Index = u_Index;
        }

        public int Index { get; }
    }

    public class SfSegmentedControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfSegmentedControl), null, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfSegmentedControl), -1, BindingMode.TwoWay);

        private readonly StackLayout lc_Segments = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };

        /// <summary>Raised when a tap has selected a segment.</summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public SfSegmentedControl()
        {
            Content = lc_Segments;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        private static void OnItemsSourceChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfSegmentedControl lc_Control = (SfSegmentedControl)u_Bindable;
            if (u_Old is INotifyCollectionChanged lc_OldCollection)
                lc_OldCollection.CollectionChanged -= lc_Control.OnCollectionChanged;
            if (u_New is INotifyCollectionChanged lc_NewCollection)
                lc_NewCollection.CollectionChanged += lc_Control.OnCollectionChanged;
            lc_Control.BuildSegments();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => BuildSegments();

        private void BuildSegments()
        {
            lc_Segments.Children.Clear();
            if (ItemsSource == null)
                return;
            int lc_Index = 0;
            foreach (object mde_Item in ItemsSource)
            {
                int lc_SegmentIndex = lc_Index++;
                // Segments here are plain Buttons with the item's ToString() text, and none is
                // drawn as selected, whereas Syncfusion highlights the segment at SelectedIndex.
                lc_Segments.Children.Add(new Button { Text = mde_Item?.ToString(), Command = new Command(() => Select(lc_SegmentIndex)) });
            }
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
