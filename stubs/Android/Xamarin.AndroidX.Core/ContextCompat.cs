// Stands in for Xamarin.AndroidX.Core's AndroidX.Core.Content.ContextCompat.
using Android.Content;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
    public class ContextCompat
    {
        /// <summary>The drawable of the resource id, from the context's resources.</summary>
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
    }
}
