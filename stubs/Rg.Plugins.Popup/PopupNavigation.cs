// Stand-in for Rg.Plugins.Popup's PopupNavigation, its navigation extension and Popup.Init (assembly
// Rg.Plugins.Popup), which the tree cannot get here. Keeps the stack of open popups: a pushed popup joins the
// application's element tree and appears; a popped one disappears and leaves it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        /// <summary>Called by the platform head at start. Popups need no platform set-up here.</summary>
        public static void Init(object u_Context)
        {
        }
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage u_Page, bool u_Animate = true);
        Task PopAsync(bool u_Animate = true);
        Task RemovePageAsync(PopupPage u_Page, bool u_Animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationStack();

        private sealed class PopupNavigationStack : IPopupNavigation
        {
            private readonly List<PopupPage> lc_Stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => lc_Stack.ToList();

            public Task PushAsync(PopupPage u_Page, bool u_Animate = true)
            {
                if (u_Page == null)
                    throw new ArgumentNullException(nameof(u_Page));
                if (lc_Stack.Contains(u_Page))
                    throw new InvalidOperationException("The page has been pushed already.");
                // Joining the application's tree gives the popup the application's resources.
                if (u_Page.Parent == null)
                    u_Page.Parent = Application.Current;
                lc_Stack.Add(u_Page);
                u_Page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PopAsync(bool u_Animate = true)
            {
                if (lc_Stack.Count == 0)
                    throw new InvalidOperationException("No page in the popup stack.");
                return RemovePageAsync(lc_Stack[lc_Stack.Count - 1]);
            }

            public Task RemovePageAsync(PopupPage u_Page, bool u_Animate = true)
            {
                if (!lc_Stack.Remove(u_Page))
                    return Task.CompletedTask;
                u_Page.SendDisappearing();
                if (u_Page.Parent == Application.Current)
                    u_Page.Parent = null;
                return Task.CompletedTask;
            }
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation u_Navigation, PopupPage u_Page, bool u_Animate = true)
        {
            return PopupNavigation.Instance.PushAsync(u_Page, u_Animate);
        }
    }
}
