/*
 * Backs the version-information page. It builds a VersionInfoModel from _AppEngine.RunTimeData
 * once in the constructor and offers a single command that navigates back.
 */
using IXVOTRO.Models.Common.VersionInfo;
using System;
using System.Diagnostics;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace IXVOTRO.UI.CommonViewModels.VersionInfo {
    public class VersionInfoViewModel : BaseViewModel, IDisposable {

        #region SectionDisposing

        private bool disposedValue;
        /// <summary>
        /// Only sets disposedValue, so repeated calls do nothing more.
        /// </summary>
        protected virtual void Dispose( bool disposing ) {
            if ( !disposedValue ) {
                disposedValue = true;
            }
        }

        public void Dispose() {
            // Do not change this code. Put cleanup code in 'Dispose( bool disposing )' method
            Dispose( disposing: true );
            GC.SuppressFinalize( this );
        }

        #endregion

        public VersionInfoViewModel() {
            try {

                InitializeCommands();
                // The model is built from RunTimeData only here and is not refreshed later. It
                // changes only when VersionInfoModel is assigned again, and the setter raises
                // PropertyChanged only for a value that Equals treats as different.
                VersionInfoModel = new VersionInfoModel( _AppEngine.RunTimeData );

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() }: Constructor { ex.Message }." );
            }
        }

        #region SectionProperties

        private ICommand _BackCommand;
        private VersionInfoModel _VersionInfoModel;

        public ICommand BackCommand {
            get { return _BackCommand; }
            private set {
                if ( Equals( _BackCommand, value ) ) { return; }
                _BackCommand = value;
                OnPropertyChanged( nameof( BackCommand ) );
            }
        }

        public VersionInfoModel VersionInfoModel {
            get { return _VersionInfoModel; }
            set {
                if ( Equals( _VersionInfoModel, value ) ) { return; }
                _VersionInfoModel = value;
                OnPropertyChanged( nameof( VersionInfoModel ) );
            }
        }

        #endregion

        #region SectionMethods

        private void InitializeCommands() {
            try {

                BackCommand = new Command( async () => await GoBack() );

            } catch ( Exception ex ) {
                _AppEngine.TrackError( ex, TraceEventType.Error, 3, $"{ getClassName() } - InitializeCommands: { ex.Message }." );
            }
        }

        #endregion

    }
}
