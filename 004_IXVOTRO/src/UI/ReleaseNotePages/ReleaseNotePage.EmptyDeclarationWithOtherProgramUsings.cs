using System;
using IXVOTRO.Logic;
using IXVOTRO.Logic.Login;
using IXVOTRO.Models.ReleaseNote.ReleaseNotePage;
using IXVOTRO.Services;
using IXVOTRO.Services.ReleaseNote;
using IXVOTRO.UI.ReleaseNotePages.ReleaseNoteDetailPages;
using IXVOTRO.UI.ReleaseNotePages.ReleaseNoteSummaryPages;
using IXVOTRO.UI.ReleaseNotePages.StockOutDescriptionPages;
using Solletia.MobileToolKit.Appery_io_Data.DataSet.SuccessResult.InitializeFundPage;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Solletia;
using Solletia.MobileToolKit;

namespace IXVOTRO.UI.ReleaseNotePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReleaseNotePage : ContentPage, IDisposable
    {
    }
}
