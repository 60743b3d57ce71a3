/*
 * Builds the release note page's XAML layout, then fills its release view with the release notes
 * and a new menu item.
 */
using IXVOTRO.Helpers;
using IXVOTRO.Helpers.MenuItem;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReleaseNotePage : ContentPage, IDisposable
	{
		public ReleaseNotePage()
		{
			InitializeComponent();

			// Must follow InitializeComponent, which assigns the XAML-named view used here.
			rnpRelasesView.Init(ReleaseNotesHelper.ReleaseNotes, new MenuItem());
		}
	}
}
