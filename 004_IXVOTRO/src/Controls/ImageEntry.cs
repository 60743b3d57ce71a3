/*
 * An Entry control that carries extra bindable settings: an image path, the image's width, height
 * and alignment, and a line colour. Each setting is a BindableProperty whose default binding mode
 * is two-way, and each CLR wrapper follows the same steps: it compares the new value with the
 * stored one, returns early when they match, and otherwise stores it with SetValue and then raises
 * a property-change notification by name. The constructor gives every instance a default height
 * request of 50.
 */
using Xamarin.Forms;

namespace IXVOTRO.Controls
{
    public class ImageEntry : Entry
    {
        /// <summary>
        /// Defaults to an empty string. Because of the two-way default mode, a value changed on the
        /// control is pushed back to a bound source without the binding having to ask for it.
        /// </summary>
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image),
                                    typeof(string),
                                    typeof(ImageEntry),
                                    string.Empty,
                                    BindingMode.TwoWay);

        /// <summary>
        /// Defaults to GhostWhite when nothing is set or bound.
        /// </summary>
        public static readonly BindableProperty LineColorProperty =
            BindableProperty.Create(nameof(LineColor),
                                    typeof(Color),
                                    typeof(ImageEntry),
                                    Color.GhostWhite,
                                    BindingMode.TwoWay);

        /// <summary>
        /// Defaults to 40, the same as ImageWidthProperty, so an unset image is square.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty =
            BindableProperty.Create(nameof(ImageHeight),
                typeof(int),
                typeof(ImageEntry),
                40,
                BindingMode.TwoWay);

        public static readonly BindableProperty ImageWidthProperty =
            BindableProperty.Create(nameof(ImageWidth),
                typeof(int),
                typeof(ImageEntry),
                40,
                BindingMode.TwoWay);

        public static readonly BindableProperty ImageAlignmentProperty =
            BindableProperty.Create(nameof(ImageAlignment),
                typeof(ImageAlignment),
                typeof(ImageEntry),
                ImageAlignment.Left,
                BindingMode.TwoWay);

        public ImageEntry()
        {
            // This is set in the constructor, so a HeightRequest given in XAML or by a later
            // assignment replaces it.
            this.HeightRequest = 50;
        }

        public Color LineColor
        {
            get => (Color)GetValue(LineColorProperty);
            set
            {
                // The early return means assigning the current value stores nothing and raises no
                // notification.
                if (LineColor == value)
                    return;

                SetValue(LineColorProperty, value);
                OnPropertyChanged(nameof(LineColor));
            }
        }

        public int ImageWidth
        {
            get => (int)GetValue(ImageWidthProperty);
            set
            {
                if (ImageWidth == value)
                    return;

                SetValue(ImageWidthProperty, value);
                OnPropertyChanged(nameof(ImageWidth));
            }
        }

        public int ImageHeight
        {
            get => (int)GetValue(ImageHeightProperty);
            set
            {
                if (ImageHeight == value)
                    return;

                SetValue(ImageHeightProperty, value);
                OnPropertyChanged(nameof(ImageHeight));
            }
        }

        /// <summary>
        /// Obtiene el path relativo de la imagen a mostrar
        /// </summary>
        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set
            {
                // The comparison is ordinal, so it is case-sensitive: "a.png" to "A.png" counts as
                // a change. Two nulls, or two identical strings, return early.
                if (string.Equals(Image, value, System.StringComparison.Ordinal))
                    return;

                SetValue(ImageProperty, value);
                OnPropertyChanged(nameof(Image));
            }
        }

        public ImageAlignment ImageAlignment
        {
            get => (ImageAlignment)GetValue(ImageAlignmentProperty);
            set
            {
                if (ImageAlignment == value)
                    return;

                SetValue(ImageAlignmentProperty, value);
                OnPropertyChanged(nameof(ImageAlignment));
            }
        }
    }
}
