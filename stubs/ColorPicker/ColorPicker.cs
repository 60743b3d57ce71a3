// Stand-in for the ColorPicker library's ColorWheel and RGBSliders (assembly ColorPicker), which the tree cannot
// get here. The wheel holds SelectedColor and shows it in a swatch; RGBSliders shows one Slider per channel
// (and alpha when ShowAlphaSlider), and moving a slider sets the SelectedColor of the ConnectedColorPicker,
// whose changes the sliders follow.
using System.ComponentModel;
using Xamarin.Forms;

namespace ColorPicker
{
    public abstract class ColorPickerBase : ContentView
    {
        public static readonly BindableProperty SelectedColorProperty = BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(ColorPickerBase), Color.White, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((ColorPickerBase)b).OnSelectedColorChanged((Color)n));

        public Color SelectedColor { get => (Color)GetValue(SelectedColorProperty); set => SetValue(SelectedColorProperty, value); }

        protected virtual void OnSelectedColorChanged(Color u_Color)
        {
        }
    }

    public class ColorWheel : ColorPickerBase
    {
        public static readonly BindableProperty ShowLuminosityWheelProperty = BindableProperty.Create(nameof(ShowLuminosityWheel), typeof(bool), typeof(ColorWheel), true);

        /// <summary>
        /// The swatch only displays SelectedColor and takes no touch input, so in this stub the
        /// color changes only when code or a binding sets it, unlike the library's ColorWheel,
        /// where touching the drawn wheel picks a color.
        /// </summary>
        private readonly BoxView lc_Swatch = new BoxView();

        public ColorWheel()
        {
            lc_Swatch.Color = SelectedColor;
            Content = lc_Swatch;
        }

        /// <summary>
        /// ShowLuminosityWheel is stored but changes nothing on screen in this stub, unlike the
        /// library's wheel, which uses it to show or hide its luminosity ring.
        /// </summary>
        public bool ShowLuminosityWheel { get => (bool)GetValue(ShowLuminosityWheelProperty); set => SetValue(ShowLuminosityWheelProperty, value); }

        protected override void OnSelectedColorChanged(Color u_Color)
        {
            lc_Swatch.Color = u_Color;
        }
    }

    public class RGBSliders : ColorPickerBase
    {
        public static readonly BindableProperty ConnectedColorPickerProperty = BindableProperty.Create(nameof(ConnectedColorPicker), typeof(ColorPickerBase), typeof(RGBSliders), null, propertyChanged: (b, o, n) => ((RGBSliders)b).OnConnectedChanged((ColorPickerBase)o, (ColorPickerBase)n));
        public static readonly BindableProperty ShowAlphaSliderProperty = BindableProperty.Create(nameof(ShowAlphaSlider), typeof(bool), typeof(RGBSliders), true, propertyChanged: (b, o, n) => ((RGBSliders)b).lc_Alpha.IsVisible = (bool)n);

        private readonly Slider lc_Red = new Slider(0d, 255d, 255d);
        private readonly Slider lc_Green = new Slider(0d, 255d, 255d);
        private readonly Slider lc_Blue = new Slider(0d, 255d, 255d);
        private readonly Slider lc_Alpha = new Slider(0d, 255d, 255d);
        private bool lc_Showing;

        public RGBSliders()
        {
            foreach (Slider mde_Slider in new[] { lc_Red, lc_Green, lc_Blue, lc_Alpha })
                mde_Slider.ValueChanged += (s, e) => TakeSliders();
            Content = new StackLayout { Children = { lc_Red, lc_Green, lc_Blue, lc_Alpha } };
            ShowColor(SelectedColor);
        }

        public ColorPickerBase ConnectedColorPicker { get => (ColorPickerBase)GetValue(ConnectedColorPickerProperty); set => SetValue(ConnectedColorPickerProperty, value); }
        public bool ShowAlphaSlider { get => (bool)GetValue(ShowAlphaSliderProperty); set => SetValue(ShowAlphaSliderProperty, value); }

        protected override void OnSelectedColorChanged(Color u_Color)
        {
            ShowColor(u_Color);
            if (ConnectedColorPicker != null && ConnectedColorPicker.SelectedColor != u_Color)
                ConnectedColorPicker.SelectedColor = u_Color;
        }

        private void OnConnectedChanged(ColorPickerBase u_Old, ColorPickerBase u_New)
        {
            if (u_Old != null)
                u_Old.PropertyChanged -= OnConnectedPropertyChanged;
            if (u_New != null)
            {
                u_New.PropertyChanged += OnConnectedPropertyChanged;
                SelectedColor = u_New.SelectedColor;
            }
        }

        private void OnConnectedPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SelectedColorProperty.PropertyName)
                SelectedColor = ((ColorPickerBase)sender).SelectedColor;
        }

        private void ShowColor(Color u_Color)
        {
            lc_Showing = true;
            lc_Red.Value = u_Color.R * 255d;
            lc_Green.Value = u_Color.G * 255d;
            lc_Blue.Value = u_Color.B * 255d;
            lc_Alpha.Value = u_Color.A * 255d;
            lc_Showing = false;
        }

        private void TakeSliders()
        {
            if (lc_Showing)
                return;
            SelectedColor = Color.FromRgba((int)lc_Red.Value, (int)lc_Green.Value, (int)lc_Blue.Value, ShowAlphaSlider ? (int)lc_Alpha.Value : 255);
        }
    }
}
