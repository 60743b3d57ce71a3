/*
 * Loads a XAML-defined resource dictionary and offers one shared instance, built when the type
 * initializes.
 */
using Xamarin.Forms;

namespace IXVOTRO.Styles
{
    public partial class HugeFontStyle : ResourceDictionary
    {
        public static HugeFontStyle SharedInstance { get; } = new HugeFontStyle();
        public HugeFontStyle()
        {
            InitializeComponent();
        }
    }
}
