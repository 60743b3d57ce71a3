// Stand-in for Xamarin.CommunityToolkit's Expander (assembly Xamarin.CommunityToolkit), which the tree cannot
// get here. Shows its Header; a tap on the header toggles IsExpanded, and the Content (or, when there is none,
// a view made from ContentTemplate) shows while IsExpanded is true.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander), null, propertyChanged: (b, o, n) => ((Expander)b).OnHeaderChanged((View)o, (View)n));
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander), null, propertyChanged: (b, o, n) => ((Expander)b).Arrange());
        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(Expander), null, propertyChanged: (b, o, n) => ((Expander)b).Arrange());
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((Expander)b).Arrange());
        /// <summary>
        /// Both easing values are only stored in this stub, and Arrange swaps the children at once,
        /// unlike the toolkit, whose Expander animates expanding and collapsing with these easings.
        /// </summary>
        public static readonly BindableProperty ExpandAnimationEasingProperty = BindableProperty.Create(nameof(ExpandAnimationEasing), typeof(Easing), typeof(Expander), null);
        public static readonly BindableProperty CollapseAnimationEasingProperty = BindableProperty.Create(nameof(CollapseAnimationEasing), typeof(Easing), typeof(Expander), null);

        private readonly TapGestureRecognizer lc_HeaderTap;
        private View lc_TemplateContent;

        public Expander()
        {
            Spacing = 0;
            lc_HeaderTap = new TapGestureRecognizer { Command = new Command(() => { if (IsEnabled) IsExpanded = !IsExpanded; }) };
        }

        public View Header { get => (View)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public Easing ExpandAnimationEasing { get => (Easing)GetValue(ExpandAnimationEasingProperty); set => SetValue(ExpandAnimationEasingProperty, value); }
        public Easing CollapseAnimationEasing { get => (Easing)GetValue(CollapseAnimationEasingProperty); set => SetValue(CollapseAnimationEasingProperty, value); }

        private void OnHeaderChanged(View u_Old, View u_New)
        {
            u_Old?.GestureRecognizers.Remove(lc_HeaderTap);
            u_New?.GestureRecognizers.Add(lc_HeaderTap);
            Arrange();
        }

        private void Arrange()
        {
            View lc_Body = Content;
            if (lc_Body == null && ContentTemplate != null && IsExpanded)
                lc_Body = lc_TemplateContent ?? (lc_TemplateContent = ContentTemplate.CreateContent() as View);
            Children.Clear();
            if (Header != null)
                Children.Add(Header);
            if (lc_Body != null && IsExpanded)
                Children.Add(lc_Body);
        }
    }
}
