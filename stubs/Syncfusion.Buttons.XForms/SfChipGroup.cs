// Stand-in for Syncfusion's SfChipGroup (assembly Syncfusion.Buttons.XForms), which the tree cannot get here.
// Shows one chip per item of ItemsSource in ChipLayout, followed by InputView; an Input chip's close button
// removes its item from ItemsSource.
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public enum SfChipsType
    {
        Input
    }

    public class SfChipGroup : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfChipGroup), null, BindingMode.TwoWay, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty TypeProperty = BindableProperty.Create(nameof(Type), typeof(SfChipsType), typeof(SfChipGroup), SfChipsType.Input, propertyChanged: (b, o, n) => ((SfChipGroup)b).BuildChips());
        /// <summary>
        /// ShowIcon is stored but never read here, so chips show no icon whatever its value, while
        /// in Syncfusion it shows each chip's icon.
        /// </summary>
        public static readonly BindableProperty ShowIconProperty = BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(SfChipGroup), false);
        public static readonly BindableProperty ChipPaddingProperty = BindableProperty.Create(nameof(ChipPadding), typeof(Thickness), typeof(SfChipGroup), default(Thickness), propertyChanged: (b, o, n) => ((SfChipGroup)b).BuildChips());
        public static readonly BindableProperty ChipLayoutProperty = BindableProperty.Create(nameof(ChipLayout), typeof(Layout<View>), typeof(SfChipGroup), null, propertyChanged: (b, o, n) => ((SfChipGroup)b).Arrange());
        public static readonly BindableProperty InputViewProperty = BindableProperty.Create(nameof(InputView), typeof(View), typeof(SfChipGroup), null, propertyChanged: (b, o, n) => ((SfChipGroup)b).Arrange());

        private readonly StackLayout lc_Root = new StackLayout();

        public SfChipGroup()
        {
            ChipLayout = new FlexLayout { Wrap = FlexWrap.Wrap };
            Content = lc_Root;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public SfChipsType Type { get => (SfChipsType)GetValue(TypeProperty); set => SetValue(TypeProperty, value); }
        public bool ShowIcon { get => (bool)GetValue(ShowIconProperty); set => SetValue(ShowIconProperty, value); }
        public Thickness ChipPadding { get => (Thickness)GetValue(ChipPaddingProperty); set => SetValue(ChipPaddingProperty, value); }
        public Layout<View> ChipLayout { get => (Layout<View>)GetValue(ChipLayoutProperty); set => SetValue(ChipLayoutProperty, value); }
        public View InputView { get => (View)GetValue(InputViewProperty); set => SetValue(InputViewProperty, value); }

        private static void OnItemsSourceChanged(BindableObject u_Bindable, object u_Old, object u_New)
        {
            SfChipGroup lc_Group = (SfChipGroup)u_Bindable;
            if (u_Old is INotifyCollectionChanged lc_OldCollection)
                lc_OldCollection.CollectionChanged -= lc_Group.OnCollectionChanged;
            if (u_New is INotifyCollectionChanged lc_NewCollection)
                lc_NewCollection.CollectionChanged += lc_Group.OnCollectionChanged;
            lc_Group.BuildChips();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => BuildChips();

        private void Arrange()
        {
            lc_Root.Children.Clear();
            if (ChipLayout != null)
                lc_Root.Children.Add(ChipLayout);
            if (InputView != null)
                lc_Root.Children.Add(InputView);
            BuildChips();
        }

        private void BuildChips()
        {
            Layout<View> lc_Layout = ChipLayout;
            if (lc_Layout == null)
                return;
            lc_Layout.Children.Clear();
            if (ItemsSource == null)
                return;
            foreach (object mde_Item in ItemsSource)
            {
                object lc_Item = mde_Item;
                // Each chip here is a horizontal StackLayout with a Label and, when it is
                // removable, a Button with the text x. Syncfusion builds SfChip controls instead.
                StackLayout lc_Chip = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = ChipPadding };
                // The text is always the item's ToString(), since this stub has no
                // DisplayMemberPath as Syncfusion has.
                lc_Chip.Children.Add(new Label { Text = lc_Item?.ToString() });
                if (Type == SfChipsType.Input && ItemsSource is IList lc_List && !lc_List.IsReadOnly)
                    lc_Chip.Children.Add(new Button { Text = "x", Command = new Command(() => RemoveItem(lc_List, lc_Item)) });
                lc_Layout.Children.Add(lc_Chip);
            }
        }

        private void RemoveItem(IList u_List, object u_Item)
        {
            u_List.Remove(u_Item);
            if (!(u_List is INotifyCollectionChanged))
                BuildChips();
        }
    }
}
