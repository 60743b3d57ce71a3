/*
 * Holds the bindable settings for one popup: title and description text, captions and messages for
 * a left and a right button, a type, a timeout and two flags for automatic and default closing. It
 * carries no behavior; each property only stores its value through SetProperty.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.AppEngine.LocalDatabase;
using IXVOTRO.Messages.IxvotroPopup;
using System;
using System.ComponentModel;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IXVOTRO.Models.Common.Popup
{
    public class IxvotroPopupModel : BaseModel
    {
        string title;
        string description;
        string leftButtonTitle;
        string rightButtonTitle;
        /// <summary>
        /// Starts at 3000; a popup built without setting PopupTimeout keeps this value.
        /// </summary>
        int popupTimeout = 3000;
        /// <summary>
        /// Defaults to false, so automatic closing is off unless IsAutoCloseEnabled is set.
        /// </summary>
        bool autoCloseEnabled;
        /// <summary>
        /// Defaults to true, the opposite of autoCloseEnabled, so the default close button is on
        /// unless it is turned off.
        /// </summary>
        bool defaultCloseButtonEnabled = true;
        /// <summary>
        /// The left and right messages are independent; either stays null until a message is
        /// assigned.
        /// </summary>
        PopupMessage leftMessage;
        PopupMessage rightMessage;
        PopupType type;

        public IxvotroPopupModel()
        {

        }

        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }
        public string Description
        {
            get { return description; }
            set { SetProperty(ref description, value); }
        }
        public string LeftButtonTitle
        {
            get { return leftButtonTitle; }
            set { SetProperty(ref leftButtonTitle, value); }
        }
        public string RightButtonTitle
        {
            get { return rightButtonTitle; }
            set { SetProperty(ref rightButtonTitle, value); }
        }
        public int PopupTimeout
        {
            get { return popupTimeout; }
            set { SetProperty(ref popupTimeout, value); }
        }
        public bool IsAutoCloseEnabled
        {
            get { return autoCloseEnabled; }
            set { SetProperty(ref autoCloseEnabled, value); }
        }
        public bool IsDefaultCloseButtoneEnabled
        {
            get { return defaultCloseButtonEnabled; }
            set { SetProperty(ref defaultCloseButtonEnabled, value); }
        }
        public PopupMessage LeftMessage
        {
            get { return leftMessage; }
            set { SetProperty(ref leftMessage, value); }
        }
        public PopupMessage RightMessage
        {
            get { return rightMessage; }
            set { SetProperty(ref rightMessage, value); }
        }
        public PopupType Type
        {
            get { return type; }
            set { SetProperty(ref type, value); }
        }
    }
}
