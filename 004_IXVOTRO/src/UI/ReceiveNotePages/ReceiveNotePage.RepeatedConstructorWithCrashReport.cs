/*
 * Builds the page's controls and binds a view model created with "ReceiveNote"; a construction
 * exception is sent to crash telemetry instead of propagating.
 */
using System;
using Xamarin.Forms;
using IXVOTRO.UI.ReceiveNoteViewModels;
namespace IXVOTRO.UI.ReceiveNotePages;
public partial class ReceiveNotePage : ContentPage, IDisposable
{	
	public ReceiveNotePage()
	{
		try
		{
			InitializeComponent();
			// Skipped if InitializeComponent throws, leaving the page with no binding context.
			BindingContext = new ReceiveNoteViewModel("ReceiveNote");
		}
		catch (Exception ex)
		{ IXVOTRO.Models.SolleTia.Telemetry.LogToolset.SendCrash(ex); }
	}

}
