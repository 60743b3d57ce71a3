// Stand-in for Rg.Plugins.Popup's PopupPage and MoveAnimation (assembly Rg.Plugins.Popup), which the tree cannot
// get here. A popup is a ContentPage shown over the current page by PopupNavigation; a click on its background
// closes it when CloseWhenBackgroundIsClicked is true. The animation settings are kept (there is no screen to
// animate on).
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty = BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);
        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(BaseAnimation), typeof(PopupPage), null);

        public bool CloseWhenBackgroundIsClicked { get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty); set => SetValue(CloseWhenBackgroundIsClickedProperty, value); }
        public BaseAnimation Animation { get => (BaseAnimation)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }

        /// <summary>A click on the area around the popup (sent by the host or a test).</summary>
        public void SendBackgroundClick()
        {
            if (CloseWhenBackgroundIsClicked)
                PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}

namespace Rg.Plugins.Popup.Animations
{
    public enum MoveAnimationOptions
    {
        Bottom
    }

    public abstract class BaseAnimation
    {
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing EasingIn { get; set; } = Easing.Linear;
        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing EasingOut { get; set; } = Easing.Linear;
        public bool HasBackgroundAnimation { get; set; } = true;
    }

    /// <summary>Moves the popup in from PositionIn and out to PositionOut.</summary>
    public class MoveAnimation : BaseAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; } = MoveAnimationOptions.Bottom;
        public MoveAnimationOptions PositionOut { get; set; } = MoveAnimationOptions.Bottom;
    }
}
