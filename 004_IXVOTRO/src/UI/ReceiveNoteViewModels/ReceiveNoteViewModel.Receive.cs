/*
 * Looks up the text in the search popup by one of two routes, chosen by FindStockCard: among the
 * items already on the open receive note, or through the stock card features' search for the
 * note's business partner. Either route first clears the shared selected item or card. Several
 * matches push a picker page on the UI thread, and exactly one match sends a
 * StockCardPickedMessage, which StockCardPicked handles. Zero matches end quietly with a
 * successful result. Exceptions are logged and turned into a failed ZalvonoException instead of
 * being thrown, so callers only inspect Result.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using static IXVOTRO.AppEngine.AppNavigation;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;
using Solletia.OBERON.Shared.Common.Currency;
using IXVOTRO.UI.CommonPages.StockCard;
using IXVOTRO.UI.CommonPages.StockDocumentItemPicker;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using IXVOTRO.Messages.StockCardPickerPage;
using CommunityToolkit.Mvvm.Messaging;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public partial class ReceiveNoteViewModel
    {
        /// <summary>
        /// Stock-in route: searches the items of ReceiveNote_Selected through its FindItem. For a
        /// single hit, its RecordGUID travels in the message so StockCardPicked can fetch that same
        /// note item again.
        /// </summary>
        async Task<ZalvonoException> StockCards_FindExisting()
        {

            // err: Trieda: ReceiveNoteViewModel, Komponenta: StockCards_FindExisting
            try
            {

                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                // Empty or null search text returns an error result before any lookup, so no
                // shared selection is touched.
                if (string.IsNullOrEmpty(SearchText_Popup))
                {
                    cls_ZalvonoException = ZalvonoException.Get("Zadajte text pre vyhľadávanie.");
                    return cls_ZalvonoException;
                }

                // vyhľadáme položky v aktuálnej príjemke
                List<StockDocumentItem> tmp_StockDocumentItems = new List<StockDocumentItem>();
                // The find method handed to FindItem comes from FindMethodConvert, given both the
                // search text and the user's configured method. FindItem fills
                // tmp_StockDocumentItems through its out parameter, replacing the empty list made
                // just above.
                cls_ZalvonoException = ReceiveNote_Selected.FindItem(SearchText_Popup, _AppEngine.RunTimeData.StockCardsFeatures.FindMethodConvert(SearchText_Popup, _AppEngine.AppConfigurationIXVOTRO.UserSettings.SearchSettings.FindMethod), out tmp_StockDocumentItems);
                if (!cls_ZalvonoException.Result) return cls_ZalvonoException;

                // The previously selected document item is cleared, so a choice made in the picker
                // starts from none.
                if (_AppEngine.RunTimeData.StockCardsFeatures.StockDocumentItem_Selected != null)
                {
                    _AppEngine.RunTimeData.StockCardsFeatures.StockDocumentItem_Selected = null;
                }

                // ak nájde viac ako 1 tak zobrazí zoznam pre vybranie položky
                if (tmp_StockDocumentItems.Count > 1)
                {

                    // Zobrazíme stránku na výber položky z viac ako jedného záznamu
                    StockDocumentItemPickerPage tmp_StockDocumentItemPickerPage = new StockDocumentItemPickerPage(tmp_StockDocumentItems);
                    // Navigation has to run on the UI thread. The push is queued and not awaited,
                    // so this method returns before the picker page appears.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _AppEngine.IXVOTRONavigation.Navigation.PushAsync(tmp_StockDocumentItemPickerPage, false);

                    });

                    // timer pre schovanie formulára
                    await Task.Delay(0);
                }
                else if (tmp_StockDocumentItems.Count == 1)
                {
                    // Poslanie správu
                    WeakReferenceMessenger.Default.Send(new StockCardPickedMessage(tmp_StockDocumentItems[0].ItemValues.RecordGUID));
                }

                // Reached alike for zero, one or many matches, so finding nothing is not reported
                // as an error.
                cls_ZalvonoException.Result = true;

                return cls_ZalvonoException;

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(StockCards_FindExisting)}: {e.Message}.");
                return ZalvonoException.Get($"Chyba pri hľadaní položky. {e.Message}");
            }

        }

        /// <summary>
        /// Stock card route: StockCards_Find runs on a thread-pool thread with the search text as a
        /// one-element array and the note's business partner IDNum, and leaves its hits in the
        /// shared StockCards list. Unlike the other route, a single hit is passed on as
        /// StockCard_Selected rather than inside the message.
        /// </summary>
        async Task<ZalvonoException> StockCards_WSFind()
        {

            // err: Trieda: ReceiveNoteViewModel, Komponenta: StockCards_Find
            try
            {

                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                string[] tmp_SearchTextArray = new string[] { SearchText_Popup };

                cls_ZalvonoException = await Task.Run(() => _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(tmp_SearchTextArray, ReceiveNote_Selected.Document_BusinessPartner.IDNum));

                // A failed search skips all selection and navigation and falls through to return
                // that same result for the caller to show.
                if (cls_ZalvonoException.Result)
                {

                    // ak nájde viac ako 1 tak zobrazí zoznam pre vybranie položky
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                    {
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;
                    }

                    // For several hits, the cards become picker models priced by the note's
                    // movement type and the partner's price level, as an incoming movement. A
                    // failed conversion returns before any page opens.
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards.Count > 1)
                    {

                        ObservableCollection<StockCardModel> tmp_StockCardModels = new ObservableCollection<StockCardModel>();
                        cls_ZalvonoException = _AppEngine.RunTimeData.StockCardsFeatures.StockCardModels_StockCardPicker_ReceiveNote(ref tmp_StockCardModels, _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.MovementDocument_Type_Object, ReceiveNote_Selected.Document_BusinessPartner.LS_Pricing_PriceLevel, UnitInfo.enm_UnitMovementType.Incoming);
                        if (!cls_ZalvonoException.Result) return cls_ZalvonoException;

                        // Zobrazíme stránku na výber položky z viac ako jedného záznamu
                        StockCardPickerPage tmp_StockCardPickerPage = new StockCardPickerPage(tmp_StockCardModels);
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // This push goes through Application.Current.MainPage's navigation,
                            // while the stock-in route uses the app's own navigation object.
                            await Application.Current.MainPage.Navigation.PushAsync(tmp_StockCardPickerPage, false);

                        });

                    }
                    else if (_AppEngine.RunTimeData.StockCardsFeatures.StockCards.Count == 1)
                    {
                        // The card must be stored before the message is sent, because the message
                        // carries null instead of a GUID and StockCardPicked then works from
                        // StockCard_Selected.
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards[0];

                        // Poslanie správu
                        WeakReferenceMessenger.Default.Send(new StockCardPickedMessage(null));
                    }

                }

                return cls_ZalvonoException;

            }
            catch (Exception e)
            {
                // Logged under the old method name. The caller receives a failed result with the
                // exception text appended.
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - StockCards_Find: {e.Message}.");
                return ZalvonoException.Get($"Chyba pri hľadaní skladovej karty. {e.Message}");
            }

        }
    }
}
