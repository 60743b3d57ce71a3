/*
 * Backs a page that lists the variants of the app-wide selected stock card. The constructor builds
 * a display model of that card plus one StockCardVariantModel per variant. Picking a variant pops
 * the page and then broadcasts the chosen model. Which of two message types is sent depends on the
 * VariantSelectMode held in the stock card features.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using IXVOTRO.Messages.StockCardVariantPickerPage;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage;
using IXVOTRO.UI.CommonViewModels.StockCard;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Stock.StockCards;

namespace IXVOTRO.UI.CommonViewModels.StockCard
{
    public class StockCardVariantPickerViewModel : BaseViewModel, IDisposable
    {
        #region Members
        #region Commands
        private ICommand _BackCommand;
        private ICommand _StockCardVariantSelectedCommand;
        #endregion Commands

        /// <summary>
        /// Display model of the selected card; ItemImage reads its Image.
        /// </summary>
        private StockCardModel _StockCardModel;
        private ObservableCollection<StockCardVariantModel> _StockCardVariantModels;
        private Boolean disposedValue = false;
        #endregion Members

        #region Commands
        public ICommand BackCommand
        {
            get => _BackCommand;
            private set {
                if (Object.Equals(_BackCommand, value) == true) return;
                _BackCommand = value;
                base.OnPropertyChanged("BackCommand");
            }
        }

        public ICommand StockCardVariantSelectedCommand
        {
            get => _StockCardVariantSelectedCommand;
            set {
                if (Object.Equals(_StockCardVariantSelectedCommand, value) == true) return;
                _StockCardVariantSelectedCommand = value;
                base.OnPropertyChanged("StockCardVariantSelectedCommand");
            }
        }

        #endregion Commands

        #region Constructors
        public StockCardVariantPickerViewModel() : base()
        {
            try {

                InitializeCommands();
                Initialize_Properties();
                
            } catch (Exception ex) {

                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()}: Constructor {ex.Message}.");
            }
        }
        #endregion Constructors

        #region Properties
        public StockCardModel StockCardModel
        {
            get => _StockCardModel;
            set
            {
                if (Object.Equals(_StockCardModel, value) == true) return;
                this._StockCardModel = value;
                // ItemImage derives from this model, so its binding is refreshed together with it.
                base.OnPropertyChanged("ItemImage");
                base.OnPropertyChanged("StockCardModel");
            }
        }

        public ObservableCollection<StockCardVariantModel> StockCardVariantModels
        {
            get => _StockCardVariantModels;
            set
            {
                if (Object.Equals(_StockCardVariantModels, value) == true) return;
                this._StockCardVariantModels = value;
                base.OnPropertyChanged("StockCardVariantModels");
            }
        }

        public ImageSource ItemImage
        {
            get
            {
                // Falls back to an embedded placeholder image when the card model has no image.
                ImageSource tmpIS = ImageSource.FromResource("IXVOTRO.Resources.Images.placeholder.jpg");
                if (this.StockCardModel.Image != null)
                    tmpIS = this.StockCardModel.Image;
                return tmpIS;
            }
        }

        /// <summary>
        /// The number of variants listed (those of the selected stock card).
        /// </summary>
        public String VariantCount => $"[{this.StockCardVariantModels.Count.ToString()}]"; 
        #endregion Properties

        #region Methods

        private void InitializeCommands()
        {
            try {
                this.BackCommand = new Command(async () => await Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync());
                this.StockCardVariantSelectedCommand = new Command<SelectionChangedEventArgs>(async (SelectionChangedEventArgs args) => await StockCardVariantSelected(args));
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - InitializeCommands: {ex.Message}.");
            }
        }

        private void Initialize_Properties()
        {
            try {
                // Both the card model and the variant list come from the app-wide selected card
                // rather than from a constructor argument.
                this.StockCardModel = new StockCardModel(1);
                this.StockCardModel.From_StockCard(this._AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected);

                this.StockCardVariantModels = new ObservableCollection<StockCardVariantModel>();
                // A null Variants collection gives an empty list; otherwise each variant is
                // wrapped in its own display model, in source order.
                foreach (var item in this._AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants ?? Enumerable.Empty<StockCard_Variant>()) {
                    StockCardVariantModel tmpSCVM = new StockCardVariantModel();
                    tmpSCVM.From_StockCardVariant(item);
                    this.StockCardVariantModels.Add(tmpSCVM);
                }
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - Initialize_Properties: {ex.Message}.");
            }
        }

        private async Task StockCardVariantSelected(SelectionChangedEventArgs args)
        {
            try { 
                // An empty or cleared selection does nothing.
                if ((args.CurrentSelection == null) || (args.CurrentSelection.Count == 0))
                    return;

                StockCardVariantModel tmp_Model = new StockCardVariantModel();
                // Only the first selected item is used.
                tmp_Model = (StockCardVariantModel)args.CurrentSelection[0];

                // The picker is popped before the message is sent, so the receiver acts with the
                // previous page already back on top.
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PopAsync();     //odchod na hlavnu stranu

                // OnDocument sends StockCardVariantPickedOnDocumentMessage and OnItem sends
                // StockCardVariantPickedMessage, both carrying the chosen model; any other mode
                // value sends nothing.
                switch(_AppEngine.RunTimeData.StockCardsFeatures.VariantSelectMode) {                    
                    case StockCardsFeatures.enm_VariantSelectMode.OnDocument:
                        WeakReferenceMessenger.Default.Send(new StockCardVariantPickedOnDocumentMessage(tmp_Model));
                        break;
                    case StockCardsFeatures.enm_VariantSelectMode.OnItem:
                        WeakReferenceMessenger.Default.Send(new StockCardVariantPickedMessage(tmp_Model));
                        break;
                }
            } catch (Exception ex) {
                _AppEngine.TrackError(ex, System.Diagnostics.TraceEventType.Error, 3, $"{this.getClassName()} - StockCardVariantSelected: {ex.Message}.");
            }
        }
        #endregion Methods

        #region Dispose
        /// <summary>
        /// Only sets the disposed flag; nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Dispose
    }
}
