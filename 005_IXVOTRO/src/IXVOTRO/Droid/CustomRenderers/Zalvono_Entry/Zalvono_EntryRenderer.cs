/*
 * Android entry renderer that makes the native text field select all of its text when it gains
 * focus, so that typing replaces the current value.
 */
using Android.Content;
using Android.Widget;
using IXVOTRO.Droid.CustomRenderers.Zalvono_Entry;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(IXVOTRO.Controls.Zalvono_Entry.Zalvono_Entry), typeof(Zalvono_EntryRenderer))]

namespace IXVOTRO.Droid.CustomRenderers.Zalvono_Entry
{
    public class Zalvono_EntryRenderer : EntryRenderer
    {
        public Zalvono_EntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // This runs on every element change and relies on the base call having created
            // Control.
            Control.SetSelectAllOnFocus(true);
        }
    }
}
