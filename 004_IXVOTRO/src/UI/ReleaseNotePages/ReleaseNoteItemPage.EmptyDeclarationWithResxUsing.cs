using System;
using IXVOTRO.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReleaseNotePages {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReleaseNoteItemPage : ContentPage, IDisposable {
	}
}
