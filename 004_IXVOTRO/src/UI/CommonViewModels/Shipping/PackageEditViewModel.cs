/*
 * Backs the package edit page. It fills the fields from ShippingFeatures.Package_Selected when a
 * package is selected; otherwise it starts a new package with the first package type. The user can
 * then change type, weight, dimensions and description. SavePackage builds a Package from these
 * fields, keeps the selected package's GUID or creates a new one, pops the page and then sends a
 * PackageEditMessage carrying the package, which ShippingViewModel receives and stores. Back pops
 * the page without sending anything.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using IXVOTRO.AppEngine.AppEngineClasses;
using Solletia.Basic.Exceptions;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.Common.Shipping;
using Solletia.OBERON.Shared.Common.Shipping;
using Xamarin.Forms;

namespace IXVOTRO.UI.CommonViewModels.Shipping
{
    public partial class PackageEditViewModel : BaseViewModel, IDisposable
    {
        #region Local variables

        /// <summary>
        /// Null until the constructor picks a type, and stays null when the selected package's type
        /// name matches no entry in PackageTypeList.
        /// </summary>
        private PackageType _PackageType_Selected;
        private decimal _Weight = 0;
        private string _Dimensions = string.Empty;
        private string _Description = string.Empty;

        #endregion Local variables

        #region Constructors

        public PackageEditViewModel()
        {
            // Values are assigned through the properties, so each one raises its change
            // notification. Any exception is logged and leaves the defaults: weight 0 and empty
            // text.
            try
            {
                // These next statements must be executed after initialization of local variables.

                if (_AppEngine.RunTimeData.ShippingFeatures.Package_Selected != null)
                {
                    Weight = _AppEngine.RunTimeData.ShippingFeatures.Package_Selected.WeightTotal;
                    Dimensions = _AppEngine.RunTimeData.ShippingFeatures.Package_Selected.Dimensions;
                    Description = _AppEngine.RunTimeData.ShippingFeatures.Package_Selected.Notice;
                    // The package stores its type only as a name string, so the matching
                    // PackageType entry is looked up again by exact name.
                    PackageType_Selected = PackageTypeList.FirstOrDefault(x => x.Name == _AppEngine.RunTimeData.ShippingFeatures.Package_Selected.PackageType);
                }
                else
                {
                    // New package: the first type is preselected, or null if the list is empty.
                    PackageType_Selected = PackageTypeList.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        #endregion Constructors

        #region Properties
        public List<PackageType> PackageTypeList
        {
            get
            {
                // Read from ShippingFeatures on every get; no change notification is raised for
                // this property.
                return _AppEngine.RunTimeData.ShippingFeatures.PackageTypeList;
            }
        }

        public PackageType PackageType_Selected 
        { 
            get 
            {
                return _PackageType_Selected;
            }
            set
            {
                // Equals uses PackageType's own equality if it overrides it, otherwise reference
                // equality.
                if (Equals(_PackageType_Selected, value))
                {
                    return;
                }
                _PackageType_Selected = value;

                OnPropertyChanged(nameof(PackageType_Selected));
            }
        }

        public string PackageEditTitle
        {
            get 
            {
                // Computed on each read. A null Package_Selected means a new package is being
                // created.
                if (_AppEngine.RunTimeData.ShippingFeatures.Package_Selected == null)
                {
                    return IXVOTRO.Resources.Language.AppResources.lbl_Common_PackageNew;
                }
                return IXVOTRO.Resources.Language.AppResources.lbl_Common_PackageEdit;
            }
        }

        public decimal Weight
        {
            get
            {
                return _Weight;
            }
            set
            {
                // Decimal equality ignores scale, so setting 2.50 when 2.5 is stored counts as no
                // change and raises no notification.
                if (decimal.Equals(_Weight, value))
                {
                    return;
                }

                _Weight = value;

                OnPropertyChanged(nameof(Weight));
            }
        }

        public string Dimensions
        {
            get
            {
                return _Dimensions;
            }
            set
            {
                // Ordinal comparison, so "Box" and "box" differ and raise a notification.
                if (string.Equals(_Dimensions, value, StringComparison.Ordinal))
                {
                    return;
                }

                _Dimensions = value;

                OnPropertyChanged(nameof(Dimensions));
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                if (string.Equals(_Description, value, StringComparison.Ordinal))
                {
                    return;
                }

                _Description = value;

                OnPropertyChanged(nameof(Description));
            }
        }

        #endregion Properties

        #region Commands

        [RelayCommand]
        private async void Back()
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0}: Back {1}.", getClassName(), e.Message));
            }
        }

        [RelayCommand]
        private async void SavePackage()
        {
            // Ignores a second tap while a save is running. The check sits before the try, so this
            // early return does not clear the flag held by the running call.
            if (IsRunning)
            {
                return; // Operation can not be invoked.
            }

            // The "finally" clause makes sure that we do not stay within the context if some exception happens out.
            try
            {
                IsRunning = true;

                // If PackageType_Selected is null, reading Name throws here. The catch logs it
                // before the page is popped, so nothing is sent and the page stays open.
                var myPackage = new Package
                {
                    PackageType = PackageType_Selected.Name,
                    WeightTotal = Weight,
                    Dimensions = Dimensions,
                    Notice = Description
                };

                // Keeping the existing GUID lets ShippingViewModel find and replace the same
                // package instead of adding a second one.
                if (_AppEngine.RunTimeData.ShippingFeatures.Package_Selected == null)
                {
                    myPackage.GUID = Guid.NewGuid().ToString();
                }
                else
                {
                    myPackage.GUID = _AppEngine.RunTimeData.ShippingFeatures.Package_Selected.GUID;
                }

                // The page is popped before the message is sent, so the list page is shown again
                // when it receives the package.
                await Application.Current.MainPage.Navigation.PopAsync();

                WeakReferenceMessenger.Default.Send(new PackageEditMessage(myPackage));

                return;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - SavePackage: {1}.", getClassName(), ex.Message));
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }

        #endregion Commands

        #region IDispose

        private bool disposedValue;

        /// <summary>
        /// Only records that disposal happened; no resources are released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDispose
    }
}
