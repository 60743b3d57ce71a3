using IXVOTRO.UI.ReceiveNoteViewModels;
using System;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace IXVOTRO.UI.ReceiveNotePages
{
    using Solletia.Basic;
    using Solletia.Basic.Log;
    using Solletia.OBERON.Loader;
    using Syncfusion.XForms.PopupLayout;
    using static IXVOTRO.Helpers.CustomControls.CustomSwitchItem;

    public partial class ReceiveNoteItemPage : ContentPage, IDisposable
    {

    }
}
