/*
 * Defines a XAML-compiled resource dictionary whose resources load in the constructor, and exposes
 * one static instance for reuse.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IXVOTRO.Controls.Zalvono_Label;
using Syncfusion.XForms.ComboBox;

namespace IXVOTRO.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LargeFontStyle : ResourceDictionary
    {
        public static LargeFontStyle SharedInstance { get; } = new LargeFontStyle();
        public LargeFontStyle()
        {
            // Loads the compiled XAML resources into this dictionary; skipping it leaves the
            // dictionary empty.
            InitializeComponent();
        }
    }
}
