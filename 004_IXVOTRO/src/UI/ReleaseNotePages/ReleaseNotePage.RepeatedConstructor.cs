/*
 * Gives the release note page a parameterless constructor that builds its XAML-defined layout.
 */
using System;
using IXVOTRO.Core;
using IXVOTRO.Helpers;
using IXVOTRO.Helpers.FloatingActionButton;
using IXVOTRO.UI.ReleaseNoteViewModels;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
        public ReleaseNotePage()
        {
            // Must run first: fields for named XAML elements stay unset until this call.
            InitializeComponent();
        }
    }
}
