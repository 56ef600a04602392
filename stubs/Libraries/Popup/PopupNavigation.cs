// Stand-in for Rg.Plugins.Popup navigation (IPopupNavigation, PopupNavigation, NavigationExtension): a real stack of popups over the app's pages; the device shows the top one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Contracts
{
    /// <summary>
    /// Keeps popups in a locked list whose last entry is the top; push and remove raise the page's
    /// appearing and disappearing events and lend it the main page as parent while it is shown.
    /// </summary>
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    using Rg.Plugins.Popup.Contracts;

    public class PopupNavigationImplementation : IPopupNavigation
    {
        readonly List<PopupPage> stack = new List<PopupPage>();
        readonly object gate = new object();

        public IReadOnlyList<PopupPage> PopupStack { get { lock (gate) return stack.ToList(); } }

        /// <summary>The popup shown on top (null when none).</summary>
        public PopupPage Top { get { lock (gate) return stack.LastOrDefault(); } }

        /// <summary>The phone's back button while popups are shown: the top popup decides (OnBackButtonPressed); unless it handles it, it is closed. False when no popup is shown.</summary>
        public async Task<bool> SendBackButtonPressed()
        {
            var top = Top;
            if (top == null) return false;
            if (!top.SendBackButtonPressed()) await RemovePageAsync(top);
            return true;
        }

        /// <summary>
        /// The animate flag is ignored and the task is already complete, while the library plays
        /// the popup's animation before finishing.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (gate)
            {
                if (stack.Contains(page)) throw new InvalidOperationException("this popup is on the popup stack already");
                stack.Add(page);
            }
            // shown over the app: its parent is the app's main page, so its Navigation and resources reach the app's
            if (page.Parent == null && Application.Current?.MainPage != null)
            {
                page.Parent = Application.Current.MainPage;
                page.ParentSetByPush = true;
            }
            page.IsShown = true;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            var top = Top;
            if (top == null) throw new IndexOutOfRangeException("the popup stack is empty");
            return RemovePageAsync(top, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            var pages = PopupStack;
            if (pages.Count == 0) throw new IndexOutOfRangeException("the popup stack is empty");
            for (int i = pages.Count - 1; i >= 0; i--)
                await RemovePageAsync(pages[i], animate);
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (gate)
            {
                if (!stack.Remove(page)) throw new InvalidOperationException("this popup is not on the popup stack");
            }
            page.IsShown = false;
            page.SendDisappearing();
            if (page.ParentSetByPush)
            {
                page.Parent = null;
                page.ParentSetByPush = false;
            }
            return Task.CompletedTask;
        }
    }

    public static class PopupNavigation
    {
        static readonly IPopupNavigation instance = new PopupNavigationImplementation();

        public static IPopupNavigation Instance => instance;

        public static Task PopAsync(bool animate = true) => Instance.PopAsync(animate);
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    using Rg.Plugins.Popup.Services;

    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
            => PopupNavigation.Instance.PushAsync(page, animate);

        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
            => PopupNavigation.Instance.PopAsync(animate);

        public static Task PopAllPopupAsync(this INavigation sender, bool animate = true)
            => PopupNavigation.Instance.PopAllAsync(animate);
    }
}
