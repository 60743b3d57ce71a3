using IXVOTRO.UI.ReceiveNoteViewModels;
using System;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNotePages
{
    using Solletia.Basic;
    using Syncfusion.XForms.PopupLayout;

    public partial class ReceiveNoteItemPage : ContentPage, IDisposable
    {

    }
}
