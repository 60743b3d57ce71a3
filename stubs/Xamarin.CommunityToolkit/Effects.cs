// Stand-in for Xamarin.CommunityToolkit's TouchEffect, CornerRadiusEffect and IconTintColorEffect (assembly
// Xamarin.CommunityToolkit), which the tree cannot get here. TouchEffect.Command set on a view makes a tap on
// that view run the command with CommandParameter while IsAvailable; the corner radius and tint colour are
// kept on the view (there is no screen to draw them on).
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.Effects
{
    public class TouchEffect : RoutingEffect
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null, propertyChanged: (b, o, n) => AttachTap(b));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);
        public static readonly BindableProperty IsAvailableProperty = BindableProperty.CreateAttached("IsAvailable", typeof(bool), typeof(TouchEffect), true);
        /// <summary>
        /// NativeAnimation is only stored in this stub and changes nothing, unlike the toolkit,
        /// which plays a native press animation on the view when it is true.
        /// </summary>
        public static readonly BindableProperty NativeAnimationProperty = BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public TouchEffect()
            : base("Xamarin.CommunityToolkit." + nameof(TouchEffect))
        {
        }

        public static ICommand GetCommand(BindableObject u_View) => (ICommand)u_View.GetValue(CommandProperty);
        public static void SetCommand(BindableObject u_View, ICommand u_Value) => u_View.SetValue(CommandProperty, u_Value);
        public static object GetCommandParameter(BindableObject u_View) => u_View.GetValue(CommandParameterProperty);
        public static void SetCommandParameter(BindableObject u_View, object u_Value) => u_View.SetValue(CommandParameterProperty, u_Value);
        public static bool GetIsAvailable(BindableObject u_View) => (bool)u_View.GetValue(IsAvailableProperty);
        public static void SetIsAvailable(BindableObject u_View, bool u_Value) => u_View.SetValue(IsAvailableProperty, u_Value);
        public static bool GetNativeAnimation(BindableObject u_View) => (bool)u_View.GetValue(NativeAnimationProperty);
        public static void SetNativeAnimation(BindableObject u_View, bool u_Value) => u_View.SetValue(NativeAnimationProperty, u_Value);

        private static readonly BindableProperty TapProperty = BindableProperty.CreateAttached("Tap", typeof(TapGestureRecognizer), typeof(TouchEffect), null);

        // One tap recognizer per view; the host (or a test) taps the view by running its command.
        private static void AttachTap(BindableObject u_Bindable)
        {
            if (!(u_Bindable is View lc_View) || lc_View.GetValue(TapProperty) != null)
                return;
            TapGestureRecognizer lc_Tap = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    ICommand lc_Command = GetCommand(lc_View);
                    object lc_Parameter = GetCommandParameter(lc_View);
                    if (lc_View.IsEnabled && GetIsAvailable(lc_View) && lc_Command != null && lc_Command.CanExecute(lc_Parameter))
                        lc_Command.Execute(lc_Parameter);
                })
            };
            lc_View.SetValue(TapProperty, lc_Tap);
            lc_View.GestureRecognizers.Add(lc_Tap);
        }
    }

    public static class CornerRadiusEffect
    {
        /// <summary>
        /// The corner radius is only stored here, unlike the toolkit, which rounds the view's
        /// corners with it.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.CreateAttached("CornerRadius", typeof(CornerRadius), typeof(CornerRadiusEffect), default(CornerRadius));

        public static CornerRadius GetCornerRadius(BindableObject u_View) => (CornerRadius)u_View.GetValue(CornerRadiusProperty);
        public static void SetCornerRadius(BindableObject u_View, CornerRadius u_Value) => u_View.SetValue(CornerRadiusProperty, u_Value);
    }

    public static class IconTintColorEffect
    {
        /// <summary>
        /// The tint colour is only stored here, unlike the toolkit, which tints the icon of an
        /// Image or ImageButton with it.
        /// </summary>
        public static readonly BindableProperty TintColorProperty = BindableProperty.CreateAttached("TintColor", typeof(Color), typeof(IconTintColorEffect), Color.Default);

        public static Color GetTintColor(BindableObject u_View) => (Color)u_View.GetValue(TintColorProperty);
        public static void SetTintColor(BindableObject u_View, Color u_Value) => u_View.SetValue(TintColorProperty, u_Value);
    }
}
