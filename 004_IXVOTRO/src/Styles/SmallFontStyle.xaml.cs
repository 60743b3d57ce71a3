/*
 * Resource dictionary that loads its XAML-compiled entries when constructed, and is also offered
 * as one shared static instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmallFontStyle : ResourceDictionary
    {
        public SmallFontStyle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Built once when the type initializes, so every caller gets the same dictionary object.
        /// </summary>
        public static SmallFontStyle SharedInstance { get; } = new SmallFontStyle();
    }
}
