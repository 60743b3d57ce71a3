/*
 * Gives the page a parameterless constructor that only initializes its generated components.
 */
using System;
using IXVOTRO.Helpers.Language;
using IXVOTRO.UI.ReceiveNoteViewModels;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNotePages;

public partial class ReceiveNotesPage : ContentPage, IDisposable
{
    public ReceiveNotesPage()
    {
        // Must run first so the page's generated elements exist before use.
        InitializeComponent();
    }
}
