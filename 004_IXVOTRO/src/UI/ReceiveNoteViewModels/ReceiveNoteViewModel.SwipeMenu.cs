/*
 * Handles the swipe menu of the receive-note item list. The swipe-end handler stores the swiped
 * row in ReceiveNoteItemModel_Swiped, and the two swipe buttons and the stock-in popup read that
 * row afterwards, so a swipe has to end before either button acts. Which action a button takes
 * depends on ReceiveNoteModel.StockInMode. The right button either clears the row's stocked-in
 * amount or deletes the item from the note. The left button either opens the stock-in popup or
 * looks up the item's stock card and opens its detail page. Each handler does its work inside
 * Task.Run and logs exceptions instead of throwing them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using static IXVOTRO.AppEngine.AppNavigation;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Stock.StockCards;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;
using SwipeEndedEventArgs = Syncfusion.ListView.XForms.SwipeEndedEventArgs;
using static IXVOTRO.AppEngine.AppConfiguration.SearchSettings;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using IXVOTRO.Models.ReceiveNote.ReceiveNotePage;
using IXVOTRO.Resources.Language;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Document;
using IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage;
using Syncfusion.ListView.XForms;
using CommunityToolkit.Mvvm.Messaging;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public partial class ReceiveNoteViewModel
    {
        // Výyvolanie zoznamu menu
        async Task SfListViewSwipeEnded(SwipeEndedEventArgs u_SwipeEndedEventArgs) // SwipeEndedEventArgs
        {

            // The whole body runs on a thread-pool thread. IsRunning covers only the cast and the
            // preset of the popup value.
            await Task.Run(async () =>
            {

                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                try
                {

                    IsRunning = true;

                    // ItemData is cast directly, so the list must hold ReceiveNoteItemModel rows.
                    // A different type throws, is logged, and leaves the previously swiped row in
                    // place.
                    ReceiveNoteItemModel_Swiped = (ReceiveNoteItemModel)u_SwipeEndedEventArgs.ItemData;
                    // A row with nothing stocked in yet gets its popup value preset to the full
                    // Amount_Unit; for example, a line of 12 starts the popup at 12. A row already
                    // partly stocked in keeps its AmountStockIn_UserEntered.
                    if (ReceiveNoteItemModel_Swiped.AmountStockIn == 0)
                    {
                        StockInPopupNumericUpDownValue = ReceiveNoteItemModel_Swiped.Amount_Unit;
                    }

                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(SfListViewSwipeEnded)}: {e.Message}.");
                }
                finally
                {
                    IsRunning = false;
                }

                await Task.Delay(0);

            });

        }


        /// <summary>
        /// Right swipe button: in stock-in mode it clears the stocked-in amount, otherwise it
        /// deletes the item.
        /// </summary>
        async Task RightSwipeTaped()
        {

            await Task.Run(async () =>
            {

                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                ReceiveNoteItem cls_ReceiveNoteItem = null;

                try
                {
                    IsRunning = true;
                    // ReceiveNoteModel.StockInMode is the page flag switched from the toolbar, not
                    // the user setting that FindStockCard reads.
                    if (ReceiveNoteModel.StockInMode)
                    {
                        // The note item is resolved from the swiped row's GUID. The finally block
                        // below disposes it on every exit.
                        cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.GetReceiveNoteItem_FromSelectedReceiveNote_GUID(ReceiveNoteItemModel_Swiped.RecordGUID, out cls_ReceiveNoteItem);
                        if (!cls_ZalvonoException.Result)
                        {
                            ShowErrorPopup(cls_ZalvonoException);
                            return;
                        }

                        // Passing 0 clears the stocked-in amount, in the row's UnitName.
                        cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.StockInAmountUpdate(cls_ReceiveNoteItem.ItemValues.RecordGUID, 0, ReceiveNoteItemModel_Swiped.UnitName, false);
                        if (!cls_ZalvonoException.Result)
                        {
                            ShowErrorPopup(cls_ZalvonoException);
                            return;
                        }

                        // vyskladnené sa nastavi na 0 a prepočíta malý progress indikátor aj text k nemu
                        ReceiveNoteItemModel_Swiped.SetStockInModel(0);

                        // aktualizuje sa modelový zoznam ktorý zobrazenie v rámci príjemky
                        if (ReceiveNoteItemModel_Swiped != null)
                        {
                            // Replaces the row in the bound list with one rebuilt from the note
                            // item.
                            Refresh_ReceiveNoteModel(ReceiveNoteItemModel_Swiped.RecordGUID);
                        }

                    }
                    else
                    {
                        // Outside stock-in mode, the swipe removes the item from the note itself.
                        // The row leaves the list only if that succeeds.
                        cls_ZalvonoException = ReceiveNote_Selected.DeleteItem(ReceiveNoteItemModel_Swiped.RecordGUID);
                        if (!cls_ZalvonoException.Result)
                        {
                            ShowErrorPopup(cls_ZalvonoException);
                            return;
                        }

                        // odstránenie ReceiveNoteModel_Swiped zo zoznamu položiek ?? Možno tu nemusí byť to je na zvážení
                        await Device.InvokeOnMainThreadAsync(() => { ReceiveNoteItemModel_List.Remove(ReceiveNoteItemModel_Swiped); });

                        // The item count in the title and the note binding are raised again,
                        // because the note's Items changed.
                        OnPropertyChanged(nameof(lbl_TitleItems));
                        OnPropertyChanged(nameof(ReceiveNote_Selected));

                        // dáme vedieť formulárom že prišlo k zmene
                        NotifyReceiveNoteChanged();
                    }

                }
                catch (Exception e)
                {
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - ReceiveNoteItem_Delete: {e.Message}.");
                }
                finally
                {

                    if (cls_ReceiveNoteItem != null)
                    {
                        cls_ReceiveNoteItem.Dispose();
                        cls_ReceiveNoteItem = null;
                    }

                    // Cleared on every exit, including the early returns after an error popup.
                    IsRunning = false;
                }

                await Task.Delay(0);

            });

        }

        /// <summary>
        /// Left swipe button, also bound to the stock-in popup command. It does not set IsRunning
        /// itself.
        /// </summary>
        async Task LeftSwipeTapedAsync()
        {

            await Task.Run(async () =>
            {

                try
                {

                    // In stock-in mode, only the stock-in popup opens for the swiped row.
                    // OpenStockInPopup is started without being awaited.
                    if (ReceiveNoteModel.StockInMode)
                    {
                        OpenStockInPopup();
                        return;
                    }

                    // inicializácia
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected != null)
                    {
                        // The previous card is cleared, so no earlier card stays selected when the
                        // lookup fails.
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = null;
                    }

                    var cls_ZalvonoException = ZalvonoException.GetDefault();

                    // Vyhľadanie skladovej karty položky
                    if (ReceiveNoteItemModel_Swiped.StockCardIDNum == 0)
                    {
                        // interný popis chyby
                        cls_ZalvonoException = ZalvonoException.Get(String.Format(AppResources.ErrorMessage_StockCardDetail_StockIteNotOnStore, ReceiveNoteItemModel_Swiped.Name));
                    }
                    else
                    {
                        // The search is by the row's stock card IDNum, within the note's stock and
                        // for its business partner. When StockCardIDNum is 0, no search is made
                        // and an error message is built from the row's name instead.
                        cls_ZalvonoException = _AppEngine.RunTimeData.StockCardsFeatures.StockCards_Find(new string[] { ReceiveNoteItemModel_Swiped.StockCardIDNum.ToString() }, IXVOTRO.AppEngine.AppConfiguration.SearchSettings.enm_FindMethod.StockCard_IDNum, _AppEngine.RunTimeData.ReceiveNoteFeatures.ReceiveNote_Selected.StockName, ReceiveNote_Selected.Document_BusinessPartner.IDNum);
                    }

                    // On success, the first card found becomes StockCard_Selected and is left
                    // there before the detail page opens. A failed lookup only shows the error
                    // popup.
                    if (cls_ZalvonoException.Result)
                    {

                        // našiel sa záznam v zozname
                        _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected = _AppEngine.RunTimeData.StockCardsFeatures.StockCards.First();

                        // otvorenie stránky
                        await OpenStockCardDetailAsync();

                    }
                    else
                    {

                        ShowErrorPopup(cls_ZalvonoException);
                    }

                }
                catch (Exception e)
                {
                    // Logged under the name LeftSwipeTaped.
                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - LeftSwipeTaped: {e.Message}.");
                }

            });

        }
    }
}
