/*
 * A ContentPage that stores a back-button override flag and a custom back action, each raising
 * change notification when it changes. Each time the page appears on Android, it runs a shared
 * static toolbar callback.
 */
using System;
using Xamarin.Forms;

namespace IXVOTRO.Controls.Zalvono_ContentPage
{
    public class Zalvono_ContentPage : ContentPage
    {
        #region Bindable properties

        public static readonly BindableProperty EnableBackButtonOverrideProperty =
            BindableProperty.Create(nameof(EnableBackButtonOverride), typeof(bool), typeof(Zalvono_ContentPage), false, BindingMode.TwoWay);

        #endregion
        #region Fields

        System.Action customBackButtonAction;

        #endregion

        #region Properties

        public Action CustomBackButtonAction
        {
            get => customBackButtonAction;
            set
            {
                if (object.Equals(customBackButtonAction, value))
                    return;

                customBackButtonAction = value;
                OnPropertyChanged();
            }
        }

        public Boolean EnableBackButtonOverride
        {
            get { return (Boolean)GetValue(EnableBackButtonOverrideProperty); }
            set
            {
                if (EnableBackButtonOverride == value)
                    return;

                SetValue(EnableBackButtonOverrideProperty, value);
                OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// This callback is shared by every instance. It must be assigned before any such page
        /// appears on Android, because OnAppearing invokes it without a null check.
        /// </summary>
        public static Action SetToolbar;

        #region Methods
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Other platforms skip the callback, so it may stay null there.
            if (Device.RuntimePlatform == "Android")
                SetToolbar();
        }

        #endregion
    }
}
