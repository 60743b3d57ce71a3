/*
 * Builds a view model from the given serial number list and the count still needed, and makes it
 * the page's binding context. The page passes its appearing and disappearing events on to that
 * view model and disposes it once through the standard dispose pattern. Errors in construction and
 * disposal are reported through the app engine. Errors in the lifecycle calls are swallowed.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Models.Common.SerialNumbers;
using IXVOTRO.UI.CommonViewModels.SerialNumbers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;

namespace IXVOTRO.UI.CommonPages.SerialNumbers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SerialNumberAvailableListPage : ContentPage, IDisposable
    {
        #region | Constants |

        private const string CONST_ClassName = nameof(SerialNumberAvailableListPage);

        #endregion

        #region | Variables |

        private AppEngine.AppEngine _AppEngine;
        /// <summary>
        /// Created by this page in its constructor and released only in Dispose(bool), so the page
        /// owns its lifetime.
        /// </summary>
        private SerialNumberAvailableListViewModel _VM;
        private bool disposedValue;

        #endregion

        #region | Constructors |

        public SerialNumberAvailableListPage(List<Solletia.OBERON.Stock.SerialNumbers.SerialNumber> u_SerialNumberList, decimal u_SerialNumbersNeedToAdd)
        {
            try
            {
                InitializeComponent();

                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>();

                _VM = new SerialNumberAvailableListViewModel(u_SerialNumberList, u_SerialNumbersNeedToAdd);

                // Set last, so bindings resolve against a fully built view model.
                BindingContext = _VM;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Constructor: {ex.Message}.");
            }
        }

        #endregion

        #region | Overriden Methods |

        protected override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                // The empty catch keeps any exception from the view model, including a null
                // reference if construction failed, from leaving the lifecycle callback.
                _VM.OnAppearing();
            }
            catch (Exception) { }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            try
            {
                _VM.OnDisappearing();
            }
            catch (Exception) { }
        }

        #endregion

        #region | Disposer IDisposable Implementation |

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                try
                {
                    if (disposing)
                    {
                        _VM.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    _AppEngine.TrackError(ex, TraceEventType.Error, 3, $"{CONST_ClassName} - Dispose: {ex.Message}.");
                }

                // Set even when the view model's Dispose throws, so later Dispose calls do nothing
                // and never retry.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
