// Stand-in for Syncfusion's SfSwitch with DefaultSwitchSettings (assembly Syncfusion.Buttons.XForms), which the
// tree cannot get here. A tap toggles IsOn and raises StateChanged; the switch goes to the visual state
// "On", "Off" or "Indeterminate" (group "CommonStates"), whose setters give it its SwitchSettings.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public enum VisualType
    {
        Default,
        Material
    }

    /// <summary>Type argument of DefaultSwitchSettings: the settings of the switch's "on" look.</summary>
    public class OnState
    {
    }

    /// <summary>Colours of the switch in one visual state.</summary>
    public class DefaultSwitchSettings<T> : BindableObject
    {
        public static readonly BindableProperty ThumbColorProperty = BindableProperty.Create(nameof(ThumbColor), typeof(Color), typeof(DefaultSwitchSettings<T>), Color.Default);
        public static readonly BindableProperty ThumbBorderColorProperty = BindableProperty.Create(nameof(ThumbBorderColor), typeof(Color), typeof(DefaultSwitchSettings<T>), Color.Default);
        public static readonly BindableProperty TrackColorProperty = BindableProperty.Create(nameof(TrackColor), typeof(Color), typeof(DefaultSwitchSettings<T>), Color.Default);
        public static readonly BindableProperty TrackBorderColorProperty = BindableProperty.Create(nameof(TrackBorderColor), typeof(Color), typeof(DefaultSwitchSettings<T>), Color.Default);
        public static readonly BindableProperty BusyIndicatorColorProperty = BindableProperty.Create(nameof(BusyIndicatorColor), typeof(Color), typeof(DefaultSwitchSettings<T>), Color.Default);

        public Color ThumbColor { get => (Color)GetValue(ThumbColorProperty); set => SetValue(ThumbColorProperty, value); }
        public Color ThumbBorderColor { get => (Color)GetValue(ThumbBorderColorProperty); set => SetValue(ThumbBorderColorProperty, value); }
        public Color TrackColor { get => (Color)GetValue(TrackColorProperty); set => SetValue(TrackColorProperty, value); }
        public Color TrackBorderColor { get => (Color)GetValue(TrackBorderColorProperty); set => SetValue(TrackBorderColorProperty, value); }
        public Color BusyIndicatorColor { get => (Color)GetValue(BusyIndicatorColorProperty); set => SetValue(BusyIndicatorColorProperty, value); }
    }

    public class SwitchStateChangedEventArgs : EventArgs
    {
        public SwitchStateChangedEventArgs(bool? u_NewValue)
        {
            NewValue = u_NewValue;
        }

        public bool? NewValue { get; }
    }

    public class SfSwitch : ContentView
    {
        public static readonly BindableProperty IsOnProperty = BindableProperty.Create(nameof(IsOn), typeof(bool?), typeof(SfSwitch), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SfSwitch)b).ChangeVisualState());
        public static readonly BindableProperty SwitchSettingsProperty = BindableProperty.Create(nameof(SwitchSettings), typeof(object), typeof(SfSwitch), null);
        public static readonly BindableProperty VisualTypeProperty = BindableProperty.Create(nameof(VisualType), typeof(VisualType), typeof(SfSwitch), VisualType.Default);

        /// <summary>Raised when a tap has toggled the switch.</summary>
        public event EventHandler<SwitchStateChangedEventArgs> StateChanged;

        public SfSwitch()
        {
            // The tap is the user's toggle: the host (or a test) runs this recognizer's command.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(Toggle) });
        }

        public bool? IsOn { get => (bool?)GetValue(IsOnProperty); set => SetValue(IsOnProperty, value); }
        public object SwitchSettings { get => GetValue(SwitchSettingsProperty); set => SetValue(SwitchSettingsProperty, value); }
        public VisualType VisualType { get => (VisualType)GetValue(VisualTypeProperty); set => SetValue(VisualTypeProperty, value); }

        protected override void ChangeVisualState()
        {
            VisualStateManager.GoToState(this, IsOn == null ? "Indeterminate" : IsOn.Value ? "On" : "Off");
        }

        private void Toggle()
        {
            if (!IsEnabled)
                return;
            IsOn = !(IsOn ?? false);
            StateChanged?.Invoke(this, new SwitchStateChangedEventArgs(IsOn));
        }
    }
}
