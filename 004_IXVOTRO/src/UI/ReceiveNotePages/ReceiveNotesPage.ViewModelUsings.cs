using IXVOTRO.UI.ReceiveNoteViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNotesPage : ContentPage, IDisposable
    {
    }
}
