using IXVOTRO.App.Models;
using IXVOTRO.App.ViewModels;
using IXVOTRO.App.ViewModels.Basic;
using IXVOTRO.App.Views.NegotiationPages;
using IXVOTRO.Helpers.IXVOTRO;
using IXVOTRO.Helpers.OBERON;
using IXVOTRO.Logic.IXVOTRO;
using IXVOTRO.Logic.OBERON.StockLogic;
using IXVOTRO.Models.ReceiveNote;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using IXVOTRO.Services;
using IXVOTRO.UI.OffersPages;
using IXVOTRO.UI.ReceiveNotePages;
using Solletia.OBERON.Basic.ExlPrice;
using Solletia.OBERON.Logic.Stock;
using Solletia.OBERON.Shared.Structs;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace IXVOTRO.UI.ReceiveNotePages;

public partial class ReceiveNotePage : ContentPage, System.IDisposable
{
}
