/*
 * Drives the toolbar menu of the receive-note page. Create_Menu starts MenuItems as an empty list.
 * The press handler and the switch handler both act only on the item with ID 1: a press flips
 * ReceiveNoteModel.StockInMode, and a toggle copies the switch state into it. Other IDs change
 * nothing. Both handlers do their work on a thread-pool thread, hold IsRunning while they run, and
 * log errors at two levels.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using IXVOTRO.AppEngine.AppEngineClasses.RunTimeDataClasses;
using static IXVOTRO.AppEngine.AppNavigation;
using Solletia.Basic.Exceptions;
using Solletia.OBERON.Stock.ReceiveNotes;
using Solletia.OBERON.Stock.StockCards;
using Solletia.OBERON.Stock.StockDocumentItems;
using OBERONServiceGen2;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;
using MenuItem = IXVOTRO.Helpers.MenuItem.MenuItem;
using IXVOTRO.Helpers.MenuItem;
using IXVOTRO.Resources.Language;
using IXVOTRO.Messages.IxvotroPopup;
using CommunityToolkit.Mvvm.Messaging;

namespace IXVOTRO.UI.ReceiveNoteViewModels
{
    public partial class ReceiveNoteViewModel
    {

        void Create_Menu()
        {
            try
            {
                // The old list is cleared before it is replaced, so anything still holding it sees
                // it empty.
                if (MenuItems != null)
                {
                    MenuItems.Clear();
                }

                // The new list is left empty; no menu item is added here. The setter raises
                // MenuItems.
                MenuItems = new List<MenuItem>();
            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(Create_Menu)}: {e.Message}.");
            }

        }

        public async Task MenuItemPress(int ID)
        {

            try
            {

                // The inner catch logs errors from the work. The outer catch logs errors from
                // starting or awaiting Task.Run.
                await Task.Run(async () =>
                {
                    
                    try
                    {

                        IsRunning = true;

                        // A press inverts the current mode. StockInButtonColor is not raised here.
                        if (ID == 1)
                        {
                            ReceiveNoteModel.StockInMode = !ReceiveNoteModel.StockInMode;
                        }

                        return;
                    }
                    catch (Exception e)
                    {
                        _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - MenuItemLongPress: {e.Message}.");
                    }
                    finally
                    {
                        // Runs before the lambda returns, so IsRunning is false again even on the
                        // early return above.
                        IsRunning = false;
                    }

                    await Task.Delay(0);

                });

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(MenuItemPress)}: {e.Message}.");
            }

        }

        public async Task SwitchToggled(MenuItem u_MenuItem)
        {

            // err: Trieda: ReceiveNoteViewModel, Komponenta: SwitchToggled
            try
            {

                await Task.Run(async () =>
                {

                    try
                    {

                        IsRunning = true;

                        // A null item does nothing, and finally still clears IsRunning.
                        if (u_MenuItem == null) return;
                        if (u_MenuItem.ID == 1)
                        {
                            // The switch state is copied, not inverted, so repeated toggles with
                            // the same state leave the mode unchanged.
                            ReceiveNoteModel.StockInMode = u_MenuItem.SwitchCheckedBool;
                        }

                    }
                    catch (Exception e)
                    {
                        _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(SwitchToggled)}: {e.Message}.");
                    }
                    finally
                    {
                        IsRunning = false;
                    }

                    await Task.Delay(0);

                });

            }
            catch (Exception e)
            {
                _AppEngine.TrackError(e, TraceEventType.Error, 3, $"{getClassName()} - {nameof(SwitchToggled)}: {e.Message}.");
            }

        }

    }
}
