// Stand-in for Syncfusion's SfEffectsView (assembly Syncfusion.Core.XForms), which the tree cannot get here.
// A ContentView whose tap runs TouchDownCommand with TouchDownCommandParameter; the effects are kept as set.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.XForms.EffectsView
{
    /// <summary>Effects shown while the view is touched.</summary>
    [Flags]
    public enum SfEffects
    {
        None = 0,
        Ripple = 1,
        Scale = 2,
        Selection = 4
    }

    /// <summary>Wraps its Content; a tap on it runs TouchDownCommand.</summary>
    public class SfEffectsView : ContentView
    {
        public static readonly BindableProperty TouchDownCommandProperty = BindableProperty.Create(nameof(TouchDownCommand), typeof(ICommand), typeof(SfEffectsView), null);
        public static readonly BindableProperty TouchDownCommandParameterProperty = BindableProperty.Create(nameof(TouchDownCommandParameter), typeof(object), typeof(SfEffectsView), null);
        public static readonly BindableProperty TouchDownEffectsProperty = BindableProperty.Create(nameof(TouchDownEffects), typeof(SfEffects), typeof(SfEffectsView), SfEffects.Ripple);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfEffectsView), default(Thickness));
        public static readonly BindableProperty RippleColorProperty = BindableProperty.Create(nameof(RippleColor), typeof(Color), typeof(SfEffectsView), Color.Default);
        public static readonly BindableProperty RippleAnimationDurationProperty = BindableProperty.Create(nameof(RippleAnimationDuration), typeof(double), typeof(SfEffectsView), 300d);

        public SfEffectsView()
        {
            // The touch is a tap here: the host (or a test) runs this recognizer's command.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(OnTouchDown) });
        }

        public ICommand TouchDownCommand
        {
            get => (ICommand)GetValue(TouchDownCommandProperty);
            set => SetValue(TouchDownCommandProperty, value);
        }

        public object TouchDownCommandParameter
        {
            get => GetValue(TouchDownCommandParameterProperty);
            set => SetValue(TouchDownCommandParameterProperty, value);
        }

        public SfEffects TouchDownEffects
        {
            get => (SfEffects)GetValue(TouchDownEffectsProperty);
            set => SetValue(TouchDownEffectsProperty, value);
        }

        public Thickness CornerRadius
        {
            get => (Thickness)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Color RippleColor
        {
            get => (Color)GetValue(RippleColorProperty);
            set => SetValue(RippleColorProperty, value);
        }

        public double RippleAnimationDuration
        {
            get => (double)GetValue(RippleAnimationDurationProperty);
            set => SetValue(RippleAnimationDurationProperty, value);
        }

        /// <summary>
        /// Unlike Syncfusion's view, which animates the chosen TouchDownEffects under the finger,
        /// nothing is drawn here. The command runs only when it is set and CanExecute allows the
        /// parameter.
        /// </summary>
        private void OnTouchDown()
        {
            ICommand lc_Command = TouchDownCommand;
            object lc_Parameter = TouchDownCommandParameter;
            if (lc_Command != null && lc_Command.CanExecute(lc_Parameter))
                lc_Command.Execute(lc_Parameter);
        }
    }
}
