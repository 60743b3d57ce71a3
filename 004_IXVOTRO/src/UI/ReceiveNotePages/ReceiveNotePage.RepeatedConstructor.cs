/*
 * Gives the page a parameterless constructor that only builds its XAML-defined layout.
 */
using System;
using IXVOTRO.UI.ReceiveNoteViewModels;
using Solletia.OBERON.Shared.ReceiveNote;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNotePages
{
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        public ReceiveNotePage()
        {
            // Creates the controls declared in XAML, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
