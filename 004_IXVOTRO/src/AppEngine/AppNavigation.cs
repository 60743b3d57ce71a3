/*
 * Maps page-number enum values to Xamarin.Forms pages and pushes or pops them on one shared
 * INavigation stack, with the stack work run on the main thread. SetNavigationPage has to run
 * first: it installs a NavigationPage rooted at a new LoginPage as the application's main page and
 * stores that page's Navigation, which GoPage and GoBack then use. GoPage builds most pages fresh
 * on each call but keeps one cached instance for the main menu, the business partner page, the
 * document section pages and some stock card pages, disposing the old instance and making a new
 * one on every request. Before a section's list page is pushed, z_ClearPages disposes the cached
 * pages of the other sections. Errors go to AppEngine.TrackError instead of being thrown, and
 * disposing the navigator also disposes the AppEngine it was given.
 */
using System;
using System.Threading.Tasks;
using IXVOTRO.UI.SettingsPages;
using IXVOTRO.UI.NavigationPages;
using IXVOTRO.UI.InventoryPages;
using IXVOTRO.UI.PricesCheckPages;
using IXVOTRO.UI.ReleaseNotePages;
using IXVOTRO.UI.ReceiveNotePages;
using IXVOTRO.UI.OrderReceivedPages;
using Solletia.CrashAnalytics;
using Solletia.Basic.Exceptions;
using System.Diagnostics;
using IXVOTRO.UI.CommonPages;
using Xamarin.Forms;
using IXVOTRO.UI.CommonPages.StockCard;
using IXVOTRO.UI.CommonPages.SerialNumbers;

namespace IXVOTRO.AppEngine
{
    /// <summary>
    /// Owns the cached page instances declared below; they are created, replaced and disposed only
    /// by GoPage, z_ClearPages and the Dispose* helpers, never by outside code, since the fields
    /// are private.
    /// </summary>
    public class AppNavigation : IDisposable
    {
        /// <summary>
        /// Prefix for every TrackError message, followed by a method label; note that
        /// SetNavigationPage logs under GoNavigationPage and z_NavigationPushAsync under
        /// NavigationPushAsync, so search logs by those labels and not by the method names.
        /// </summary>
        private const string CONST_ClassName = "AppNavigation";

        /// <summary>
        /// Payload of the UserAction event, carrying an action kind and optional text; both
        /// properties have public setters, so a handler can change them and later handlers see the
        /// change.
        /// </summary>
        public class cls_UserActionEventArgs : EventArgs
        {
            //-----------------------------
            // 20/10/2020
            //
            public enum enm_UserAction
            {
                /// <summary>
                /// None is the only action declared, so any args built with this type carry None
                /// until more members are added here.
                /// </summary>
                None
            }
            /// <summary>
            /// u_PageModeText defaults to null, so a caller passing only the action gets a null
            /// PageModeText, not an empty string.
            /// </summary>
            public cls_UserActionEventArgs(enm_UserAction u_UserAction, string u_PageModeText = null)
            {
                this.UserAction = u_UserAction;
                this.PageModeText = u_PageModeText;
            }

            //Typ akcie             
            public enm_UserAction UserAction { get; set; }
            /// <summary>
            /// Free text set by whoever raises the event; nothing in this class reads it.
            /// </summary>
            public string PageModeText { get; set; }
        }

        /// <summary>
        /// Handler signature for UserAction: it takes only the args object and has no sender
        /// parameter, unlike the standard EventHandler pattern.
        /// </summary>
        public delegate void UserActionEventHandler(cls_UserActionEventArgs u_UserActionEventArgs);

        /// <summary>
        /// Cached page fields. Each stays null until its GoPage case first creates it; z_ClearPages
        /// and the Dispose* helpers null a field right after disposing it, so the next GoPage call
        /// takes the null branch and builds a new page without disposing twice.
        /// </summary>
        private StockCardVariantPickerPage StockCardVariantPickerPage;
        private InventoryPage InventoryPage;
        private PricesCheckMainPage pricesCheckMainPage;
        private ReceiveNotesPage ReceiveNotesPage;
        private ReceiveNotePage ReceiveNotePage;
        private ReceiveNoteItemPage ReceiveNoteItemPage;
        private ReleaseNotesPage ReleaseNotesPage;
        private ReleaseNotePage ReleaseNotePage;
        private ReleaseNoteItemPage ReleaseNoteItemPage;

        /// <summary>
        /// The three order pages are disposed as a group by DisposeOrdersReceived whenever another
        /// section is entered.
        /// </summary>
        private OrdersReceivedPage OrdersReceivedPage;
        private OrderReceivedPage OrderReceivedPage;
        private OrderReceivedItemPage OrderReceivedItemPage;

        /// <summary>
        /// BusinessPartnerPage is disposed by every section branch of z_ClearPages as well as by
        /// its own replacement in GoPage.
        /// </summary>
        private BusinessPartnerPage BusinessPartnerPage;

        /// <summary>
        /// MainMenuPage is never touched by z_ClearPages or Dispose(bool); it is replaced only when
        /// GoPage is called with MainPage.
        /// </summary>
        private MainMenuPage MainMenuPage;

        /// <summary>
        /// The stock card location, barcode, serial number and variant picker pages are cached but
        /// belong to no section, so only their own GoPage case disposes and replaces them.
        /// </summary>
        private StockCardLocationPage StockCardLocationPage;

        private StockCardBarcodePage StockCardBarcodePage;

        private SerialNumberEditPage SerialNumberEditPage;



        /// <summary>
        /// Set once in the constructor and cleared by Dispose(bool); every catch block in this
        /// class logs through it.
        /// </summary>
        private AppEngine prp_AppEngine;
        /// <summary>
        /// Read-only view of prp_AppEngine; it returns null once this navigator has been disposed.
        /// </summary>
        public AppEngine AppEngine
        {
            get
            {
                return prp_AppEngine;
            }
        }

        /// <summary>
        /// Must be set before GoPage or GoBack is used; SetNavigationPage fills it from the new
        /// main page. Because it is public and settable, outside code can point it at another
        /// stack, and all later pushes and pops follow that stack.
        /// </summary>
        public INavigation Navigation { get; set; }

        /// <summary>
        /// Holds the last root chosen through SetNavigationPage; GoPage never updates it, so it
        /// does not reflect the page currently on top of the stack.
        /// </summary>
        private enm_IXVOTRO_PageNumbers prp_NavigationPage;
        public enm_IXVOTRO_PageNumbers NavigationPage { get => prp_NavigationPage; set => prp_NavigationPage = value; }

        /// <summary>
        /// Only stores the engine; no page and no Navigation are created here, so SetNavigationPage
        /// must be called before any navigation call.
        /// </summary>
        public AppNavigation(AppEngine u_AppEngine)
        {
            try
            {
                this.prp_AppEngine = u_AppEngine;
            }
            catch (Exception Exc)
            {
                this.AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - Constructor error: {1}.", CONST_ClassName, Exc.Message));
            }
        }

        /// <summary>
        /// Pops the top page of Navigation on the main thread. Because the async lambda is awaited
        /// through InvokeOnMainThreadAsync, the returned task completes only after PopAsync has
        /// finished, and an exception from it, such as one caused by a null Navigation, reaches the
        /// catch and is logged instead of thrown.
        /// </summary>
        public async Task GoBack(bool u_Animated = true)
        {
            try
            {
                await Device.InvokeOnMainThreadAsync(async () => 
                {
                    await Navigation.PopAsync(u_Animated);
                });
            }
            catch (Exception Exc)
            {
                this.AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - GoBack: {1}.", CONST_ClassName, Exc.Message));
            }
        }

        /// <summary>
        /// Replaces the application's main page with a new navigation stack. Only LoginPage is
        /// accepted; for any other value Application.Current.MainPage, Navigation and
        /// NavigationPage all keep their old values.
        /// </summary>
        public void SetNavigationPage(enm_IXVOTRO_PageNumbers u_IXVOTRO_NavigationPageNumber)
        {
            try
            {
                if (u_IXVOTRO_NavigationPageNumber == enm_IXVOTRO_PageNumbers.LoginPage) 
                    {
                    // In an object creation expression only types are looked up, so new
                    // NavigationPage here names the Xamarin.Forms type and not this class's
                    // NavigationPage property.
                    Application.Current.MainPage = new NavigationPage(new LoginPage());
                    // Recorded only after the new main page is in place, so a failure while
                    // building LoginPage leaves the old value.
                    prp_NavigationPage = u_IXVOTRO_NavigationPageNumber;
                }
                else
                {
                    // ZalvonoException.Throw raises the exception that the catch below logs. The
                    // return keeps Navigation from being refreshed for an unsupported value.
                    ZalvonoException.Throw("Nesprávne zvolená NavigationPage.");
                    return;
                }

                // Read after MainPage is replaced, so GoPage and GoBack act on the stack whose
                // root is the new LoginPage; pages on the previous stack are no longer reachable
                // through Navigation, though cached fields may still reference them.
                this.Navigation = Application.Current.MainPage.Navigation;
            }
            catch (Exception Exc)
            {
                this.AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - GoNavigationPage: {1}.", CONST_ClassName, Exc.Message));
            }
        }

        /// <summary>
        /// Pushes the page for the given number on the main thread. Every push passes false for
        /// animation. Numbers without a case, such as None, Settings_BluetoothDevice and
        /// EditImage, push nothing and raise no error. Exceptions are logged, not rethrown.
        /// </summary>
        public async Task GoPage(enm_IXVOTRO_PageNumbers u_IXVOTRO_PageNumber, bool u_Animation = true)
        {
            try
            {
                // The whole switch runs inside one awaited main-thread lambda, so the returned
                // task completes after the push or pop, and a null Navigation or an exception from
                // a page constructor surfaces in the catch below.
                await Device.InvokeOnMainThreadAsync(async () =>
                {

                    // Three kinds of case follow: pages built fresh on every call; cached pages,
                    // where any old instance is disposed and replaced so a new object is always
                    // pushed; and section list pages, which first run z_ClearPages before their
                    // own replacement.
                    switch (u_IXVOTRO_PageNumber)
                    {
                        // LoginPage is the root of the stack SetNavigationPage installed, so going
                        // to it pops every page above it (loading screen, main menu ...).
                        case enm_IXVOTRO_PageNumbers.LoginPage:
                            await this.Navigation.PopToRootAsync(false);
                            break;


                        case enm_IXVOTRO_PageNumbers.Settings_Application:
                            ApplicationSettingsPage ApplicationSettingsPage = new ApplicationSettingsPage();
                            await this.Navigation.PushAsync(ApplicationSettingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.Settings_WebServiceSettings:
                            WebServiceSettingsPage WebServiceSettingsPage = new WebServiceSettingsPage();
                            await this.Navigation.PushAsync(WebServiceSettingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.Settings_WebServiceSettings_QRCode:
                            WebServiceQRCodePage WebServiceQRCodePage = new WebServiceQRCodePage();
                            await this.Navigation.PushAsync(WebServiceQRCodePage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.Settings_AboutBox:
                            AboutPage AboutPage = new AboutPage();
                            await this.Navigation.PushAsync(AboutPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.Settings_Language:
                            LanguageSelectPage LanguageSelectPage = new LanguageSelectPage();
                            await this.Navigation.PushAsync(LanguageSelectPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.Settings_BluetoothDeviceList:
                            BluetoothDeviceListPage BluetoothDeviceListPage = new BluetoothDeviceListPage();
                            await this.Navigation.PushAsync(BluetoothDeviceListPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.Settings_Logs:
                            LoggingSettingsPage LoggingSettingsPage = new LoggingSettingsPage();
                            await this.Navigation.PushAsync(LoggingSettingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.LoadingScreen:
                            LoadingScreenPage LoadingScreenPage = new LoadingScreenPage();
                            await this.Navigation.PushAsync(LoadingScreenPage, false);
                            break;


                        // This case only disposes the previous MainMenuPage; it does not remove
                        // that instance from Navigation, so callers that return to the menu
                        // repeatedly control how many menu entries the stack holds.
                        case enm_IXVOTRO_PageNumbers.MainPage:
                            if (MainMenuPage == null)
                            {
                                MainMenuPage = new MainMenuPage();
                            }
                            else
                            {
                                MainMenuPage.Dispose();
                                MainMenuPage = null;
                                MainMenuPage = new MainMenuPage();
                            }


                            // Pushes the field and not a local, so a later call can find and
                            // dispose this same instance.
                            await this.Navigation.PushAsync(MainMenuPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.Settings_User:
                            UserSettingsPage UserSettingsPage = new UserSettingsPage();
                            await this.Navigation.PushAsync(UserSettingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.SearchSettings:
                            SearchSettingsPage SearchSettingsPage = new SearchSettingsPage();
                            await this.Navigation.PushAsync(SearchSettingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.StockSettings:
                            StockSettingsPage StockSettingsPage = new StockSettingsPage();
                            await this.Navigation.PushAsync(StockSettingsPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.BranchSettings:
                            BranchSettingsPage BranchSetingsPage = new BranchSettingsPage();
                            await this.Navigation.PushAsync(BranchSetingsPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.CompanyInfo:
                            CompanySettingsPage CompanySetingsPage = new CompanySettingsPage();
                            await this.Navigation.PushAsync(CompanySetingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.VersionInfo:
                            // The full namespace is written because
                            // IXVOTRO.UI.CommonPages.VersionInfo is not among the using directives
                            // at the top of the file.
                            IXVOTRO.UI.CommonPages.VersionInfo.VersionInfoPage VersionInfoPage = new IXVOTRO.UI.CommonPages.VersionInfo.VersionInfoPage();
                            await this.Navigation.PushAsync(VersionInfoPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.BusinessPartner:
                            // Unlike the section list pages, this case does not call z_ClearPages,
                            // so the other sections' cached pages stay alive while the business
                            // partner page is open.
                            if (this.BusinessPartnerPage == null)
                            {
                                this.BusinessPartnerPage = new BusinessPartnerPage();
                            }
                            else
                            {
                                this.BusinessPartnerPage.Dispose();
                                this.BusinessPartnerPage = null;
                                this.BusinessPartnerPage = new BusinessPartnerPage();
                            }


                            await this.Navigation.PushAsync(BusinessPartnerPage, false);
                            break;



                        //----------------------------------------------------------

                        case enm_IXVOTRO_PageNumbers.Inventory:

                            // Clearing runs before the new InventoryPage is made: it disposes and
                            // nulls the prices check, release note, receive note, order and
                            // business partner pages, and leaves InventoryPage to the replacement
                            // just below.
                            z_ClearPages(enm_IXVOTRO_PageNumbers.Inventory);

                            if (this.InventoryPage == null)
                            {
                                this.InventoryPage = new InventoryPage();
                            }
                            else
                            {
                                this.InventoryPage.Dispose();
                                this.InventoryPage = null;
                                this.InventoryPage = new InventoryPage();
                            }


                            await this.Navigation.PushAsync(InventoryPage, false);
                            break;



                        // Settings and picker pages of each section are not cached, so every visit
                        // gets a new instance and nothing in this class disposes it.
                        case enm_IXVOTRO_PageNumbers.InventorySettings:
                            InventorySettingsPage InventorySettingsPage = new InventorySettingsPage();
                            await this.Navigation.PushAsync(InventorySettingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.StockCardInventoryVariantPicker:
                            StockCardInventoryVariantPickerPage StockCardInventoryVariantPickerPage = new StockCardInventoryVariantPickerPage();
                            await this.Navigation.PushAsync(StockCardInventoryVariantPickerPage, false);
                            break;

                        //----------------------------------------------------------

                        case enm_IXVOTRO_PageNumbers.PricesCheckMain:

                            // Same order as Inventory: the other sections are cleared first, then
                            // the cached prices check page is disposed and rebuilt.
                            z_ClearPages(enm_IXVOTRO_PageNumbers.PricesCheckMain);

                            if (this.pricesCheckMainPage == null)
                            {
                                this.pricesCheckMainPage = new PricesCheckMainPage();
                            }
                            else
                            {
                                this.pricesCheckMainPage.Dispose();
                                this.pricesCheckMainPage = null;
                                this.pricesCheckMainPage = new PricesCheckMainPage();
                            }


                            await this.Navigation.PushAsync(pricesCheckMainPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.PricesCheckSettings:
                            PricesCheckSettingsPage PricesCheckSettingsPage = new PricesCheckSettingsPage();
                            await this.Navigation.PushAsync(PricesCheckSettingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.PriceCheckPreferredPricePicker:
                            PriceCheckPreferredPricePickerPage PriceCheckPreferredPricePickerPage = new PriceCheckPreferredPricePickerPage();
                            await this.Navigation.PushAsync(PriceCheckPreferredPricePickerPage, false);
                            break;
                        //----------------------------------------------------------

                        case enm_IXVOTRO_PageNumbers.ReleaseNotes:

                            // Disposes the inventory, prices check, business partner, receive note
                            // and order pages, but not ReleaseNotePage or ReleaseNoteItemPage;
                            // those are replaced only by their own cases below or cleared when
                            // another section is entered.
                            z_ClearPages(enm_IXVOTRO_PageNumbers.ReleaseNotes);

                            if (this.ReleaseNotesPage == null)
                            {
                                this.ReleaseNotesPage = new ReleaseNotesPage();
                            }
                            else
                            {
                                this.ReleaseNotesPage.Dispose();
                                this.ReleaseNotesPage = null;
                                this.ReleaseNotesPage = new ReleaseNotesPage();
                            }


                            await this.Navigation.PushAsync(ReleaseNotesPage, false);
                            break;



                        // ReleaseNotePage survives a return to ReleaseNotes; it is disposed only
                        // when this case runs again or when Inventory, PricesCheckMain,
                        // ReceiveNotes or OrdersReceived is opened.
                        case enm_IXVOTRO_PageNumbers.ReleaseNote:
                            if (this.ReleaseNotePage == null)
                            {
                                this.ReleaseNotePage = new ReleaseNotePage();
                            }
                            else
                            {
                                this.ReleaseNotePage.Dispose();
                                this.ReleaseNotePage = null;
                                this.ReleaseNotePage = new ReleaseNotePage();
                            }


                            await this.Navigation.PushAsync(ReleaseNotePage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.ReleaseNoteItem:
                            if (this.ReleaseNoteItemPage == null)
                            {
                                this.ReleaseNoteItemPage = new ReleaseNoteItemPage();
                            }
                            else
                            {
                                this.ReleaseNoteItemPage.Dispose();
                                this.ReleaseNoteItemPage = null;
                                this.ReleaseNoteItemPage = new ReleaseNoteItemPage();
                            }


                            await this.Navigation.PushAsync(ReleaseNoteItemPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.ReleaseNoteSettings:
                            ReleaseNotesSettingsPage ReleaseNotesSettingsPage = new ReleaseNotesSettingsPage();
                            await this.Navigation.PushAsync(ReleaseNotesSettingsPage, false);
                            break;


                        case enm_IXVOTRO_PageNumbers.ReleaseNoteFilterSettings:
                            ReleaseNoteFilterSettingsPage ReleaseNotesFilterSettingsPage = new ReleaseNoteFilterSettingsPage();
                            await this.Navigation.PushAsync(ReleaseNotesFilterSettingsPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.ReleaseNoteMovementTypePicker:
                            ReleaseNoteMovementTypePickerPage ReleaseNoteMovementTypePickerPage = new ReleaseNoteMovementTypePickerPage();
                            await this.Navigation.PushAsync(ReleaseNoteMovementTypePickerPage, false);
                            break;
                            //----------------------------------------------------------

                        case enm_IXVOTRO_PageNumbers.ReceiveNotes:

                            // Worked order: coming from release notes with ReleaseNotesPage,
                            // ReleaseNotePage and ReleaseNoteItemPage cached, choosing
                            // ReceiveNotes disposes and nulls all three through
                            // DisposeReleaseNotes, along with the inventory, prices check,
                            // business partner and order pages, and then builds a new
                            // ReceiveNotesPage.
                            z_ClearPages(enm_IXVOTRO_PageNumbers.ReceiveNotes);

                            if (this.ReceiveNotesPage == null)
                            {
                                this.ReceiveNotesPage = new ReceiveNotesPage();
                            }
                            else
                            {
                                this.ReceiveNotesPage.Dispose();
                                this.ReceiveNotesPage = null;
                                this.ReceiveNotesPage = new ReceiveNotesPage();
                            }


                            await this.Navigation.PushAsync(ReceiveNotesPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.ReceiveNote:
                            if (this.ReceiveNotePage == null)
                            {
                                this.ReceiveNotePage = new ReceiveNotePage();
                            }
                            else
                            {
                                this.ReceiveNotePage.Dispose();
                                this.ReceiveNotePage = null;
                                this.ReceiveNotePage = new ReceiveNotePage();
                            }


                            await this.Navigation.PushAsync(ReceiveNotePage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.ReceiveNoteItem:
                            if (this.ReceiveNoteItemPage == null)
                            {
                                this.ReceiveNoteItemPage = new ReceiveNoteItemPage();
                            }
                            else
                            {
                                this.ReceiveNoteItemPage.Dispose();
                                this.ReceiveNoteItemPage = null;
                                this.ReceiveNoteItemPage = new ReceiveNoteItemPage();
                            }


                            await this.Navigation.PushAsync(ReceiveNoteItemPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.ReceiveNoteSettings:
                            ReceiveNotesSettingsPage ReceiveNotesSettingsPage = new ReceiveNotesSettingsPage();
                            await this.Navigation.PushAsync(ReceiveNotesSettingsPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.ReceiveNoteFilterSettings:
                            ReceiveNoteFilterSettingsPage ReceiveNotesFilterSettingsPage = new ReceiveNoteFilterSettingsPage();
                            await this.Navigation.PushAsync(ReceiveNotesFilterSettingsPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.ReceiveNoteMovementTypePicker:
                            ReceiveNoteMovementTypePickerPage ReceiveNoteMovementTypePickerPage = new ReceiveNoteMovementTypePickerPage();
                            await this.Navigation.PushAsync(ReceiveNoteMovementTypePickerPage, false);
                            break;

                        // DocumentItemPricePicker, StockCardDetail and the color picker are shared
                        // pages built fresh on each call; no section clearing touches them.
                        case enm_IXVOTRO_PageNumbers.DocumentItemPricePicker:
                            DocumentItemPricePickerPage DocumentItemPricePickerPage = new DocumentItemPricePickerPage();
                            await this.Navigation.PushAsync(DocumentItemPricePickerPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.StockCardDetail:
                            StockCardDetailPage StockCardDetailPage = new StockCardDetailPage();
                            await this.Navigation.PushAsync(StockCardDetailPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.StockCardDetailColorPicker:
                            IXVOTRO.UI.CommonPages.ColorPicker.ColorPickerPage ColorPickerPage = new IXVOTRO.UI.CommonPages.ColorPicker.ColorPickerPage();
                            await this.Navigation.PushAsync(ColorPickerPage, false);
                            break;

                        // Cached but outside z_ClearPages, so the instance stays in its field
                        // until this case runs again, whatever section is entered meanwhile.
                        case enm_IXVOTRO_PageNumbers.StockCardLocation:
                            if (this.StockCardLocationPage == null)
                            {
                                this.StockCardLocationPage = new StockCardLocationPage();
                            }
                            else
                            {
                                this.StockCardLocationPage.Dispose();
                                this.StockCardLocationPage = null;
                                this.StockCardLocationPage = new StockCardLocationPage();
                            }
                            await this.Navigation.PushAsync(StockCardLocationPage, false);
                            break;
                        
                        
                        
                        case enm_IXVOTRO_PageNumbers.StockCardBarcode:
                            if (this.StockCardBarcodePage == null)
                            {
                                this.StockCardBarcodePage = new StockCardBarcodePage();
                            }
                            else
                            {
                                this.StockCardBarcodePage.Dispose();
                                this.StockCardBarcodePage = null;
                                this.StockCardBarcodePage = new StockCardBarcodePage();
                            }
                            await this.Navigation.PushAsync(StockCardBarcodePage, false);
                            break;
                        

                        
                        case enm_IXVOTRO_PageNumbers.SerialNumberEditPage:
                            if (this.SerialNumberEditPage == null)
                            {
                                this.SerialNumberEditPage = new SerialNumberEditPage();
                            }
                            else
                            {
                                this.SerialNumberEditPage.Dispose();
                                this.SerialNumberEditPage = null;
                                this.SerialNumberEditPage = new SerialNumberEditPage();
                            }
                            await this.Navigation.PushAsync(SerialNumberEditPage, false); 
                            break;
                        

                        case enm_IXVOTRO_PageNumbers.StockCardVariantPicker:
                            if (this.StockCardVariantPickerPage == null)
                            {
                                this.StockCardVariantPickerPage = new StockCardVariantPickerPage();
                            }
                            else
                            {
                                this.StockCardVariantPickerPage.Dispose();
                                this.StockCardVariantPickerPage = null;
                                this.StockCardVariantPickerPage = new StockCardVariantPickerPage();
                            }
                            // Pushes through this. just as the other cached cases push the field,
                            // so the pushed page is the one a later call will dispose.
                            await this.Navigation.PushAsync(this.StockCardVariantPickerPage, false);
                            break;
                        //------------------------------------------------------------------

                        case enm_IXVOTRO_PageNumbers.OrdersReceived:

                            // Clears every other section, both note sections included, before
                            // replacing OrdersReceivedPage; OrderReceivedPage and
                            // OrderReceivedItemPage are kept, as the document pages are in the
                            // other sections.
                            z_ClearPages(enm_IXVOTRO_PageNumbers.OrdersReceived);

                            if (this.OrdersReceivedPage == null)
                            {
                                this.OrdersReceivedPage = new OrdersReceivedPage();
                            }
                            else
                            {
                                this.OrdersReceivedPage.Dispose();
                                this.OrdersReceivedPage = null;
                                this.OrdersReceivedPage = new OrdersReceivedPage();
                            }


                            await this.Navigation.PushAsync(OrdersReceivedPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.OrderReceived:
                            if (this.OrderReceivedPage == null)
                            {
                                this.OrderReceivedPage = new OrderReceivedPage();
                            }
                            else
                            {
                                this.OrderReceivedPage.Dispose();
                                this.OrderReceivedPage = null;
                                this.OrderReceivedPage = new OrderReceivedPage();
                            }


                            await this.Navigation.PushAsync(OrderReceivedPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.OrderReceivedItem:
                            if (this.OrderReceivedItemPage == null)
                            {
                                this.OrderReceivedItemPage = new OrderReceivedItemPage();
                            }
                            else
                            {
                                this.OrderReceivedItemPage.Dispose();
                                this.OrderReceivedItemPage = null;
                                this.OrderReceivedItemPage = new OrderReceivedItemPage();
                            }


                            await this.Navigation.PushAsync(OrderReceivedItemPage, false);
                            break;



                        case enm_IXVOTRO_PageNumbers.OrderReceivedSettings:
                            OrdersReceivedSettingsPage OrdersReceivedSettingsPage = new OrdersReceivedSettingsPage();
                            await this.Navigation.PushAsync(OrdersReceivedSettingsPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.OrderReceivedFilterSettings:
                            OrderReceivedFilterSettingsPage OrderReceivedFilterSettingsPage = new OrderReceivedFilterSettingsPage();
                            await this.Navigation.PushAsync(OrderReceivedFilterSettingsPage, false);
                            break;

                        case enm_IXVOTRO_PageNumbers.OrderReceivedStatePicker:
                            OrderReceivedStatePickerPage OrderReceivedStatePickerPage = new OrderReceivedStatePickerPage();
                            await this.Navigation.PushAsync(OrderReceivedStatePickerPage, false);
                            break;

                        //------------------------------------------------------------------
                        case enm_IXVOTRO_PageNumbers.ReceiveNoteAddNonStockItemPage:
                            // Not cached: each non-stock item page is new, and no clearing in this
                            // class touches it.
                            ReceiveNoteAddNonStockItemPage ReceiveNoteAddNonStockItemPage = new ReceiveNoteAddNonStockItemPage();
                            await this.Navigation.PushAsync(ReceiveNoteAddNonStockItemPage, false);
                            break;

                    }

                });
            }
            catch (Exception Exc)
            {
                this.AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - GoPage {1}.", AppNavigation.CONST_ClassName, Exc.Message));
            }
        }

        /// <summary>
        /// Shows a page of u_GotoPage's runtime type, reusing one already on Navigation when there
        /// is one. If no page of that type is on the stack, u_GotoPage is pushed; if one is found,
        /// pages above it are removed and the top one is popped, so the existing instance becomes
        /// visible and u_GotoPage itself is not pushed.
        /// </summary>
        private void z_NavigationPushAsync(enm_IXVOTRO_PageNumbers u_IXVOTRO_PageNumber, Page u_GotoPage, bool u_Animation = true)
        {
            try
            {
                // BeginInvokeOnMainThread queues the lambda and returns at once, so this method
                // returns before the stack changes, and the catch below covers only the queuing of
                // the work.
                Device.BeginInvokeOnMainThread(async () =>
                {
                // Minus one marks that no page of the target type is on the stack.
                int PageStackPosition = -1;

                // Searches from the top so the highest page of that type is found first; the match
                // is by exact runtime type, not by instance or subclass. Example: stack Login,
                // Menu, A, B, C with target type A; the search finds index 2, the removal loop
                // starts at index 3 and removes B, then at index 2 sees A and pops C, leaving
                // Login, Menu, A with A shown. Index 0 is never examined by that loop.
                for (int i = Navigation.NavigationStack.Count - 1; i >= 0; i--)
                {
                    if (Navigation.NavigationStack[i].GetType() == u_GotoPage.GetType())
                    {
                        PageStackPosition = i;
                        break;
                    }
                }

                // Ak stranka nie je na stacku, tak ju pridem
                if (PageStackPosition == -1)
                {
                    await Navigation.PushAsync(u_GotoPage, u_Animation);
                }
                else
                {
                    //Odstranime vsetky stranky po PageStackPosition okrem stranky PageStackPosition-1
                    for (int i = Navigation.NavigationStack.Count - 2; i >= 1; i--)
                    {
                        // Ak je stranka, tak idem na nu poslednu
                        if (Navigation.NavigationStack[i].GetType() == u_GotoPage.GetType())
                        {
                            //Volanie pop aby sa zobrazila predchadzajuca stranka
                            await Navigation.PopAsync(false);

                            //Vyskocit z cyklu
                            break;
                        }

                        //Odstranit predchadzajuce stranky
                        Navigation.RemovePage(Navigation.NavigationStack[i]);
                    }
                }
 
                });

            }
            catch (Exception Exc)
            {
                this.AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - NavigationPushAsync: {1}.", AppNavigation.CONST_ClassName, Exc.Message));
            }
        }

        /// <summary>
        /// Disposes and nulls the cached pages of every section other than the one being entered,
        /// so at most one section's pages stay cached. It only disposes objects and does not remove
        /// pages from Navigation; values other than the five section list pages match no branch and
        /// do nothing.
        /// </summary>
        private void z_ClearPages(enm_IXVOTRO_PageNumbers u_IXVOTRO_PageNumber)
        {
            try
            {
                //V pripade ze hlavnou stranou je inventurna alebo stranka na kontrolu ceny, 
                // musi sa odstranit vsetko okrem main page
                if (u_IXVOTRO_PageNumber == enm_IXVOTRO_PageNumbers.Inventory)
                {
                    if (this.pricesCheckMainPage != null)
                    {
                        this.pricesCheckMainPage.Dispose();
                        this.pricesCheckMainPage = null;
                    }

                    // Each of the three helpers catches and logs its own errors, so a failure
                    // inside one does not stop the ones after it; a failure in
                    // BusinessPartnerPage.Dispose below goes to the outer catch instead.
                    this.DisposeReleaseNotes();
                    this.DisposeReceiveNotes();
                    this.DisposeOrdersReceived();

                    if (this.BusinessPartnerPage != null)
                    {
                        this.BusinessPartnerPage.Dispose();
                        this.BusinessPartnerPage = null;
                    }
                }

                // Mirror of the Inventory branch with the roles of InventoryPage and
                // pricesCheckMainPage swapped.
                if (u_IXVOTRO_PageNumber == enm_IXVOTRO_PageNumbers.PricesCheckMain)
                {
                    if (this.InventoryPage != null)
                    {
                        this.InventoryPage.Dispose();
                        this.InventoryPage = null;
                    }

                    this.DisposeReleaseNotes();
                    this.DisposeReceiveNotes();
                    this.DisposeOrdersReceived();

                    if (this.BusinessPartnerPage != null)
                    {
                        this.BusinessPartnerPage.Dispose();
                        this.BusinessPartnerPage = null;
                    }
                }



                //V pripade ze hlavnou stranou je vydajka, musi sa odstranit vsetko okrem main page & category page
                if (u_IXVOTRO_PageNumber == enm_IXVOTRO_PageNumbers.ReleaseNotes)
                {
                    if (this.InventoryPage != null)
                    {
                        this.InventoryPage.Dispose();
                        this.InventoryPage = null;
                    }

                    if (this.pricesCheckMainPage != null)
                    {
                        this.pricesCheckMainPage.Dispose();
                        this.pricesCheckMainPage = null;
                    }

                    if (this.BusinessPartnerPage != null)
                    {
                        this.BusinessPartnerPage.Dispose();
                        this.BusinessPartnerPage = null;
                    }


                    this.DisposeReceiveNotes();
                    this.DisposeOrdersReceived();
                }



                //V pripade ze hlavnou stranou je prijemka, musi sa odstranit vsetko okrem main page & category page
                if (u_IXVOTRO_PageNumber == enm_IXVOTRO_PageNumbers.ReceiveNotes)
                {
                    if (this.InventoryPage != null)
                    {
                        this.InventoryPage.Dispose();
                        this.InventoryPage = null;
                    }

                    if (this.pricesCheckMainPage != null)
                    {
                        this.pricesCheckMainPage.Dispose();
                        this.pricesCheckMainPage = null;
                    }

                    if (this.BusinessPartnerPage != null)
                    {
                        this.BusinessPartnerPage.Dispose();
                        this.BusinessPartnerPage = null;
                    }


                    this.DisposeReleaseNotes();
                    this.DisposeOrdersReceived();
                }
                // Same set as the two note sections, with both note helpers called and the order
                // pages kept.
                if (u_IXVOTRO_PageNumber == enm_IXVOTRO_PageNumbers.OrdersReceived)
                {
                    if (this.InventoryPage != null)
                    {
                        this.InventoryPage.Dispose();
                        this.InventoryPage = null;
                    }

                    if (this.pricesCheckMainPage != null)
                    {
                        this.pricesCheckMainPage.Dispose();
                        this.pricesCheckMainPage = null;
                    }

                    if (this.BusinessPartnerPage != null)
                    {
                        this.BusinessPartnerPage.Dispose();
                        this.BusinessPartnerPage = null;
                    }

                    this.DisposeReceiveNotes();
                    this.DisposeReleaseNotes();
                }

            }
            catch (Exception Exc)
            {
                this.AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - z_ClearPages: {1}.", AppNavigation.CONST_ClassName, Exc.Message));
            }
        }

        /// <summary>
        /// Disposes and nulls the list, document and item pages of the orders section; each is
        /// checked for null first, so calling it twice, or before any page exists, does nothing.
        /// </summary>
        private void DisposeOrdersReceived()
        {
            try
            {
                if (this.OrdersReceivedPage != null)
                {
                    this.OrdersReceivedPage.Dispose();
                    this.OrdersReceivedPage = null;
                }

                if (this.OrderReceivedPage != null)
                {
                    this.OrderReceivedPage.Dispose();
                    this.OrderReceivedPage = null;
                }

                if (this.OrderReceivedItemPage != null)
                {
                    this.OrderReceivedItemPage.Dispose();
                    this.OrderReceivedItemPage = null;
                }
            }
            catch (Exception Exc)
            {
                AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - DisposeOrdersReceived: {1}.", AppNavigation.CONST_ClassName, Exc.Message));
            }
        }

        /// <summary>
        /// Same pattern for release notes, except that the item page is disposed before the
        /// document page, the reverse of DisposeOrdersReceived.
        /// </summary>
        private void DisposeReleaseNotes()
        {
            try
            {
                if (this.ReleaseNotesPage != null)
                {
                    this.ReleaseNotesPage.Dispose();
                    this.ReleaseNotesPage = null;
                }

                if (this.ReleaseNoteItemPage != null)
                {
                    this.ReleaseNoteItemPage.Dispose();
                    this.ReleaseNoteItemPage = null;
                }

                if (this.ReleaseNotePage != null)
                {
                    this.ReleaseNotePage.Dispose();
                    this.ReleaseNotePage = null;
                }
            }
            catch (Exception Exc)
            {
                AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - DisposeReleaseNotes: {1}.", AppNavigation.CONST_ClassName, Exc.Message));
            }
        }

        /// <summary>
        /// Same as DisposeReleaseNotes, applied to the three receive note pages.
        /// </summary>
        private void DisposeReceiveNotes()
        {
            try
            {
                if (this.ReceiveNotesPage != null)
                {
                    this.ReceiveNotesPage.Dispose();
                    this.ReceiveNotesPage = null;
                }

                if (this.ReceiveNoteItemPage != null)
                {
                    this.ReceiveNoteItemPage.Dispose();
                    this.ReceiveNoteItemPage = null;
                }

                if (this.ReceiveNotePage != null)
                {
                    this.ReceiveNotePage.Dispose();
                    this.ReceiveNotePage = null;
                }
            }
            catch (Exception Exc)
            {
                AppEngine.TrackError(Exc, TraceEventType.Error, 3, string.Format("{0} - DisposeReceiveNotes: {1}.", AppNavigation.CONST_ClassName, Exc.Message));
            }
        }

        //------------------------------------------------------------
        //Event na UI hlasku
        public event UserActionEventHandler UserAction;

        /// <summary>
        /// Raises UserAction with the given args when at least one handler is attached. An
        /// exception thrown by a handler is discarded without logging, so the caller never sees it
        /// and the handlers after it in the invocation list are not called.
        /// </summary>
        public virtual void OnUserAction(cls_UserActionEventArgs u_UserActionEventArgs)
        {
            try
            {
                if (UserAction != null)
                    UserAction(u_UserActionEventArgs);
            }
            catch (Exception)
            {

            }
        }
        //------------------------------------------------------------------------------------------------------------------

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Disposes the AppEngine passed to the constructor and clears the field; disposedValue
        /// turns every later call into a no-op. Cached pages are not disposed here, and errors from
        /// AppEngine.Dispose are discarded.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // The engine is touched only when disposing is true, which is the value Dispose()
                // passes.
                if (disposing)
                {
                    try
                    {
                        if (this.prp_AppEngine != null)
                        {
                            this.prp_AppEngine.Dispose();
                            this.prp_AppEngine = null;
                        }
                    }
                    catch (Exception) { }
                }

                // Set whether or not disposing was true, so the object counts as disposed either
                // way.
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Tells the garbage collector that finalization is not needed for this object once it
            // has been disposed explicitly.
            GC.SuppressFinalize(this);
        }
        #endregion
        /// <summary>
        /// Page identifiers used by GoPage and z_ClearPages; both compare members only, so nothing
        /// in this file depends on the numeric values or on the order in which members are
        /// declared.
        /// </summary>
        public enum enm_IXVOTRO_PageNumbers
        {
            /// <summary>
            /// None has no GoPage case, so GoPage(None) pushes nothing and logs nothing.
            /// </summary>
            None = 0,
            /// <summary>
            /// LoginPage is installed by SetNavigationPage; GoPage pops back to it.
            /// </summary>
            LoginPage = 1,

            Settings_Application = 10,
            Settings_WebServiceSettings = 11,
            /// <summary>
            /// Numbered 21, outside the 10 to 16 run of the other settings pages and right after
            /// LoadingScreen's 20; since GoPage matches by member, the number has no effect on
            /// navigation.
            /// </summary>
            Settings_WebServiceSettings_QRCode = 21,
            Settings_Logs = 12,

            Settings_AboutBox = 13,
            Settings_Language = 14,

            Settings_BluetoothDeviceList = 15,
            Settings_BluetoothDevice = 16,

            LoadingScreen = 20,

            MainPage = 50,

            Settings_User = 51,

            SearchSettings = 52,

            StockSettings = 53,
            /// <summary>
            /// Declared before CompanyInfo and VersionInfo yet numbered above both, one more
            /// example that declaration order carries no meaning here.
            /// </summary>
            BranchSettings = 56,
            CompanyInfo = 54,
            VersionInfo = 55,

            BusinessPartner = 60,

            Inventory = 110,
            InventorySettings = 111,
            StockCardInventoryVariantPicker = 112,
            
            PricesCheckMain = 200,
            PricesCheckSettings = 250,
            PriceCheckPreferredPricePicker = 251,

            /// <summary>
            /// Release, receive and order sections share one layout: list page at the hundred,
            /// document at plus 10, item at plus 20, settings at plus 50, filter at plus 55 and
            /// picker at plus 56; for receive notes that gives 400, 410, 420, 450, 455 and 456.
            /// </summary>
            ReleaseNotes = 300,
            ReleaseNote = 310,
            ReleaseNoteItem = 320,
            ReleaseNoteSettings = 350,
            ReleaseNoteFilterSettings = 355,
            ReleaseNoteMovementTypePicker = 356,

            ReceiveNotes = 400,
            ReceiveNote = 410,
            ReceiveNoteItem = 420,
            ReceiveNoteSettings = 450,
            ReceiveNoteFilterSettings = 455,
            ReceiveNoteMovementTypePicker = 456,
            ReceiveNoteAddNonStockItemPage = 457,

            OrdersReceived = 500,
            OrderReceived = 510,
            OrderReceivedItem = 520,
            OrderReceivedSettings = 550,
            OrderReceivedFilterSettings = 555,
            OrderReceivedStatePicker = 556,

            /// <summary>
            /// Pages reachable from more than one section are numbered from 5000 upward, apart from
            /// the section numbering above.
            /// </summary>
            DocumentItemPricePicker = 5000,
            EditImage = 5001,
            StockCardDetail = 5002,
            StockCardDetailColorPicker = 5003,
            StockCardLocation = 5004,
            SerialNumberEditPage = 5005,

            StockCardBarcode = 5010,

            StockCardVariantPicker = 6000,
        }
    }
}
