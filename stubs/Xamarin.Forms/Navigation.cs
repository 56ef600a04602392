// Stands in for Xamarin.Forms: INavigation and the navigation proxy every element carries (navigation stack and modal stack).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        IReadOnlyList<Page> ModalStack { get; }
        IReadOnlyList<Page> NavigationStack { get; }
        void InsertPageBefore(Page page, Page before);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
        Task<Page> PopModalAsync();
        Task<Page> PopModalAsync(bool animated);
        Task PopToRootAsync();
        Task PopToRootAsync(bool animated);
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task PushModalAsync(Page page);
        Task PushModalAsync(Page page, bool animated);
        void RemovePage(Page page);
    }

    /// <summary>Navigation as seen from an element: push/pop go to the nearest NavigationPage above it, modals to the application.</summary>
    internal sealed class NavigationProxy : INavigation
    {
        readonly Element _owner;
        public NavigationProxy(Element owner) { _owner = owner; }

        NavigationPage FindNavigationPage(bool required)
        {
            for (var e = _owner; e != null; e = e.Parent)
                if (e is NavigationPage np) return np;
            if (required) throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
            return null;
        }

        static Application App
        {
            get
            {
                var app = Application.Current;
                if (app == null) throw new InvalidOperationException("There is no Application.");
                return app;
            }
        }

        public IReadOnlyList<Page> ModalStack => Application.Current?.ModalStackInternal.ToArray() ?? new Page[0];
        public IReadOnlyList<Page> NavigationStack => FindNavigationPage(false)?.NavigationStack ?? (_owner is Page p ? new[] { p } : new Page[0]);

        public void InsertPageBefore(Page page, Page before) => FindNavigationPage(true).InsertPageBefore(page, before);
        public void RemovePage(Page page) => FindNavigationPage(true).RemovePage(page);
        public Task<Page> PopAsync() => PopAsync(true);
        public Task<Page> PopAsync(bool animated) => FindNavigationPage(true).PopAsync(animated);
        public Task PopToRootAsync() => PopToRootAsync(true);
        public Task PopToRootAsync(bool animated) => FindNavigationPage(true).PopToRootAsync(animated);
        public Task PushAsync(Page page) => PushAsync(page, true);
        public Task PushAsync(Page page, bool animated) => FindNavigationPage(true).PushAsync(page, animated);
        public Task<Page> PopModalAsync() => PopModalAsync(true);
        /// <summary>
        /// The animated flag is ignored and the returned task is already complete. Xamarin.Forms
        /// animates the modal transition and completes the task when the transition ends.
        /// </summary>
        public Task<Page> PopModalAsync(bool animated) => Task.FromResult(App.PopModal(null));
        public Task PushModalAsync(Page page) => PushModalAsync(page, true);

        public Task PushModalAsync(Page page, bool animated)
        {
            // The page is pushed at once and the animated flag has no effect. Xamarin.Forms
            // animates the push unless animated is false.
            App.PushModal(page);
            return Task.CompletedTask;
        }
    }
}
