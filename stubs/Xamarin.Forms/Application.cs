// Stands in for Xamarin.Forms: Application (Current, MainPage, Resources, Properties, life cycle, modal stack).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public enum OSAppTheme { Unspecified, Light, Dark }

    public class Application : Element
    {
        static Application _current;
        Page _mainPage;
        ResourceDictionary _resources;
        bool _started;
        internal readonly List<Page> ModalStackInternal = new List<Page>();

        public Application()
        {
            Current = this;
        }

        public static Application Current
        {
            get => _current;
            set => _current = value;
        }

        public Page MainPage
        {
            get => _mainPage;
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                if (ReferenceEquals(_mainPage, value)) return;
                var old = _mainPage;
                if (old != null)
                {
                    // a new main page starts a new screen: the modal pages over the old one go with it
                    var top = TopPage;
                    if (_started) top.SendDisappearing();
                    foreach (var modal in ModalStackInternal.ToList()) RemoveLogicalChild(modal);
                    ModalStackInternal.Clear();
                    RemoveLogicalChild(old);
                }
                _mainPage = value;
                AddLogicalChild(value);
                if (_started) value.SendAppearing();
                OnPropertyChanged();
            }
        }

        public ResourceDictionary Resources
        {
            get
            {
                if (_resources == null) Resources = new ResourceDictionary();
                return _resources;
            }
            set
            {
                if (_resources != null) _resources.ValueChanged -= RefreshDynamicResource;
                _resources = value;
                if (_resources != null) _resources.ValueChanged += RefreshDynamicResource;
                OnPropertyChanged();
            }
        }
        internal ResourceDictionary ResourcesOrNull => _resources;

        /// <summary>
        /// Kept in memory only in this stub; Xamarin.Forms loads these from device storage and
        /// saves them when the application sleeps.
        /// </summary>
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        /// <summary>
        /// Always Light in this stub; Xamarin.Forms reports the theme the device requests.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }
        protected virtual void OnResume() { }

        /// <summary>The platform has shown the application: OnStart, then the main page appears.</summary>
        public void SendStart()
        {
            if (_started) return;
            _started = true;
            OnStart();
            var top = ModalStackInternal.LastOrDefault() ?? _mainPage;
            top?.SendAppearing();
        }

        public void SendSleep()
        {
            OnSleep();
        }

        public void SendResume()
        {
            OnResume();
        }

        Page TopPage => ModalStackInternal.LastOrDefault() ?? _mainPage;

        internal void PushModal(Page page)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            var previous = TopPage;
            ModalStackInternal.Add(page);
            AddLogicalChild(page);
            if (_started)
            {
                previous?.SendDisappearing();
                page.SendAppearing();
            }
        }

        /// <summary>Pops the given modal page, or the top one when page is null.</summary>
        internal Page PopModal(Page page)
        {
            if (ModalStackInternal.Count == 0) throw new InvalidOperationException("PopModalAsync failed because the modal stack is empty.");
            page = page ?? ModalStackInternal[ModalStackInternal.Count - 1];
            bool wasTop = ReferenceEquals(page, TopPage);
            if (_started && wasTop) page.SendDisappearing();
            ModalStackInternal.Remove(page);
            RemoveLogicalChild(page);
            if (_started && wasTop) TopPage?.SendAppearing();
            return page;
        }
    }
}
