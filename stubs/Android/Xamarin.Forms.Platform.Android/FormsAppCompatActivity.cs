// Stands in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that hosts a Forms
// Application. It makes the application current, tells it of start, sleep and resume, sends the back key to the
// shown page, and, as the platform's renderers do, makes pages appear and disappear as they are shown or hidden
// (checked each time the main looper has run its due messages), and keeps the alerts pages display until the
// user answers them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity, MessageQueue.IIdleHandler
    {
        private Xamarin.Forms.Application _Application;
        private List<Page> _ShownPages = new List<Page>();
        private readonly List<AlertDialog> _Dialogs = new List<AlertDialog>();
        private bool _Started;

        /// <summary>The alerts on screen, the newest last.</summary>
        public IReadOnlyList<AlertDialog> Dialogs => _Dialogs;

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (!Forms.IsInitialized)
                throw new InvalidOperationException("Call Forms.Init (Activity, Bundle) before LoadApplication.");
            _Application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName,
                (u_Page, u_Arguments) => _Dialogs.Add(new AlertDialog(u_Arguments, _Dialogs.Remove)));
            Looper.MainLooper?.Queue.AddIdleHandler(this);
            UpdateShownPages();
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (_Started)
                _Application?.SendResume();
            else
                _Application?.SendStart();
            _Started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _Application?.SendSleep();
        }

        /// <summary>The shown page handles the back key first (a navigation page pops, a modal page closes).</summary>
        public override void OnBackPressed()
        {
            Page lc_MainPage = _Application?.MainPage;
            if (lc_MainPage == null)
            {
                base.OnBackPressed();
                return;
            }
            IReadOnlyList<Page> lc_Modals = lc_MainPage.Navigation.ModalStack;
            Page lc_Top = lc_Modals.Count > 0 ? lc_Modals[lc_Modals.Count - 1] : lc_MainPage;
            if (lc_Top.SendBackButtonPressed())
                return;
            if (lc_Modals.Count > 0)
            {
                lc_MainPage.Navigation.PopModalAsync();
                return;
            }
            base.OnBackPressed();
        }

        bool MessageQueue.IIdleHandler.QueueIdle()
        {
            UpdateShownPages();
            return !IsFinishing;
        }

        /// <summary>The pages on screen, from the root (the main page or the top modal page) down to the shown leaf.</summary>
        private List<Page> GetShownPages()
        {
            List<Page> lc_Pages = new List<Page>();
            Page lc_Page = _Application?.MainPage;
            if (lc_Page == null)
                return lc_Pages;
            IReadOnlyList<Page> lc_Modals = lc_Page.Navigation.ModalStack;
            if (lc_Modals.Count > 0)
                lc_Page = lc_Modals[lc_Modals.Count - 1];
            while (lc_Page != null && !lc_Pages.Contains(lc_Page))
            {
                lc_Pages.Add(lc_Page);
                lc_Page = lc_Page is FlyoutPage lc_Flyout ? lc_Flyout.Detail : (lc_Page as IPageContainer<Page>)?.CurrentPage;
            }
            return lc_Pages;
        }

        private void UpdateShownPages()
        {
            List<Page> lc_Now = GetShownPages();
            if (lc_Now.SequenceEqual(_ShownPages))
                return;
            List<Page> lc_Before = _ShownPages;
            _ShownPages = lc_Now;
            foreach (Page lc_Page in Enumerable.Reverse(lc_Before).Where(p => !lc_Now.Contains(p)))
                lc_Page.SendDisappearing();
            foreach (Page lc_Page in lc_Now.Where(p => !lc_Before.Contains(p)))
            {
                lc_Page.IsPlatformEnabled = true;
                lc_Page.SendAppearing();
            }
        }
    }

    /// <summary>An alert a page displays: its title, message and buttons; choosing a button closes it with that answer.</summary>
    public sealed class AlertDialog
    {
        private readonly AlertArguments _Arguments;
        private readonly Func<AlertDialog, bool> _Close;

        internal AlertDialog(AlertArguments u_Arguments, Func<AlertDialog, bool> u_Close)
        {
            _Arguments = u_Arguments;
            _Close = u_Close;
        }

        public string Title => _Arguments.Title;

        public string Message => _Arguments.Message;

        /// <summary>Accept (when there is one), then Cancel.</summary>
        public IEnumerable<string> Buttons => new[] { _Arguments.Accept, _Arguments.Cancel }.Where(b => b != null);

        public void Choose(string button)
        {
            _Close(this);
            _Arguments.SetResult(button == _Arguments.Accept);
        }
    }
}
