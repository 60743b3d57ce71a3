// Stand-in for Syncfusion's SfListView (assembly Syncfusion.SfListView.XForms), which the tree cannot get here.
// A ScrollView holding one view per item of ItemsSource, made from ItemTemplate (or its selector). A tap on an
// item selects it as SelectionMode says and raises SelectionChanged; a left or right swipe shows the swipe template of
// that side (RightSwipeTemplate for a swipe to the left, LeftSwipeTemplate for one to the right) beside the item (one
// row at a time) and raises SwipeEnded.
// Setting SelectedItem from code selects without raising SelectionChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum SelectionMode
    {
        None,
        Single,
        SingleDeselect
    }

    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight
    }

    public enum ScrollToPosition
    {
        MakeVisible,
        Start
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(IList<object> u_AddedItems, IList<object> u_RemovedItems)
        {
            AddedItems = u_AddedItems;
            RemovedItems = u_RemovedItems;
        }

        public IList<object> AddedItems { get; }
        public IList<object> RemovedItems { get; }
    }

    /// <summary>
    /// Carries only the swiped item here; Syncfusion's SwipeEndedEventArgs also gives the swipe
    /// direction and the row index.
    /// </summary>
    public class SwipeEndedEventArgs : EventArgs
    {
        public SwipeEndedEventArgs(object u_ItemData)
        {
            ItemData = u_ItemData;
        }

        public object ItemData { get; }
    }

    /// <summary>Scrolls the list to a row.</summary>
    public class LayoutBase
    {
        private readonly SfListView lc_ListView;

        internal LayoutBase(SfListView u_ListView)
        {
            lc_ListView = u_ListView;
        }

        public void ScrollToRowIndex(int u_RowIndex, bool u_DisableAnimation = false)
        {
            ScrollToRowIndex(u_RowIndex, ScrollToPosition.MakeVisible, u_DisableAnimation);
        }

        public void ScrollToRowIndex(int u_RowIndex, ScrollToPosition u_Position, bool u_DisableAnimation = false)
        {
            lc_ListView.ScrollToRow(u_RowIndex, u_Position, !u_DisableAnimation);
        }
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).BuildItems());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);
        public static readonly BindableProperty SelectionBackgroundColorProperty = BindableProperty.Create(nameof(SelectionBackgroundColor), typeof(Color), typeof(SfListView), Color.Default, propertyChanged: (b, o, n) => ((SfListView)b).ShowSelection());
        public static readonly BindableProperty AutoFitModeProperty = BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);
        public static readonly BindableProperty ItemSizeProperty = BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfListView), 40d, propertyChanged: (b, o, n) => ((SfListView)b).BuildItems());
        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(nameof(ItemSpacing), typeof(Thickness), typeof(SfListView), default(Thickness), propertyChanged: (b, o, n) => ((SfListView)b).BuildItems());
        public static readonly BindableProperty LeftSwipeTemplateProperty = BindableProperty.Create(nameof(LeftSwipeTemplate), typeof(DataTemplate), typeof(SfListView), null);
        public static readonly BindableProperty RightSwipeTemplateProperty = BindableProperty.Create(nameof(RightSwipeTemplate), typeof(DataTemplate), typeof(SfListView), null);
        public static readonly BindableProperty IsScrollBarVisibleProperty = BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(SfListView), true, propertyChanged: (b, o, n) => ((SfListView)b).lc_ScrollView.VerticalScrollBarVisibility = (bool)n ? ScrollBarVisibility.Default : ScrollBarVisibility.Never);

        private readonly ScrollView lc_ScrollView;
        private readonly StackLayout lc_Items = new StackLayout { Spacing = 0 };
        private readonly List<KeyValuePair<object, View>> lc_ItemViews = new List<KeyValuePair<object, View>>();
        private Action lc_CloseSwiped;

        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<SwipeEndedEventArgs> SwipeEnded;

        public SfListView()
        {
            lc_ScrollView = new ScrollView { Content = lc_Items };
            Content = lc_ScrollView;
            LayoutManager = new LayoutBase(this);
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public Color SelectionBackgroundColor { get => (Color)GetValue(SelectionBackgroundColorProperty); set => SetValue(SelectionBackgroundColorProperty, value); }
        public AutoFitMode AutoFitMode { get => (AutoFitMode)GetValue(AutoFitModeProperty); set => SetValue(AutoFitModeProperty, value); }
        public double ItemSize { get => (double)GetValue(ItemSizeProperty); set => SetValue(ItemSizeProperty, value); }
        public Thickness ItemSpacing { get => (Thickness)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }
        public bool IsScrollBarVisible { get => (bool)GetValue(IsScrollBarVisibleProperty); set => SetValue(IsScrollBarVisibleProperty, value); }
        /// <summary>Shown at the item's left after a swipe to the right.</summary>
        public DataTemplate LeftSwipeTemplate { get => (DataTemplate)GetValue(LeftSwipeTemplateProperty); set => SetValue(LeftSwipeTemplateProperty, value); }
        /// <summary>Shown at the item's right after a swipe to the left.</summary>
        public DataTemplate RightSwipeTemplate { get => (DataTemplate)GetValue(RightSwipeTemplateProperty); set => SetValue(RightSwipeTemplateProperty, value); }

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public LayoutBase LayoutManager { get; }

        private static void OnItemsSourceChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfListView lc_ListView = (SfListView)u_Bindable;
            if (u_Old is INotifyCollectionChanged lc_OldCollection)
                lc_OldCollection.CollectionChanged -= lc_ListView.OnCollectionChanged;
            if (u_New is INotifyCollectionChanged lc_NewCollection)
                lc_NewCollection.CollectionChanged += lc_ListView.OnCollectionChanged;
            lc_ListView.BuildItems();
        }

        private static void OnSelectedItemChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfListView lc_ListView = (SfListView)u_Bindable;
            lc_ListView.SelectedItems.Clear();
            if (u_New != null)
                lc_ListView.SelectedItems.Add(u_New);
            lc_ListView.ShowSelection();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => BuildItems();

        // The app may change its list from another thread than the one that scrolls or redraws it: the rows are
        // rebuilt, shown and scrolled to under one lock, so a row is always looked up with the rows on screen.
        private void BuildItems()
        {
            lock (lc_ItemViews)
            {
                lc_Items.Children.Clear();
                lc_ItemViews.Clear();
                lc_CloseSwiped = null;
                if (ItemsSource == null)
                    return;
                // Every item gets its view at once, and every view stays in the layout until the
                // next rebuild, unlike Syncfusion's SfListView, which creates views only for the
                // rows in sight and reuses them while scrolling.
                foreach (object mde_Item in ItemsSource.Cast<object>().ToList())
                {
                    View lc_View = CreateItemView(mde_Item);
                    lc_ItemViews.Add(new KeyValuePair<object, View>(mde_Item, lc_View));
                    lc_Items.Children.Add(lc_View);
                }
                ShowSelection();
            }
        }

        private View CreateItemView(object u_Item)
        {
            DataTemplate lc_Template = ItemTemplate;
            if (lc_Template is DataTemplateSelector lc_Selector)
                lc_Template = lc_Selector.SelectTemplate(u_Item, this);
            object lc_Content = lc_Template?.CreateContent();
            View lc_ItemContent = lc_Content is ViewCell lc_Cell ? lc_Cell.View : lc_Content as View ?? new Label { Text = u_Item?.ToString() };

            // Each item sits in its own container, as a list row does: the container takes the taps and
            // swipes and shows the selection background.
            ContentView lc_Container = new ContentView { Content = lc_ItemContent, BindingContext = u_Item, Margin = ItemSpacing };
            if (AutoFitMode == AutoFitMode.None)
                lc_Container.HeightRequest = ItemSize;
            lc_Container.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => OnItemTapped(u_Item)) });
            // The swipe recognizers go on every row with nothing to switch them off, unlike
            // Syncfusion's SfListView, which swipes only when its AllowSwiping property is true
            // (false by default); this stub has no such property.
            lc_Container.GestureRecognizers.Add(new SwipeGestureRecognizer { Direction = SwipeDirection.Left, Command = new Command(() => OnSwiped(lc_Container, lc_ItemContent, u_Item, RightSwipeTemplate, false)) });
            lc_Container.GestureRecognizers.Add(new SwipeGestureRecognizer { Direction = SwipeDirection.Right, Command = new Command(() => OnSwiped(lc_Container, lc_ItemContent, u_Item, LeftSwipeTemplate, true)) });
            return lc_Container;
        }

        // The swiped row shows the swipe template's view beside the item content until the next swipe (on it or on
        // another row: one row is open at a time) or a new list; then SwipeEnded is raised. The item content has one
        // parent at a time: the container, or the row while it is open.
        private void OnSwiped(ContentView u_Container, View u_ItemContent, object u_Item, DataTemplate u_SwipeTemplate, bool u_AtLeft)
        {
            lc_CloseSwiped?.Invoke();
            lc_CloseSwiped = null;
            object lc_Content = u_SwipeTemplate?.CreateContent();
            View lc_SwipeView = lc_Content is ViewCell lc_Cell ? lc_Cell.View : lc_Content as View;
            if (lc_SwipeView != null)
            {
                lc_SwipeView.BindingContext = u_Item;
                u_Container.Content = null;
                Grid lc_Row = new Grid { ColumnSpacing = 0 };
                lc_Row.ColumnDefinitions.Add(new ColumnDefinition { Width = u_AtLeft ? new GridLength(80) : GridLength.Star });
                lc_Row.ColumnDefinitions.Add(new ColumnDefinition { Width = u_AtLeft ? GridLength.Star : new GridLength(80) });
                lc_Row.Children.Add(u_AtLeft ? lc_SwipeView : u_ItemContent, 0, 0);
                lc_Row.Children.Add(u_AtLeft ? u_ItemContent : lc_SwipeView, 1, 0);
                u_Container.Content = lc_Row;
                lc_CloseSwiped = () =>
                {
                    lc_Row.Children.Clear();
                    u_Container.Content = u_ItemContent;
                };
            }
            SwipeEnded?.Invoke(this, new SwipeEndedEventArgs(u_Item));
        }

        private void OnItemTapped(object u_Item)
        {
            if (!IsEnabled || SelectionMode == SelectionMode.None)
                return;
            List<object> lc_Removed = SelectedItems.ToList();
            List<object> lc_Added = new List<object>();
            if (Equals(SelectedItem, u_Item))
            {
                if (SelectionMode != SelectionMode.SingleDeselect)
                    return;
                SelectedItem = null;
            }
            else
            {
                lc_Added.Add(u_Item);
                SelectedItem = u_Item;
            }
            SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(lc_Added, lc_Removed));
        }

        private void ShowSelection()
        {
            lock (lc_ItemViews)
                foreach (KeyValuePair<object, View> mde_Entry in lc_ItemViews)
                    mde_Entry.Value.BackgroundColor = SelectedItems.Contains(mde_Entry.Key) ? SelectionBackgroundColor : Color.Default;
        }

        internal void ScrollToRow(int u_RowIndex, ScrollToPosition u_Position, bool u_Animated)
        {
            Xamarin.Forms.ScrollToPosition lc_Position = u_Position == ScrollToPosition.Start ? Xamarin.Forms.ScrollToPosition.Start : Xamarin.Forms.ScrollToPosition.MakeVisible;
            lock (lc_ItemViews)
            {
                if (u_RowIndex < 0 || u_RowIndex >= lc_ItemViews.Count)
                    return;
                // The platform finishes the scroll; the list does not wait for it.
                _ = lc_ScrollView.ScrollToAsync(lc_ItemViews[u_RowIndex].Value, lc_Position, u_Animated);
            }
        }
    }
}

// The tree imports these namespaces too and calls nothing from them.
namespace Syncfusion.SfListView.XForms { internal static class NamespaceMarker { } }
namespace Syncfusion.XForms.ListView { internal static class NamespaceMarker { } }
