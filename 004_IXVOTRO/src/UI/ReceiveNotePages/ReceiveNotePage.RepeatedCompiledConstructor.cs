/*
 * Builds the receive note page from its compiled XAML through a parameterless constructor.
 */
using IXVOTRO.UI.ReceiveNoteViewModels;
using IXVOTRO.UI.StockInPages;
using IXVOTRO.UI.TransferNoteViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.UI.ReceiveNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveNotePage : ContentPage, IDisposable
    {
        #region Konstruktor
        public ReceiveNotePage()
        {
            // Creates the XAML-declared elements; named elements are null until this runs.
            InitializeComponent();
        }
        #endregion
    }
}
