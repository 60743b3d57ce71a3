/*
 * Builds the page from its compiled XAML, then binds it to a new view model given the page's
 * navigation and the page itself.
 */
using System;
using IXVOTRO.UI.OrderReceivedViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{   
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OrderReceivedPage : ContentPage, IDisposable
	{   
		public OrderReceivedPage ()
		{
			InitializeComponent ();
			BindingContext = new OrderReceivedViewModel(this.Navigation, this);
		}
    }
}
