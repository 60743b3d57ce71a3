/*
 * Turns the engine's application-loading events into a progress percentage and a description that
 * the loading page binds to, and takes that page off the navigation stack when loading ends. The
 * constructor subscribes to the engine's loading event, then calls the handler itself with an
 * Initialize step so the bindings start with values. Each step's numeric value is scaled by
 * SegmentCount into a percentage. The CloseLoadingPage step unsubscribes the handler and removes
 * the page that was passed in at construction.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using IXVOTRO.AppEngine;
using IXVOTRO.UI.NavigationPages;
using Xamarin.Forms;

namespace IXVOTRO.UI.NavigationViewModels
{
    /// <summary>
    /// Class <c>LoadingScreenViewModel</c>
    /// LoadingScreenViewModel is used for create LoadingScreen page content.
    /// Definition of all perpetrator, variable and command
    /// </summary>
    public sealed class LoadingScreenViewModel : BaseViewModel
    {
        //Private warisable
        private ContentPage lc_Page;
        //Progress_Percentage
        private int prp_Progress_Percentage;
        /// <summary>
        /// Divisor that maps a step's numeric value onto 0–100; a step whose value is 9 gives 100
        /// percent.
        /// </summary>
        public int SegmentCount => 9;
        public int Progress_Percentage
        {
            get => prp_Progress_Percentage;
            set
            {
                // Raises PropertyChanged only on a real change, so repeated identical steps do not
                // refresh the bindings.
                if (prp_Progress_Percentage == value)
                    return;
                prp_Progress_Percentage = value;
                OnPropertyChanged(nameof(Progress_Percentage));
            }
        }
        //LoadingDescription
        private string prp_LoadingDescription;
        public string LoadingDescription
        {
            get => prp_LoadingDescription;
            set
            {
                if (string.Equals(prp_LoadingDescription, value, StringComparison.Ordinal))
                    return;

                prp_LoadingDescription = value;
                OnPropertyChanged(nameof(LoadingDescription));
            }
        }
        /// <summary>
        /// Konstruktor tried LoadingScreenViewModel
        /// </summary>
        /// <param name="u_Page">Actual page</param>
        public LoadingScreenViewModel(ContentPage u_Page)
        {
            try
            {
                lc_Page = u_Page;
                // The handler is registered before the manual Initialize call; the engine keeps
                // this view model alive until CloseLoadingPage unsubscribes it.
                _AppEngine.AplicationLoading += eh_AppLoading;
                this.eh_AppLoading(new AppEngine.AppEngine.cls_AplicationLoadingEventArgs(AppEngine.AppEngine.cls_AplicationLoadingEventArgs.enm_AplicationLoading.Initialize));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - LoadingScreenViewModel - Constructor: {ex.Message}.");
            }
        }

        private void eh_AppLoading(AppEngine.AppEngine.cls_AplicationLoadingEventArgs u_AplicationLoadingEventArgs)
        {
            try
            {
                // Decimal division avoids integer truncation to zero: a step value of 3 gives 3 /
                // 9 * 100 = 33.33, which the cast below truncates to 33.
                decimal iProgress_Percentage = (int)u_AplicationLoadingEventArgs.AplicationLoading / (decimal)SegmentCount * 100;
                Progress_Percentage = (int)iProgress_Percentage;
                LoadingDescription = u_AplicationLoadingEventArgs.LoadingDescription;
                // Page removal is queued to the main thread and only happens when the stack holds
                // at least two pages and one of them is a LoadingScreenPage.
                if (u_AplicationLoadingEventArgs.AplicationLoading == AppEngine.AppEngine.cls_AplicationLoadingEventArgs.enm_AplicationLoading.CloseLoadingPage)
                {
                    // Don't remove this command 
                    _AppEngine.AplicationLoading -= eh_AppLoading;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        //Remove loading scren
                        if (_AppEngine.IXVOTRONavigation.Navigation.NavigationStack.Count >= 2)
                            if (_AppEngine.IXVOTRONavigation.Navigation.NavigationStack.Any((p) => p is LoadingScreenPage))
                                _AppEngine.IXVOTRONavigation.Navigation.RemovePage(lc_Page);
                    });
                }

                Device.BeginInvokeOnMainThread(async () =>
                   {
                       await Task.Delay(10000);
                   });
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failing step leaves the previous
                // progress and description shown.
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{getClassName()} - eh_AppLoading : {ex.Message}.");
            }
        }
    }
}
