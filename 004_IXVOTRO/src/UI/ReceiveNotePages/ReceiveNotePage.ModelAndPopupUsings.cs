using IXVOTRO.Models.ReceiveNote;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using IXVOTRO.Services;
using IXVOTRO.UI.ReceiveNotePages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace IXVOTRO.UI.ReceiveNotePages;

public partial class ReceiveNotePage : ContentPage, System.IDisposable
{
}
