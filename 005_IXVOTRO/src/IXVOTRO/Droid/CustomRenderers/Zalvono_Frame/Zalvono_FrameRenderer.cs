/*
 * Android frame renderer that sets a pale spot-shadow color on the frame and replaces its native
 * background with a fixed drawable resource after the base renderer builds it.
 */
using Android.Content;
using IXVOTRO;
using IXVOTRO.Droid.CustomRenderers.Zalvono_Frame;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(IXVOTRO.Controls.ZalvonoFrame.Zalvono_Frame), typeof(Zalvono_FrameRenderer))]

namespace IXVOTRO.Droid.CustomRenderers.Zalvono_Frame
{
    public class Zalvono_FrameRenderer : FrameRenderer
    {
        public Zalvono_FrameRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
        {
            base.OnElementChanged(e);
            SetOutlineSpotShadowColor(Color.AliceBlue.ToAndroid());
            // Called after base setup, so this resource replaces the background the base renderer
            // assigned.
            ViewGroup.SetBackgroundResource(2131165326);
        }
    }
}
