// Stand-in for Syncfusion's SfPullToRefresh (assembly Syncfusion.SfPullToRefresh.XForms), which the tree cannot
// get here. Shows PullableContent under a progress indicator; a downward swipe is the pull: it sets
// IsRefreshing and runs RefreshCommand. The indicator shows while IsRefreshing is true.
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.SfPullToRefresh.XForms
{
    /// <summary>
    /// Only SlideOnTop exists here; Syncfusion also offers Push.
    /// </summary>
    public enum TransitionType
    {
        SlideOnTop
    }

    public class SfPullToRefresh : ContentView
    {
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(SfPullToRefresh), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SfPullToRefresh)b).lc_Progress.IsRunning = ((SfPullToRefresh)b).lc_Progress.IsVisible = (bool)n);
        public static readonly BindableProperty RefreshCommandProperty = BindableProperty.Create(nameof(RefreshCommand), typeof(ICommand), typeof(SfPullToRefresh), null);
        public static readonly BindableProperty PullableContentProperty = BindableProperty.Create(nameof(PullableContent), typeof(View), typeof(SfPullToRefresh), null, propertyChanged: (b, o, n) => ((SfPullToRefresh)b).OnPullableContentChanged((View)o, (View)n));
        public static readonly BindableProperty ProgressBackgroundColorProperty = BindableProperty.Create(nameof(ProgressBackgroundColor), typeof(Color), typeof(SfPullToRefresh), Color.Default, propertyChanged: (b, o, n) => ((SfPullToRefresh)b).lc_Progress.BackgroundColor = (Color)n);
        public static readonly BindableProperty ProgressStrokeColorProperty = BindableProperty.Create(nameof(ProgressStrokeColor), typeof(Color), typeof(SfPullToRefresh), Color.Default, propertyChanged: (b, o, n) => ((SfPullToRefresh)b).lc_Progress.Color = (Color)n);
        public static readonly BindableProperty RefreshContentHeightProperty = BindableProperty.Create(nameof(RefreshContentHeight), typeof(double), typeof(SfPullToRefresh), 48d, propertyChanged: (b, o, n) => ((SfPullToRefresh)b).lc_Progress.HeightRequest = (double)n);
        public static readonly BindableProperty RefreshContentWidthProperty = BindableProperty.Create(nameof(RefreshContentWidth), typeof(double), typeof(SfPullToRefresh), 48d, propertyChanged: (b, o, n) => ((SfPullToRefresh)b).lc_Progress.WidthRequest = (double)n);
        /// <summary>
        /// TransitionMode is stored but never read, so the indicator always sits above the content
        /// whatever the mode.
        /// </summary>
        public static readonly BindableProperty TransitionModeProperty = BindableProperty.Create(nameof(TransitionMode), typeof(TransitionType), typeof(SfPullToRefresh), TransitionType.SlideOnTop);

        private readonly ActivityIndicator lc_Progress = new ActivityIndicator { IsVisible = false, HorizontalOptions = LayoutOptions.Center };
        private readonly StackLayout lc_Layout;

        public SfPullToRefresh()
        {
            lc_Layout = new StackLayout { Spacing = 0, Children = { lc_Progress } };
            Content = lc_Layout;
            // A downward swipe anywhere on the view starts a refresh at once; Syncfusion instead
            // follows the drag and refreshes only past a pulling threshold.
            GestureRecognizers.Add(new SwipeGestureRecognizer { Direction = SwipeDirection.Down, Command = new Command(Pull) });
        }

        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public ICommand RefreshCommand { get => (ICommand)GetValue(RefreshCommandProperty); set => SetValue(RefreshCommandProperty, value); }
        public View PullableContent { get => (View)GetValue(PullableContentProperty); set => SetValue(PullableContentProperty, value); }
        public Color ProgressBackgroundColor { get => (Color)GetValue(ProgressBackgroundColorProperty); set => SetValue(ProgressBackgroundColorProperty, value); }
        public Color ProgressStrokeColor { get => (Color)GetValue(ProgressStrokeColorProperty); set => SetValue(ProgressStrokeColorProperty, value); }
        public double RefreshContentHeight { get => (double)GetValue(RefreshContentHeightProperty); set => SetValue(RefreshContentHeightProperty, value); }
        public double RefreshContentWidth { get => (double)GetValue(RefreshContentWidthProperty); set => SetValue(RefreshContentWidthProperty, value); }
        public TransitionType TransitionMode { get => (TransitionType)GetValue(TransitionModeProperty); set => SetValue(TransitionModeProperty, value); }

        private void OnPullableContentChanged(View u_Old, View u_New)
        {
            if (u_Old != null)
                lc_Layout.Children.Remove(u_Old);
            if (u_New != null)
                lc_Layout.Children.Add(u_New);
        }

        private void Pull()
        {
            if (!IsEnabled || IsRefreshing)
                return;
            IsRefreshing = true;
            ICommand lc_Command = RefreshCommand;
            if (lc_Command != null && lc_Command.CanExecute(null))
                lc_Command.Execute(null);
        }
    }
}

// The tree imports this namespace too and calls nothing from it.
namespace Syncfusion.XForms.PullToRefresh { internal static class NamespaceMarker { } }
