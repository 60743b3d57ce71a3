/*
 * A XAML-backed resource dictionary of app styles, with one shared instance created when the type
 * initializes.
 */
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Styles
{
    public partial class AppTheme : ResourceDictionary
    {
        public static AppTheme SharedInstance { get; } = new AppTheme();

        public AppTheme()
        {
            // Loads the resources declared in the paired XAML into this dictionary; without this
            // call it stays empty.
            InitializeComponent();
        }
    }
}
