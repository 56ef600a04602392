// Stands in for Xamarin.Forms: Device (platform "Android", phone idiom, named sizes, main-thread queue) and the UI loop behind it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public enum TargetPlatform { Other, iOS, Android, WinPhone, Windows }

    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";

        /// <summary>
        /// RuntimePlatform is fixed to Android in this stub, and OS below likewise, whereas
        /// Xamarin.Forms reports the platform the app actually runs on.
        /// </summary>
        public static string RuntimePlatform => Android;
        /// <summary>
        /// Idiom has a public setter here and starts as Phone, while in Xamarin.Forms the platform
        /// sets it and app code cannot.
        /// </summary>
        public static TargetIdiom Idiom { get; set; } = TargetIdiom.Phone;
        public static TargetPlatform OS => TargetPlatform.Android;
        /// <summary>
        /// Here this follows UiLoop: until UiLoop.Install has run, every thread counts as the UI
        /// thread, so the answer is false; Xamarin.Forms asks the platform instead.
        /// </summary>
        public static bool IsInvokeRequired => !UiLoop.IsUiThread;

        /// <summary>
        /// The action runs only when some code pumps UiLoop (RunOnce, RunUntilIdle, RunFor or
        /// RunUntil), unlike Xamarin.Forms, where the platform's main thread runs it without being
        /// driven.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) => UiLoop.Post(action);


        public static double GetNamedSize(NamedSize size, Element targetElement) => GetNamedSize(size, targetElement?.GetType());
        public static double GetNamedSize(NamedSize size, Type targetElementType) => GetNamedSize(size, targetElementType, false);

        /// <summary>
        /// Fixed sizes for every platform: targetElementType and useOldSizes are ignored in this
        /// stub, whereas Xamarin.Forms asks the platform, so real sizes differ by device and
        /// element.
        /// </summary>
        public static double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Default: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 14;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public static T OnPlatform<T>(T iOS, T Android, T WinPhone) => Android;

        public static void OnPlatform(Action iOS = null, Action Android = null, Action WinPhone = null, Action Default = null)
        {
            if (Android != null) Android();
            else Default?.Invoke();
        }
    }

    [ContentProperty(nameof(Platforms))]
    public class OnPlatform<T>
    {
        public IList<On> Platforms { get; } = new List<On>();
        public T Default { get; set; }
        public T iOS { get; set; }
        public T Android { get; set; }

        public static implicit operator T(OnPlatform<T> onPlatform)
        {
            foreach (var on in onPlatform.Platforms)
                if (on.Platform != null && on.Platform.Contains(Device.RuntimePlatform))
                    return (T)BindableObject.ConvertTo(on.Value, typeof(T));
            return onPlatform.Android != null && !Equals(onPlatform.Android, default(T)) ? onPlatform.Android : onPlatform.Default;
        }
    }

    [ContentProperty(nameof(Value))]
    public sealed class On
    {
        public IList<string> Platform { get; set; }
        public object Value { get; set; }
    }

    public sealed class OnIdiom<T>
    {
        public T Phone { get; set; }
        public T Tablet { get; set; }
        public T Default { get; set; }

        public static implicit operator T(OnIdiom<T> onIdiom)
        {
            switch (Device.Idiom)
            {
                case TargetIdiom.Tablet: return onIdiom.Tablet;
                default: return onIdiom.Phone;
            }
        }
    }
}

namespace Xamarin.Forms.Internals
{
    /// <summary>The one UI loop: main-thread work queues here; whoever plays the device pumps it.</summary>
    public static class UiLoop
    {
        sealed class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => UiLoop.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsUiThread) d(state);
                else InvokeOnMainThreadAndWait(() => d(state));
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        static readonly object Gate = new object();
        static readonly Queue<Action> Queue = new Queue<Action>();
        static readonly AutoResetEvent Signal = new AutoResetEvent(false);
        static int _uiThreadId = -1;

        public static SynchronizationContext Context { get; } = new LoopContext();

        /// <summary>Raised when work on the loop throws; without a handler the exception goes to the pumping caller.</summary>
        public static event Action<Exception> UnhandledException;

        public static bool IsUiThread => _uiThreadId == -1 || Thread.CurrentThread.ManagedThreadId == _uiThreadId;

        /// <summary>Makes the calling thread the UI thread, with the loop as its synchronisation context.</summary>
        public static void Install()
        {
            _uiThreadId = Thread.CurrentThread.ManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(Context);
        }

        public static void Post(Action action)
        {
            if (action == null) return;
            lock (Gate) Queue.Enqueue(action);
            Signal.Set();
        }

        static void InvokeOnMainThreadAndWait(Action action)
        {
            using (var done = new ManualResetEventSlim(false))
            {
                Post(() => { try { action(); } finally { done.Set(); } });
                done.Wait();
            }
        }

        /// <summary>Runs one queued action; false when there was nothing to do now.</summary>
        public static bool RunOnce()
        {
            Action action = null;
            lock (Gate)
            {
                if (Queue.Count > 0) action = Queue.Dequeue();
            }
            if (action == null) return false;
            var previous = SynchronizationContext.Current;
            if (previous != Context) SynchronizationContext.SetSynchronizationContext(Context);
            try
            {
                action();
            }
            catch (Exception ex)
            {
                var handler = UnhandledException;
                if (handler == null) throw;
                handler(ex);
            }
            finally
            {
                if (previous != Context) SynchronizationContext.SetSynchronizationContext(previous);
            }
            return true;
        }

        /// <summary>Runs queued work until nothing is left to do now; then waits quietMs for late work (e.g. from other threads) before giving up.</summary>
        public static int RunUntilIdle(int quietMs = 0)
        {
            int count = 0;
            while (true)
            {
                while (RunOnce()) count++;
                if (quietMs <= 0) return count;
                if (!Signal.WaitOne(quietMs)) 
                {
                    if (!RunOnce()) return count;
                    count++;
                }
            }
        }

        /// <summary>Pumps the loop for the given time.</summary>
        public static void RunFor(TimeSpan duration)
        {
            var end = DateTime.UtcNow + duration;
            while (true)
            {
                while (RunOnce()) { }
                var wait = end - DateTime.UtcNow;
                if (wait <= TimeSpan.Zero) return;
                Signal.WaitOne(wait);
            }
        }

        /// <summary>Pumps the loop until the task is done or the time is up; true when it is done.</summary>
        public static bool RunUntil(Task task, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (!task.IsCompleted && DateTime.UtcNow < end)
            {
                if (!RunOnce()) Signal.WaitOne(TimeSpan.FromMilliseconds(10));
            }
            return task.IsCompleted;
        }

        /// <summary>Drops every queued action (a new run of the app).</summary>
        public static void Reset()
        {
            lock (Gate) Queue.Clear();
        }
    }

    /// <summary>What is on screen: the top modal page, else the main page, opened down to the page the user sees.</summary>
    public static class Screen
    {
        public static double Width { get; set; } = 360;
        public static double Height { get; set; } = 640;

        public static Page RootPage
        {
            get
            {
                var app = Application.Current;
                if (app == null) return null;
                return app.ModalStackInternal.LastOrDefault() ?? app.MainPage;
            }
        }

        public static Page CurrentPage => Leaf(RootPage);

        public static Page Leaf(Page page)
        {
            while (page != null)
            {
                Page next;
                switch (page)
                {
                    case NavigationPage np: next = np.CurrentPage; break;
                    case MasterDetailPage md: next = md.IsPresented ? md.Master : md.Detail; break;
                    case TabbedPage tp: next = tp.CurrentPage; break;
                    case CarouselPage cp: next = cp.CurrentPage; break;
                    default: next = null; break;
                }
                if (next == null) return page;
                page = next;
            }
            return null;
        }

        /// <summary>The back key: the top page handles it or it goes nowhere; true when handled.</summary>
        public static bool SendBackButtonPressed()
        {
            var root = RootPage;
            return root != null && root.SendBackButtonPressed();
        }
    }
}
