// Stand-in for Syncfusion's SfCircularProgressBar and SfLinearProgressBar (assembly
// Syncfusion.SfProgressBar.XForms), which the tree cannot get here. Progress (0..100) drives a
// Xamarin.Forms ProgressBar (0..1); ShowProgressValue shows the value as text.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.ProgressBar
{
    public abstract class ProgressBarBase : ContentView
    {
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(ProgressBarBase), 0d, coerceValue: (b, v) => Math.Max(0d, Math.Min(100d, (double)v)), propertyChanged: (b, o, n) => ((ProgressBarBase)b).ShowProgress());
        public static readonly BindableProperty ProgressColorProperty = BindableProperty.Create(nameof(ProgressColor), typeof(Color), typeof(ProgressBarBase), Color.Default, propertyChanged: (b, o, n) => ((ProgressBarBase)b).lc_Bar.ProgressColor = (Color)n);
        public static readonly BindableProperty TrackColorProperty = BindableProperty.Create(nameof(TrackColor), typeof(Color), typeof(ProgressBarBase), Color.Default, propertyChanged: (b, o, n) => ((ProgressBarBase)b).lc_Bar.BackgroundColor = (Color)n);
        /// <summary>
        /// SegmentCount is only stored: the stub always draws one unbroken bar, where Syncfusion
        /// splits the track into that many segments.
        /// </summary>
        public static readonly BindableProperty SegmentCountProperty = BindableProperty.Create(nameof(SegmentCount), typeof(int), typeof(ProgressBarBase), 1);
        /// <summary>
        /// GapWidth is likewise ignored here; in Syncfusion it is the space left between segments.
        /// </summary>
        public static readonly BindableProperty GapWidthProperty = BindableProperty.Create(nameof(GapWidth), typeof(double), typeof(ProgressBarBase), 0d);
        public static readonly BindableProperty ShowProgressValueProperty = BindableProperty.Create(nameof(ShowProgressValue), typeof(bool), typeof(ProgressBarBase), false, propertyChanged: (b, o, n) => ((ProgressBarBase)b).lc_Value.IsVisible = (bool)n);

        private readonly Xamarin.Forms.ProgressBar lc_Bar = new Xamarin.Forms.ProgressBar();
        private readonly Label lc_Value = new Label { IsVisible = false, HorizontalTextAlignment = TextAlignment.Center };

        protected ProgressBarBase()
        {
            Content = new StackLayout { Children = { lc_Bar, lc_Value } };
            ShowProgress();
        }

        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
        public Color ProgressColor { get => (Color)GetValue(ProgressColorProperty); set => SetValue(ProgressColorProperty, value); }
        public Color TrackColor { get => (Color)GetValue(TrackColorProperty); set => SetValue(TrackColorProperty, value); }
        public int SegmentCount { get => (int)GetValue(SegmentCountProperty); set => SetValue(SegmentCountProperty, value); }
        public double GapWidth { get => (double)GetValue(GapWidthProperty); set => SetValue(GapWidthProperty, value); }
        public bool ShowProgressValue { get => (bool)GetValue(ShowProgressValueProperty); set => SetValue(ShowProgressValueProperty, value); }

        private void ShowProgress()
        {
            lc_Bar.Progress = Progress / 100d;
            lc_Value.Text = $"{Progress:0}%";
        }
    }

    /// <summary>
    /// Draws the same straight bar as the linear one, unlike Syncfusion, which draws a ring.
    /// </summary>
    public class SfCircularProgressBar : ProgressBarBase
    {
    }

    public class SfLinearProgressBar : ProgressBarBase
    {
    }
}

// The tree imports this namespace too and calls nothing from it.
namespace Syncfusion.SfProgressBar.XForms { internal static class NamespaceMarker { } }
