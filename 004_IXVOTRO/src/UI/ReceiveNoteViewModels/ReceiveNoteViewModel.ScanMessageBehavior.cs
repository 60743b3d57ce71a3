/*
 * Turns choices made elsewhere (a picked stock card, a picked variant, changed items or a new
 * business partner) into changes of the open receive note. A picked card is handled in one of two
 * ways, depending on the user's stock-in setting. In the first, the GUID in the message names an
 * existing note item whose stocked-in amount is raised. In the second, the shared
 * StockCard_Selected and the scanned search text decide whether a new item is made at once, with
 * or without a recognised variant, or only after the variant picker page answers with
 * StockCardVariantPickedOnDocumentMessage. Item and partner changes refresh the bound models and
 * flag the note as changed, which GoBack later checks. Failures are logged or shown as error
 * popups.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Solletia.Basic.Exceptions;
using Xamarin.Forms;
using CommunityToolkit.Mvvm.Messaging;
using Solletia.OBERON.Stock.StockCards;
using IXVOTRO.Messages.StockCardPickerPage;
using IXVOTRO.Messages.StockCardVariantPickerPage;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Shared.Common.Currency;
using Solletia.OBERON.Shared.Common.Document;
using IXVOTRO.Messages.ReceiveNote;
using IXVOTRO.Messages.Common.ScrollToItem;
using IXVOTRO.Messages.BusinessPartner;
using IXVOTRO.Models.Common.StockCard.StockCardVariantPickerPage;
using IXVOTRO.UI.CommonPages.StockDocumentItemPicker;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using static IXVOTRO.AppEngine.AppNavigation;
using IXVOTRO.Models.Common.StockCard.StockCardPickerPage;
using IXVOTRO.Models.Common.StockCard;
using IXVOTRO.Messages.Common;
using IXVOTRO.Helpers.Sound;
using static IXVOTRO.Models.Common.StockCard.StockCardPickerPage.StockCardModel;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public partial class ReceiveNoteViewModel
    {
   
        /// <summary>
        /// Prichytávanie správy o tom či už prebehlo stiahnutie informácií o skladovej karte.
        /// Pred jej zákaznícky variantom a následné vytvorenie položky príjemky vrámci našej DB a taktiež naplnenie položien z pservera OBERON
        /// </summary>
        async Task StockCardPicked(StockCardPickedMessage u_Msg)
        { 

            // err: Trieda: ReceiveNoteViewModel, Komponenta: StockCardPickedMessage
            try
            {

                // Holds the result of each step. A failed Result stops the flow with an error
                // popup.
                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                // Stock-in mode: u_Msg.Value is the RecordGUID of an item already on the note, as
                // sent by StockCards_FindExisting. This branch returns at its end on every path,
                // so the new-item code below does not run in this mode.
                if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_StockInMode)
                {
                    ReceiveNoteItem tmp_Found_ReceiveNoteItem = null;
                    try
                    {
                        // The scroll position is computed and broadcast before the item is
                        // fetched, so the list scrolls to the row even when a later step fails.
                        _AppEngine.RunTimeData.ReceiveNoteFeatures.SetItemScrollPosition(u_Msg.Value);
                        WeakReferenceMessenger.Default.Send(new ScrollToItemMessage(_AppEngine.RunTimeData.ReceiveNoteFeatures.ItemScrollPosition));

                        // našla sa položka v aktuálnej príjemke
                        cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.GetReceiveNoteItem_FromSelectedReceiveNote_GUID(u_Msg.Value, out tmp_Found_ReceiveNoteItem);
                        // If the note item can't be fetched, the error is shown and the finally
                        // block below still runs.
                        if (!cls_ZalvonoException.Result)
                        {
                            ShowErrorPopup(cls_ZalvonoException);
                            return;
                        }

                        //err: Trieda: ReceiveNoteViewModel, Komponenta: RegisterMessages:Handler StockCardPickedMessage >> vyskladnenie jednej položky v rézime vyskladnovania
                        if (_AppEngine.AppConfigurationIXVOTRO.UserSettings.ReceiveNoteSettings.ReceiveNote_IncrementalMode)
                        {
                            // Incremental mode raises the stocked-in amount by one per scan, in
                            // the unit the line was entered in: UnitOther's name when IsUnitOther
                            // is set, otherwise the base Unit. These calls pass true as the last
                            // argument, while the whole-amount branch below passes false.
                            if(tmp_Found_ReceiveNoteItem.ItemValues.IsUnitOther)
                            {
                                cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.StockInAmountUpdate(tmp_Found_ReceiveNoteItem.ItemValues.RecordGUID, 1, tmp_Found_ReceiveNoteItem.ItemValues.UnitOther.Name, true);
                            }
                            else
                            {
                                cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.StockInAmountUpdate(tmp_Found_ReceiveNoteItem.ItemValues.RecordGUID, 1, tmp_Found_ReceiveNoteItem.ItemValues.Unit, true);
                            }

                            // Read after the update call, from the item fetched before it. With
                            // Amount_Unit 5 and AmountStockIn 5, the test 5 < 6 holds and the
                            // error sound plays. With AmountStockIn 3, the test 5 < 4 fails and
                            // nothing plays. The update is not undone either way.
                            if(tmp_Found_ReceiveNoteItem.ItemValues.Amount_Unit < tmp_Found_ReceiveNoteItem.AmountStockIn + 1)
                            {
                                try
                                {
                                    // Sound failures have their own catch, so a missing audio
                                    // service does not skip the refresh and change flag below.
                                    DependencyService.Get<ISound>().PlayAudioFile("error.wav");
                                }
                                catch (Exception e)
                                {
                                    _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - PlayAudioFile: {e.Message}.");
                                }
                            }
                        }
                        else
                        {
                            // Without incremental mode, one scan sets the stocked-in amount to the
                            // line's whole Amount_Unit, in its base Unit.
                            cls_ZalvonoException = _AppEngine.RunTimeData.ReceiveNoteFeatures.StockInAmountUpdate(tmp_Found_ReceiveNoteItem.ItemValues.RecordGUID, tmp_Found_ReceiveNoteItem.ItemValues.Amount_Unit, tmp_Found_ReceiveNoteItem.ItemValues.Unit, false);

                        }

                        // Shared check for both update branches. On failure, the list is not
                        // refreshed and the note is not flagged.
                        if (!cls_ZalvonoException.Result)
                        {
                            ShowErrorPopup(cls_ZalvonoException);
                            return;
                        }

                        // zaktualizuje zoznam v stránke
                        Refresh_ReceiveNoteModel(u_Msg.Value);

                        // vymazanie aktuálnej hodnoty z SearctText
                        SearchText_Popup = string.Empty;

                        // upozornenie formulárov že nastala v príjemke nejaká zmena
                        if (!IsReceiveNoteChanged) IsReceiveNoteChanged = true;

                    }
                    catch (Exception e)
                    {
                        // Logged under the z_LoadProperties name. An error in this branch does not
                        // bubble to the outer catch.
                        _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(z_LoadProperties)} StockCardPicked: {e.Message}.");
                    }
                    finally
                    {
                        // The fetched item is disposed whether the update succeeded, failed or
                        // threw. The null-conditional covers an exception thrown before the lookup
                        // assigned it.
                        tmp_Found_ReceiveNoteItem?.Dispose();
                        tmp_Found_ReceiveNoteItem = null;
                    }

                    // Ends the stock-in path, so the variant and new-item logic below is used only
                    // outside stock-in mode.
                    return;
                }

                // Outside stock-in mode, the card comes from the shared StockCard_Selected, not
                // from the message. The value -1 is only a start value, which
                // VariantBarcodeIsScanned overwrites through out and which is then used as the
                // index into Variants.
                var intVariantIDNumFound = -1;

                // The popup's search text, the scanned code, is what is tested for a variant
                // barcode.
                cls_ZalvonoException = _AppEngine.RunTimeData.StockCardsFeatures.VariantBarcodeIsScanned(SearchText_Popup, out intVariantIDNumFound);

                // A failed result here chooses between the variant picker and a plain new item; no
                // error popup is shown for it.
                if (!cls_ZalvonoException.Result)
                {

                    // v našom systéme neexistuje kód pre variantný kód. Zákazník má pravdepodobne svoj kód pre variant a tak treba zobraziť zoznam variantných položiek
                    // ak objekt skladovej karty obsahuje varianty tak ich zobrazíme pre vybraie. Keďže skladová karta sa vyberá pomocou kódu štítku
                    // a tento kód v sebe neobsahuje žiadny vol len TRUE alebo FALSe ak máme variant alebo nemáme. Zakodovaný.
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.HasVariants && (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants?.Count > 0))
                    {
                        // The mode is set before navigating. No item is added here: one is added
                        // only when a StockCardVariantPickedOnDocumentMessage later reaches
                        // StockCardVariantPicked.
                        _AppEngine.RunTimeData.StockCardsFeatures.VariantSelectMode = StockCardsFeatures.enm_VariantSelectMode.OnDocument;
                        await _AppEngine.IXVOTRONavigation.GoPage(enm_IXVOTRO_PageNumbers.StockCardVariantPicker, true);
                    }
                    else
                    {
                        // A card without variants, or with HasVariants set but a null or empty
                        // list, gets its new item at once with no variant.
                        cls_ZalvonoException = await NewReceiveNoteItem();
                        if (!cls_ZalvonoException.Result)
                        {
                            ShowErrorPopup(cls_ZalvonoException);
                        }
                    }

                }
                else
                {
                    // všetko ok našiel sa variant a tak pridáme do príjemky novú položku 
                    if (_AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.HasVariants && _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[intVariantIDNumFound] != null)
                    {
                        // The found variant is copied into the same model type that the variant
                        // picker message carries, so NewReceiveNoteItem handles both paths alike.
                        // Of these fields, it reads IDNum and Name.
                        StockCardVariantModel variant = new StockCardVariantModel()
                        {
                            Amount = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[intVariantIDNumFound].Amount,
                            IDNum = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[intVariantIDNumFound].IDNum,
                            Name = _AppEngine.RunTimeData.StockCardsFeatures.StockCard_Selected.Variants[intVariantIDNumFound]?.Name

                        };

                        cls_ZalvonoException = await NewReceiveNoteItem(variant);
                        if (!cls_ZalvonoException.Result)
                        {
                            ShowErrorPopup(cls_ZalvonoException);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures of the non-stock-in path, including those thrown by navigation
                // or NewReceiveNoteItem.
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(RegisterMessages)}:Handler StockCardPicked {e.Message}.");
            }
        }

        /// <summary>
        /// Sprístupnenie informácie o vybratí variantu
        /// </summary>
        async void StockCardVariantPicked(StockCardVariantPickedOnDocumentMessage u_Msg)
        {

            // err: Trieda: ReceiveNoteViewModel, Komponenta: StockCardVariantPickedMessage
            try
            {

                // Placeholder that is replaced by the result of NewReceiveNoteItem.
                ZalvonoException cls_ZalvonoException = ZalvonoException.GetDefault();

                // u_Msg.Value is the chosen variant. The card is still the shared
                // StockCard_Selected that was set before the picker opened.
                cls_ZalvonoException = await NewReceiveNoteItem(u_Msg.Value);
                if (!cls_ZalvonoException.Result)
                {
                    ShowErrorPopup(cls_ZalvonoException);
                    return;
                }

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(StockCardVariantPicked)}: {e.Message}.");
            }

        }

        /// <summary>
        /// Správa o tom že došlo k zmene položiek
        /// </summary>
        void ReceiveNoteItemsUpdate()
        {
            // pridania novej položky do zoznamu
            z_UpdateReceiveNoteModelList();
        }

        /// <summary>
        /// Správa o zmene obchodného partnera
        /// </summary>
        void BusinessPartnerSelected(BusinessPartnerSelectedMessage u_Msg)
        {
            // Catches only failures to queue the work; errors raised inside the queued lambda are
            // not seen here.
            try
            {
                // The note and its bound model change on the UI thread. A null message or a null
                // partner leaves everything as it was.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // err: Trieda: ReceiveNoteViewModel, Komponenta: RegisterMessages: Handler BusinessPartnerSelected
                    if (u_Msg?.Value != null)
                    {
                        // Both the note and its display model take the new partner.
                        // OnPropertyChanged refreshes the bindings, and NotifyReceiveNoteChanged
                        // makes GoBack ask before leaving.
                        ReceiveNote_Selected.Document_BusinessPartner = u_Msg.Value;
                        ReceiveNoteModel.BusinessPartnerModel.From_DocumentBusinessPartner(u_Msg.Value);
                        OnPropertyChanged(nameof(ReceiveNoteModel));
                        NotifyReceiveNoteChanged();
                    }
                });
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(BusinessPartnerSelected)}: {e.Message}.");
            }
        }
    }
}
