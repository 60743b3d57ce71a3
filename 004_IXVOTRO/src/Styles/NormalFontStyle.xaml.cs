/*
 * Provides a XAML-backed resource dictionary and one shared static instance created when the type
 * initializes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;

namespace IXVOTRO.Styles
{
    public partial class NormalFontStyle : ResourceDictionary
    {
        public static NormalFontStyle SharedInstance { get; } = new NormalFontStyle();

        

        public NormalFontStyle()
        {
            // Loads the paired XAML entries into this dictionary.
            InitializeComponent();
        }
    }
}
