/*
 * Android renderer for the ImageEntry control. On the first attach of a new element it loads the
 * element's named drawable, scales it, and places it to the left or right of the native text box.
 * It then sets the gap between image and text and tints the underline with the element's line
 * color. The scale factor depends on the screen pixel height, which the constructor reads once.
 */
using IXVOTRO.Controls;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ImageEntry), typeof(IXVOTRO.Droid.CustomRenderers.ImageEntryRenderer))]

namespace IXVOTRO.Droid.CustomRenderers
{
    public class ImageEntryRenderer : EntryRenderer
    {
        /// <summary>
        /// Cached in OnElementChanged so that GetDrawable can read ImageWidth and ImageHeight.
        /// </summary>
        ImageEntry element;
        private double Resolution_Height;
        public ImageEntryRenderer(Context context) : base(context)
        {
            // Raw pixel height of the screen; GetDrawable compares it against 1919 to pick the
            // scale factor.
            Resolution_Height = Device.Info.PixelScreenSize.Height;
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // do nothing if element is null  
            if (e.OldElement != null || e.NewElement == null)
                return;

            element = (ImageEntry)Element;

            FormsEditText editText = Control;

            if (!string.IsNullOrEmpty(element.Image))
            {
                // Any alignment other than Left or Right adds no drawable, though the padding and
                // tint below still apply.
                switch (element.ImageAlignment)
                {
                    case ImageAlignment.Left:
                        editText.SetCompoundDrawablesWithIntrinsicBounds(GetDrawable(element.Image), null, null, null);
                        break;
                    case ImageAlignment.Right:
                        editText.SetCompoundDrawablesWithIntrinsicBounds(null, null, GetDrawable(element.Image), null);
                        break;
                }
            }
            editText.CompoundDrawablePadding = 25;
            // change line color  
            Control.Background.SetColorFilter(element.LineColor.ToAndroid(), PorterDuff.Mode.SrcAtop);
        }

        BitmapDrawable GetDrawable(string imageEntryImage)
        {
            int imageResourceId = Resources.GetIdentifier(imageEntryImage, "drawable", this.Context.PackageName);
            Drawable addimage = ContextCompat.GetDrawable(Context, imageResourceId);
            // This cast requires the named resource to be a bitmap drawable.
            Bitmap bitmap = ((BitmapDrawable)addimage).Bitmap;
            // The multiplier is 2 by default and 1 when the screen is 1920 pixels or taller. For
            // example, ImageWidth 24 gives 48 px at 1080 height and 24 px at 2400 height.
            int _Resolution_Height = 2;
            if (Resolution_Height > 1919)
            {
                _Resolution_Height = 1;
            }

            return new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(bitmap, element.ImageWidth * _Resolution_Height, element.ImageHeight * _Resolution_Height, true));
        }

    }
}
