/*
 * Builds the page by loading its compiled XAML layout, then attaching a new view model as its
 * binding context.
 */
using System;

namespace IXVOTRO.UI.CommonPages.VersionInfo
{
    using CommunityToolkit.Mvvm.ComponentModel;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VersionInfoPage : ContentPage, IDisposable
    {
        public VersionInfoPage()
        {
            InitializeComponent();

            // Each page instance gets its own view model, which the elements created by
            // InitializeComponent inherit for their bindings.
            this.BindingContext = new CommonViewModels.VersionInfo.VersionInfoViewModel();
        }
    }
}
