/*
 * Gives derived models change notification and a shared AppEngine. The constructor resolves the
 * global AppEngine through Xamarin.Forms DependencyService. SetProperty stores a new value only
 * when it differs and then calls OnPropertyChanged, which raises PropertyChanged. Errors inside
 * notification are reported through AppEngine.TrackError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace IXVOTRO.Models
{
    public class BaseModel : INotifyPropertyChanged
    {
        AppEngine.AppEngine _appEngine;

        public BaseModel()
        {
            try
            {
                // Assigning through the property raises PropertyChanged, but no handler can be
                // attached while the constructor runs.
                _AppEngine = DependencyService.Resolve<AppEngine.AppEngine>(DependencyFetchTarget.GlobalInstance);
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("{0} - BaseFeatures - Constructor: {1}.", getClassName(), ex.Message));
            }
        }

        protected AppEngine.AppEngine _AppEngine
        {
            get { return _appEngine; }
            set
            {
                if (Equals(_appEngine, value))
                    return;
                _appEngine = value;
                OnPropertyChanged("_AppEngine");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string name = null)
        {
            try
            {
                // Copying the delegate to a local first keeps it from becoming null between the
                // check and the call.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler == null)
                    return;
                handler(this, new PropertyChangedEventArgs(name));
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, string.Format("BASE - OnPropertyChanged error: {0}.", ex.Message));
            }
        }

        /// <summary>
        /// Returns true only when the default comparer finds a difference; a blank name stores the
        /// value without notifying, and any exception gives false.
        /// </summary>
        public bool SetProperty<T>(ref T urf_Property, T value, [CallerMemberName] string propertyName = "")
        {
            try
            {
                if (!EqualityComparer<T>.Default.Equals(urf_Property, value))
                {
                    urf_Property = value;
                    if (!string.IsNullOrWhiteSpace(propertyName))
                        OnPropertyChanged(propertyName);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        protected string getClassName()
        {
            // Gives the runtime type name, so derived models are named in error messages.
            return GetType().UnderlyingSystemType.Name;
        }
    }
}
