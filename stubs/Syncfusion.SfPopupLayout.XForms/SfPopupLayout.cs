// Stand-in for Syncfusion's SfPopupLayout and PopupView (assembly Syncfusion.SfPopupLayout.XForms), which the
// tree cannot get here. A Grid that shows its Content and, while IsOpen, the PopupView on top of it: an
// optional header with HeaderTitle and a view made from the ContentTemplate. Show() opens it, IsOpen = false
// closes it.
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    /// <summary>The popup itself: header and the content made from ContentTemplate.</summary>
    public class PopupView : ContentView
    {
        public static readonly BindableProperty HeaderTitleProperty = BindableProperty.Create(nameof(HeaderTitle), typeof(string), typeof(PopupView), null);
        public static readonly BindableProperty ShowHeaderProperty = BindableProperty.Create(nameof(ShowHeader), typeof(bool), typeof(PopupView), true);
        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(PopupView), null);

        public string HeaderTitle { get => (string)GetValue(HeaderTitleProperty); set => SetValue(HeaderTitleProperty, value); }
        public bool ShowHeader { get => (bool)GetValue(ShowHeaderProperty); set => SetValue(ShowHeaderProperty, value); }
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }

        // Builds the shown popup afresh each time it opens.
        internal void Build(DataTemplate u_FallbackTemplate)
        {
            StackLayout lc_Layout = new StackLayout();
            if (ShowHeader)
            {
                Label lc_Header = new Label();
                lc_Header.SetBinding(Label.TextProperty, new Binding(nameof(HeaderTitle), source: this));
                lc_Layout.Children.Add(lc_Header);
            }
            DataTemplate lc_Template = ContentTemplate ?? u_FallbackTemplate;
            if (lc_Template?.CreateContent() is View lc_View)
                lc_Layout.Children.Add(lc_View);
            Content = lc_Layout;
        }
    }

    public class SfPopupLayout : Grid
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPopupLayout), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SfPopupLayout)b).OnIsOpenChanged((bool)n));
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(SfPopupLayout), null, propertyChanged: (b, o, n) => ((SfPopupLayout)b).OnContentChanged((View)o, (View)n));
        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(SfPopupLayout), null);
        public static readonly BindableProperty HasAdaptiveSizeProperty = BindableProperty.Create(nameof(HasAdaptiveSize), typeof(bool), typeof(SfPopupLayout), false);

        public SfPopupLayout()
        {
            PopupView = new PopupView();
        }

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        /// <summary>The view the popup opens over.</summary>
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        /// <summary>Template of the popup's content when PopupView has none of its own.</summary>
        public DataTemplate ContentTemplate { get => (DataTemplate)GetValue(ContentTemplateProperty); set => SetValue(ContentTemplateProperty, value); }
        public bool HasAdaptiveSize { get => (bool)GetValue(HasAdaptiveSizeProperty); set => SetValue(HasAdaptiveSizeProperty, value); }
        public PopupView PopupView { get; }

        /// <summary>Opens the popup (full screen or not; the stand-in shows both alike).</summary>
        public void Show(bool u_IsFullScreen = false)
        {
            IsOpen = true;
        }

        private void OnContentChanged(View u_Old, View u_New)
        {
            if (u_Old != null)
                Children.Remove(u_Old);
            if (u_New != null)
                Children.Insert(0, u_New);
        }

        private void OnIsOpenChanged(bool u_IsOpen)
        {
            if (u_IsOpen)
            {
                PopupView.Build(ContentTemplate);
                if (!Children.Contains(PopupView))
                    Children.Add(PopupView);
            }
            else
            {
                Children.Remove(PopupView);
                PopupView.Content = null;
            }
        }
    }
}

// The tree imports these namespaces too and calls nothing from them.
namespace Syncfusion.SfPopupLayout.XForms { internal static class NamespaceMarker { } }
namespace Syncfusion.XForms.Popup { internal static class NamespaceMarker { } }
