/*
 * Lists the packages of the shipping document currently selected in RunTimeData, either a release
 * note or a received order, as PackageModel items, and keeps that list in step with the document's
 * own package list. The constructor copies the document's packages once. NewPackage and
 * PackageSelected clear or set ShippingFeatures.Package_Selected and push a new PackageEditPage;
 * the edited package comes back as a PackageEditMessage, which Receive passes to z_SavePackage.
 * z_SavePackage matches packages by GUID and either replaces an existing entry or appends a new
 * one in both lists. DeletePackage asks ShippingFeatures to delete first and only then removes the
 * row. IsRunning stops DeletePackage and PackageSelected from starting while another guarded call
 * is in progress.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using IXVOTRO.AppEngine.AppEngineClasses;
using RunTimeDataClasses = IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using IXVOTRO.Models.Common.Shipping;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.ReleaseNotes;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.UI.CommonPages.Shipping;
using IXVOTRO.Messages.Common.Shipping;
using System.Threading.Tasks;
using Solletia.OBERON.Shared.Common.Shipping;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;
namespace IXVOTRO.UI.CommonViewModels.Shipping
{
    public partial class ShippingViewModel : BaseViewModel, IDisposable,
        IRecipient<PackageEditMessage>
    {
        #region Local variables

        /// <summary>
        /// Starts empty and non-null. z_Initialize fills it, and later Add, Remove and index
        /// replacement change it in place rather than through the setter.
        /// </summary>
        private ObservableCollection<PackageModel> _PackageModelList = new ObservableCollection<PackageModel>();

        #endregion Local variables

        #region Pages

        /// <summary>
        /// Holds the last edit page pushed, so it can be disposed when a new one is made or when
        /// this view model is disposed.
        /// </summary>
        private IXVOTRO.UI.CommonPages.Shipping.PackageEditPage PackageEditPage;

        /// <summary>
        /// Runs for each PackageEditMessage while this object is registered. The message's Value is
        /// the Package built by the edit page.
        /// </summary>
        void IRecipient<PackageEditMessage>.Receive(PackageEditMessage Package)
        {
            z_SavePackage(Package.Value);
        }

        #endregion Pages

        #region Constructors

        public ShippingViewModel()
        {
            try
            {
                z_Initialize();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }

        #endregion Constructors

        #region Properties

        public ObservableCollection<PackageModel> PackageModelList
        {
            get { return _PackageModelList; }
            set
            {
                if (Equals(_PackageModelList, value))
                {
                    return;
                }

                _PackageModelList = value;

                // Package_Count is derived from the list, so replacing the whole collection
                // announces both properties.
                OnPropertyChanged(nameof(Package_Count));
                OnPropertyChanged(nameof(PackageModelList));
            }
        }

        public int Package_Count
        {
            get 
            {
                // Covers a null assigned through the setter; the count is then 0.
                if (PackageModelList == null)
                {
                    return 0;
                }
                return PackageModelList.Count;
            }
        }

        #endregion Properties

        #region Initial metods

        public void z_Initialize()
        {
            try
            {
                // Only the two listed document types load packages. Any other value returns at
                // once and leaves the list as it is.
                switch (_AppEngine.RunTimeData.ShippingFeatures.ShippingDocumentType)
                {
                    default: return;

                    case RunTimeDataClasses.ShippingFeatures.enm_ShippingDocumentType.ReleaseNote:
                        // Any link in this chain may be null. A missing selected document,
                        // shipping, packaging or package list gives an empty sequence instead of
                        // an exception. Packages are appended, so they add to whatever the
                        // collection already holds.
                        foreach (Package PackageData in _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected?.DocumentShipping?.DocumentPackaging?.Packages ?? Enumerable.Empty<Package>())
                        {
                            PackageModel Package = new PackageModel();
                            Package.FromPackage(PackageData);
                            PackageModelList.Add(Package);
                        }

                        break;

                    case RunTimeDataClasses.ShippingFeatures.enm_ShippingDocumentType.OrderReceived:
                        // Same loading as for a release note, taken from the selected received
                        // order.
                        foreach (Package PackageData in _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected?.DocumentShipping?.DocumentPackaging?.Packages ?? Enumerable.Empty<Package>())
                        {
                            PackageModel Package = new PackageModel();
                            Package.FromPackage(PackageData);
                            PackageModelList.Add(Package);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0}: z_Initialize {1}.", getClassName(), ex.Message));
            }
        }

        #endregion Initial metods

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
        private async void NewPackage()
        {
            try
            {
                // Clearing the selection puts the edit page in new-package mode.
                // PackageEditViewModel reads Package_Selected once, in its constructor, and its
                // SavePackage then assigns a fresh GUID.
                _AppEngine.RunTimeData.ShippingFeatures.Package_Selected = null;

                if (PackageEditPage == null)
                {
                    PackageEditPage = new IXVOTRO.UI.CommonPages.Shipping.PackageEditPage();
                }
                else
                {
                    // The previous page is disposed and replaced, so each push uses a newly
                    // constructed page rather than the one pushed before.
                    PackageEditPage.Dispose();
                    PackageEditPage = null;
                    PackageEditPage = new IXVOTRO.UI.CommonPages.Shipping.PackageEditPage();
                }

                await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(PackageEditPage, false);
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, string.Format("{0}: NewPackage {1}.", getClassName(), e.Message));
            }
        }

        [RelayCommand]
        public async Task DeletePackage(PackageModel u_PackageModel)
        {
            var ExoResult = ZalvonoException.GetDefault();

            // Returns while another guarded command runs. Because this check sits outside the try,
            // the finally does not reset the flag for that other call.
            if (IsRunning)
            {
                return; // Operation can not be invoked.
            }

            // The "finally" clause makes sure that we do not stay within the context if some exception happens out.
            try
            {
                IsRunning = true;

                // Runtime data is changed first. The displayed list is touched only after
                // ShippingFeatures reports success, so a failed delete leaves the row in place.
                ExoResult = _AppEngine.RunTimeData.ShippingFeatures.DeletePackage(u_PackageModel.GUID);
                if (!ExoResult.Result)
                {
                    ShowErrorPopup(ExoResult);
                    return;
                }

                // Remove uses the item's equality. When no entry matches, the error popup is shown
                // and the count update is skipped.
                if (!PackageModelList.Remove(u_PackageModel))
                {
                    ExoResult = ZalvonoException.Get(string.Format("Chyba pri vymazaní balíka. Balík sa nenašiel."), 1);
                    ShowErrorPopup(ExoResult);
                    return;
                }
                // Add and Remove on the collection bypass the PackageModelList setter, so the
                // count is announced here.
                Properties_update();

                await Task.Delay(0);

                return;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - DeletePackage: {1}.", getClassName(), ex.Message));
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }

        [RelayCommand]
        public async Task PackageSelected(SelectionChangedEventArgs u_SelectionChangedArgs)
        {
            var ExoResult = ZalvonoException.GetDefault();

            if (IsRunning)
            {
                return; // Operation can not be invoked.
            }

            // The "finally" clause makes sure that we do not stay within the context if some exception happens out.
            try
            {
                IsRunning = true;

                // An empty selection, such as when the selection is cleared, ends the command;
                // finally still resets IsRunning.
                if (u_SelectionChangedArgs.CurrentSelection == null || u_SelectionChangedArgs.CurrentSelection.Count == 0)
                {
                    return; // Nie je položka vybratá.
                }

                PackageModel Package = null;
                // Only the first selected item is used. If it is not a PackageModel, the cast
                // throws and the catch logs it.
                Package = (PackageModel)u_SelectionChangedArgs.CurrentSelection[0];

                // The selection is handed to ShippingFeatures before the page is created, because
                // PackageEditViewModel loads its fields from Package_Selected when constructed.
                ExoResult = _AppEngine.RunTimeData.ShippingFeatures.SetSelectedPackage(Package.GUID);
                if (!ExoResult.Result)
                {
                    ShowErrorPopup(ExoResult);
                    return;
                }

                if (PackageEditPage == null)
                {
                    PackageEditPage = new IXVOTRO.UI.CommonPages.Shipping.PackageEditPage();
                }
                else
                {
                    PackageEditPage.Dispose();
                    PackageEditPage = null;
                    PackageEditPage = new IXVOTRO.UI.CommonPages.Shipping.PackageEditPage();
                }

                await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(PackageEditPage, false);

                return;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - PackageSelected: {1}.", getClassName(), ex.Message));
                return;
            }
            finally
            {
                IsRunning = false;
            }
        }

        #endregion Commands

        #region Simple module functions

        private ZalvonoException z_SavePackage(Package u_Package)
        {
            var ZalvonoResult = ZalvonoException.GetDefault();

            try
            {
                // A null package yields an error result without touching either list.
                if (u_Package == null)
                {
                    return ZalvonoException.Get(string.Format("Chyba pri uložení balíka. Objekt balíka je prázdny."), 1);
                }

                // FirstOrDefault gives null when no GUID matches, and IndexOf(null) then returns
                // -1 as long as the list holds no null entries; -1 selects the add branch.
                // Example: with GUIDs [a, b], incoming b gives 1 and replaces the second row,
                // while incoming c gives -1 and is appended.
                int PackageIndex = PackageModelList.IndexOf(PackageModelList.Where(Package => Package.GUID == u_Package.GUID).FirstOrDefault());

                if (PackageIndex >= 0)
                {
                    // A new PackageModel is built instead of changing the old one. Assigning it by
                    // index makes the collection report a replacement, so bound views refresh that
                    // row. Weight uses decimal.ToString(), which follows the current culture; 2.5
                    // may become "2,5".
                    var EditPackage = new PackageModel()
                    {
                        GUID = u_Package.GUID,
                        PackageType = u_Package.PackageType,
                        Weight = u_Package.WeightTotal.ToString(),
                        Dimensions = u_Package.Dimensions,
                        Description = u_Package.Notice
                    };

                    PackageModelList[PackageIndex] = EditPackage;

                    int PackageDocumentIndex = -1;

                    switch (_AppEngine.RunTimeData.ShippingFeatures.ShippingDocumentType)
                    {
                        // Other document types change only the displayed list.
                        default: break;

                        case RunTimeDataClasses.ShippingFeatures.enm_ShippingDocumentType.ReleaseNote:
                            // The selected document and its shipping and packaging objects are
                            // dereferenced without null checks. If one is null, the exception
                            // reaches the catch and comes back as an error result. A null package
                            // list gives a false result.
                            if (_AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages == null)
                            {
                                ZalvonoResult.Result = false;
                                return ZalvonoResult;
                            }

                            // The document's entry is located by GUID in the same way, and the
                            // Package object from the message takes its place, so the document
                            // holds the edited values.
                            PackageDocumentIndex = _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages.IndexOf(_AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected?.DocumentShipping?.DocumentPackaging?.Packages.Where(Package => Package.GUID == u_Package.GUID).FirstOrDefault());

                            if (PackageIndex >= 0)
                            {
                                _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages[PackageDocumentIndex] = u_Package;
                            }
                            else
                            {
                                ZalvonoResult.Result = false;
                                return ZalvonoResult;
                            }

                            break;

                        case RunTimeDataClasses.ShippingFeatures.enm_ShippingDocumentType.OrderReceived:

                            // Same update as above, applied to the selected received order.
                            if (_AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.DocumentShipping.DocumentPackaging.Packages == null)
                            {
                                ZalvonoResult.Result = false;
                                return ZalvonoResult;
                            }

                            PackageDocumentIndex = _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.DocumentShipping.DocumentPackaging.Packages.IndexOf(_AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected?.DocumentShipping?.DocumentPackaging?.Packages.Where(Package => Package.GUID == u_Package.GUID).FirstOrDefault());

                            if (PackageIndex >= 0)
                            {
                                _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.DocumentShipping.DocumentPackaging.Packages[PackageDocumentIndex] = u_Package;
                            }
                            else
                            {
                                ZalvonoResult.Result = false;
                                return ZalvonoResult;
                            }

                            break;
                    }
                }
                else
                {
                    var NewPackage = new PackageModel()
                    {
                        GUID = u_Package.GUID,
                        PackageType = u_Package.PackageType,
                        Weight = u_Package.WeightTotal.ToString(),
                        Dimensions = u_Package.Dimensions,
                        Description = u_Package.Notice
                    };

                    PackageModelList.Add(NewPackage);

                    switch (_AppEngine.RunTimeData.ShippingFeatures.ShippingDocumentType)
                    {
                        default: break;

                        case RunTimeDataClasses.ShippingFeatures.enm_ShippingDocumentType.ReleaseNote:
                            // For a new package, the document's list is created on first use, and
                            // then the same Package object sent by the edit page is appended.
                            if (_AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages == null)
                            {
                                _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages = new List<Package>();
                            }

                            _AppEngine.RunTimeData.ReleaseNoteFeatures.ReleaseNote_Selected.DocumentShipping.DocumentPackaging.Packages.Add(u_Package);
                            break;

                        case RunTimeDataClasses.ShippingFeatures.enm_ShippingDocumentType.OrderReceived:
                            if (_AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.DocumentShipping.DocumentPackaging.Packages == null)
                            {
                                _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.DocumentShipping.DocumentPackaging.Packages = new List<Package>();
                            }

                            _AppEngine.RunTimeData.OrderReceivedFeatures.OrderReceived_Selected.DocumentShipping.DocumentPackaging.Packages.Add(u_Package);
                            break;
                    }
                }

                // Announces the new count after the in-place changes above.
                Properties_update();

                // Reached after the displayed list and, for the two document types, the document's
                // list have been updated.
                ZalvonoResult.Result = true;
                return ZalvonoResult;
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - z_SavePackage: {1}.", getClassName(), ex.Message));
                // The exception text is appended to the returned error message after the error is
                // logged.
                ZalvonoResult = ZalvonoException.Get(string.Format("Chyba pri uložení údajov balíka. " + ex.Message), 1);
                return ZalvonoResult;
            }
        }

        /// <summary>
        /// Called after in-place changes to the collection. Any exception raised by the
        /// notification is swallowed, so the caller carries on.
        /// </summary>
        private void Properties_update()
        {
            try
            {
                OnPropertyChanged(nameof(Package_Count));
            }
            catch (Exception) { }
        }
        #endregion Simple module functions

        #region OnAppearing-OnDisappering

        /// <summary>
        /// Registers this object for PackageEditMessage when the page appears.
        /// </summary>
        internal void OnAppearing()
        {
            // The registration happens on every appearance so that messages sent after the edit
            // page pops are received. The messenger holds this recipient weakly, and Dispose
            // unregisters it. A second registration would throw, so an appearance after the first
            // (back from the edit page) keeps the registration it has.
            if (!WeakReferenceMessenger.Default.IsRegistered<PackageEditMessage>(this))
                WeakReferenceMessenger.Default.Register<PackageEditMessage>(this);
        }

        #endregion OnAppearing-OnDisappering

        #region IDispose

        private bool disposedValue;

        /// <summary>
        /// Unregisters from the messenger so no further PackageEditMessage reaches this object,
        /// then disposes the last edit page. The flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // dispose managed state (managed objects)
                    WeakReferenceMessenger.Default.UnregisterAll(this);

                    if (PackageEditPage != null)
                    {
                        PackageEditPage.Dispose();
                        PackageEditPage = null;
                    }
                }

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
