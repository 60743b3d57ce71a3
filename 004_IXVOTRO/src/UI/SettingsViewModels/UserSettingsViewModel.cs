/*
 * Builds the user settings menu and routes taps on its items to other settings pages. The
 * constructor creates the commands and a fixed list of four page entries: stock, branch, company
 * info and version info. Each entry carries its target page number in ValueInt.
 * MenuItemPressedCommand passes the tapped item to MenuItemPressed. That method uses IsRunning to
 * ignore taps while one is being handled and navigates through the engine's navigation service. It
 * refuses to open the branch page when the company has no branches.
 */
using IXVOTRO.AppEngine;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Resources.Language;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;

namespace IXVOTRO.UI.SettingsViewModels
{
    public class UserSettingsViewModel : BaseViewModel
    {
        #region .............................. COMMANDS ..............................
        private ICommand _BackCommand;
        public ICommand BackCommand
        {
            get { return _BackCommand; }
            private set
            {
                if (Equals(_BackCommand, value))
                    return;
                _BackCommand = value;
                OnPropertyChanged();
            }
        }
        private ICommand _MenuItemPressedCommand;
        public ICommand MenuItemPressedCommand
        {
            get { return _MenuItemPressedCommand; }
            private set
            {
                if (Equals(_MenuItemPressedCommand, value))
                    return;
                _MenuItemPressedCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region ############################ PUBLIC   PROPERTIES ############################

        #region .............................. CONSTRUCTORS ..............................
        public UserSettingsViewModel()
        {
            try
            {
                InitializeCommands();
                CreateSettingsMenu();
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0}: Constructor {1}.", getClassName(), ex.Message));
            }
        }
        #endregion

        #region .............................. PROPERTIES ..............................  
        private List<MenuItem> _MenuItems;
        public List<MenuItem> MenuItems
        {
            get => _MenuItems;
            set
            {
                if (Equals(_MenuItems, value))
                    return;
                _MenuItems = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #endregion

        #region ############################ PRIVATE  METHODS ############################

        #region .............................. CreateSettingsMenu ..............................
        /// <summary>
        /// Any earlier list is cleared and then replaced with a new instance, so the MenuItems
        /// setter raises a change notification. The four items differ only in caption, glyph, font
        /// and page number; the last two captions are fixed text, not resources.
        /// </summary>
        private void CreateSettingsMenu()
        {
            try
            {
                if (MenuItems != null)
                    MenuItems.Clear();

                MenuItems = new List<MenuItem>();

                // ValueInt holds the page enum as an int; MenuItemPressed casts it back to pick
                // the page to open.
                MenuItem menuItem = new MenuItem() { MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_Stock, ImageGlyph = "s", FontFamily = "IxvotroFont", ValueInt = (int)AppNavigation.enm_IXVOTRO_PageNumbers.StockSettings, ValueText = string.Empty, SwitchCheckedBool = false };
                MenuItems.Add(menuItem);

                menuItem = new MenuItem() { MenuItemType = MenuItemType.Page, Caption = AppResources.lbl_Common_Branch, ImageGlyph = "S", FontFamily = "IxvotroFont", ValueInt = (int)AppNavigation.enm_IXVOTRO_PageNumbers.BranchSettings, ValueText = string.Empty, SwitchCheckedBool = false };
                MenuItems.Add(menuItem);

                menuItem = new MenuItem() { MenuItemType = MenuItemType.Page, Caption = "Firma", ImageGlyph ="Y", FontFamily = "IxvotroFont", ValueInt = (int)AppNavigation.enm_IXVOTRO_PageNumbers.CompanyInfo, ValueText = string.Empty, SwitchCheckedBool = false };
                MenuItems.Add(menuItem);

                menuItem = new MenuItem() { MenuItemType = MenuItemType.Page, Caption = "Informácie o verzii", ImageGlyph ="I", FontFamily = "ZalvonoCommonFont", ValueInt = (int)AppNavigation.enm_IXVOTRO_PageNumbers.VersionInfo, ValueText = string.Empty, SwitchCheckedBool = false };
                MenuItems.Add(menuItem);

            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(CreateSettingsMenu), ex.Message));
            }
        }
        #endregion
        #region .............................. INITIALIZE METHODS ..............................
        private void InitializeCommands()
        {
            try
            {
                this.BackCommand = new Command(async () => { await this.GoBack(); });
                this.MenuItemPressedCommand = new Command<MenuItem>(async (q) => { await MenuItemPressed(q); });
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(InitializeCommands), ex.Message));
            }
        }
        #endregion

        #region .............................. GENERAL ..............................
        /// <summary>
        /// Returns at once while an earlier press is still being handled. After IsRunning is set,
        /// the finally block clears it on every path, including the null-item and no-branch
        /// returns.
        /// </summary>
        public async Task MenuItemPressed(MenuItem u_MenuItem)
        {
            if (IsRunning)
                return;
            try
            {
                IsRunning = true;
                if (u_MenuItem == null)
                    return;
                // Only items whose ID is 0, 1 or 2 lead anywhere; any other ID matches no case and
                // the press does nothing.
                switch (u_MenuItem.ID)
                {
                    case 0:
                    case 1:
                    case 2:
                        {
                            // The branch page is blocked when CompanyBranchList is empty, and an
                            // error popup with a user message is shown instead. Every other page
                            // goes straight to GoPage with the page number taken from ValueInt.
                            if (u_MenuItem.ValueInt == (int)AppNavigation.enm_IXVOTRO_PageNumbers.BranchSettings && _AppEngine.AppConfigurationIXVOTRO.ObjectsOBERON.CompanyBranchList.Count == 0)
                            {
                                ShowErrorPopup(Solletia.Basic.Exceptions.ZalvonoException.Get($"Nie je možné zobraziť zoznam prevádzok. Firma nemá definovanú ani jednu prevádzku.", 0, Solletia.Basic.Exceptions.ZalvonoException.enm_ExceptionTypes.UserMessage));
                                return;
                            }
                            else
                                await _AppEngine.IXVOTRONavigation.GoPage((AppNavigation.enm_IXVOTRO_PageNumbers)u_MenuItem.ValueInt, true);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                _AppEngine.TrackError(ex, TraceEventType.Error, 3, String.Format("{0} - {1}: {2}.", getClassName(), nameof(MenuItemPressed), ex.Message));
            }
            finally
            {
                IsRunning = false;
            }
        }
        #endregion

        #endregion
    }
}
