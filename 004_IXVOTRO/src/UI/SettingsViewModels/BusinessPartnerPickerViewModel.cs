/*
 * Lists business partners from the shared runtime data and lets the user choose one. A choice is
 * stored as the selected partner, the page is popped, and then a BusinessPartnerPickedMessage is
 * sent. Both the list and its count read the shared runtime collection on each access. IsRunning
 * stops a second selection from being handled while one is still in progress.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Threading.Tasks;

using Xamarin.Forms;
using Solletia.OBERON.Shared.BusinessPartners;
using IXVOTRO.AppEngine;
using CommunityToolkit.Mvvm.Messaging;
using IXVOTRO.Messages.BusinessPartner;

namespace IXVOTRO.UI.SettingsViewModels
{
    public class BusinessPartnerPickerViewModel : BaseViewModel
    {

      		#region Properties - Commands 

        ICommand mprp_BackCommand;
        public ICommand BackCommand { get => mprp_BackCommand; private set { if (object.Equals(mprp_BackCommand, value)) { return; } mprp_BackCommand = value; OnPropertyChanged("BackCommand"); } }

        ICommand mprp_BusinessPartnerSelectedCommand;
        public ICommand BusinessPartnerSelectedCommand { get => mprp_BusinessPartnerSelectedCommand; private set { if (object.Equals(mprp_BusinessPartnerSelectedCommand, value)) { return; } mprp_BusinessPartnerSelectedCommand = value; OnPropertyChanged("BusinessPartnerSelectedCommand"); } }


        #endregion

        public BusinessPartnerPickerViewModel()
        {
            try
            {
                InitializeCommands();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0}: Constructor {1}.", getClassName(), e.Message));
            }
        }

        #region Properties

        public ObservableCollection<BusinessPartner> BusinessPartner_List
        {
            get
            {
                return _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_List;
            }
        }

        /// <summary>
        /// Built on each read, for example 12 partners give "[12]"; nothing in this class raises a
        /// change notification for it.
        /// </summary>
        public string BusinessPartner_Count
        {
            get
            {
                return String.Format("[{0}]",_AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_List.Count.ToString());
            }

        }

        #endregion

        #region Methods

        void InitializeCommands()
        {
            try
            {
                BackCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());

                // The view must pass the SelectionChangedEventArgs as the command parameter,
                // because the handler reads CurrentSelection from it.
                BusinessPartnerSelectedCommand = new Command<SelectionChangedEventArgs>(async (SelectionChangedEventArgs) => await BusinessPartnerSelected(SelectionChangedEventArgs));
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - InitializeCommands: {1}.", getClassName(), e.Message));
            }
        }

        public async Task BusinessPartnerSelected(SelectionChangedEventArgs u_SelectionChangedArgs)
        {
            if (IsRunning)
                return;
            try
            {
                IsRunning = true;



                if (u_SelectionChangedArgs.CurrentSelection == null || u_SelectionChangedArgs.CurrentSelection.Count == 0)
                    return;//Pokud jsou vymazány všechny vybrané položky, je to reakce na refresh --> nechceme jej inicializovat.

                BusinessPartner lc_Clicked_BusinessPartner = new BusinessPartner();

                // Only the first selected item is used; an item that is not a BusinessPartner
                // throws here, and the error is logged.
                lc_Clicked_BusinessPartner = (BusinessPartner)u_SelectionChangedArgs.CurrentSelection[0];

                _AppEngine.RunTimeData.BusinessPartnerFeatures.BusinessPartner_Selected = lc_Clicked_BusinessPartner;



                // The page is popped before the message is sent, so listeners react after the
                // picker is gone.
                await Application.Current.MainPage.Navigation.PopAsync();

                // The message carries null, so listeners read the choice from
                // BusinessPartner_Selected, which is set before the message is sent.
                WeakReferenceMessenger.Default.Send(new BusinessPartnerPickedMessage(null));



            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, System.Diagnostics.TraceEventType.Error, 3, String.Format("{0} - BusinessPartnerSelected: {1}.", getClassName(), e.Message));
            }
            finally
            {
                IsRunning = false;

            }
        }

        #endregion
    }
}
