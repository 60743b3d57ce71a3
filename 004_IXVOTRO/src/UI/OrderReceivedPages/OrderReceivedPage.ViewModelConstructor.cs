/*
 * Builds the page from a given view model, loading its XAML layout before binding.
 */
using System;
using IXVOTRO.UI.OrderReceivedViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.OrderReceivedPages
{
	public partial class OrderReceivedPage : ContentPage, IDisposable
	{
		public OrderReceivedPage(OrderReceivedViewModel viewModel)
		{
			InitializeComponent();
			// Bindings declared in the XAML resolve against this view model.
			BindingContext = viewModel;
		}
	}
}
