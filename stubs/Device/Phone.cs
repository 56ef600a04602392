// The device program: a phone that starts PriroVik.Android's launcher activity and acts on the screen as typed commands say.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Activity = Android.App.Activity;
using ActivityAttribute = Android.App.ActivityAttribute;
using Instrumentation = Android.App.Instrumentation;
using Android.Bluetooth;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PriroVik.Device
{
    /// <summary>
    /// One phone running the app in this process. Start(dataFolder) launches the app; Run(command) acts on the screen,
    /// runs the UI loop until idle and returns what was written meanwhile (the command's answer, alerts, toasts, prints, errors).
    /// The app's state is static (Application.Current, DependencyService, the UI loop): one phone at a time.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        public const string DataFolderVariable = "PRIROVIK_DATA";
        public const string PrinterName = "BT Printer";
        public const string PrinterAddress = "00:00:00:00:00:01";

        static Phone current;

        readonly object gate = new object();
        readonly StringBuilder output = new StringBuilder();
        readonly ScreenReader screen = new ScreenReader();
        BluetoothDevice printer;
        Page lastTop;

        /// <summary>The folder the app keeps its data in (PCLStorage LocalStorage, Context.FilesDir, pictures).</summary>
        public string DataFolder { get; private set; }

        /// <summary>How long the UI loop must stay quiet (no work, no HTTP call under way) before a command is done.</summary>
        public int QuietMilliseconds { get; set; } = 400;

        /// <summary>The longest a command waits for the app to become idle.</summary>
        public TimeSpan CommandTimeout { get; set; } = TimeSpan.FromSeconds(120);

        /// <summary>The longest a command waits while the screen shows a busy sign (loading, busy indicator) and no HTTP call is under way.</summary>
        public TimeSpan BusyTimeout { get; set; } = TimeSpan.FromSeconds(15);

        /// <summary>True after the quit command.</summary>
        public bool HasQuit { get; private set; }

        /// <summary>Everything the Bluetooth printer received, as text, one entry a print.</summary>
        public List<string> Prints { get; } = new List<string>();

        /// <summary>The page on top: the top popup, else the top modal page, else the current page (opened down to the leaf).</summary>
        public Page TopPage => ScreenReader.TopPage();

        /// <summary>Starts the app as the phone's launcher does: the [Activity(MainLauncher = true)] class of PriroVik.Android,
        /// then its OnCreate (SplashActivity, which starts MainActivity, which loads App). Returns what was written meanwhile.</summary>
        public string Start(string dataFolder)
        {
            if (string.IsNullOrWhiteSpace(dataFolder)) throw new ArgumentException("a data folder is needed", nameof(dataFolder));
            if (current != null && current != this) current.Dispose();
            current = this;

            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            PCLStorage.FileSystem.LocalStoragePath = DataFolder;
            Plugin.Media.MediaImplementation.PictureFolder = Path.Combine(DataFolder, "pictures");
            // the places the phone's map knows (reverse geocoding of "gps LAT LON" gives the nearest within 50 km)
            if (Xamarin.Essentials.Geocoding.KnownPlacemarks.Count == 0)
                foreach (var p in new[] { new[] { "40.9900", "29.0300", "Caferağa", "Moda Caddesi No:1", "Kadıköy", "İstanbul" },
                                          new[] { "38.4700", "27.2200", "Kazımdirik", "Mustafa Kemal Caddesi No:10", "Bornova", "İzmir" },
                                          new[] { "39.9100", "32.8500", "Kızılay", "Atatürk Bulvarı No:5", "Çankaya", "Ankara" } })
                    Xamarin.Essentials.Geocoding.KnownPlacemarks.Add(new Xamarin.Essentials.Placemark
                    {
                        Location = new Xamarin.Essentials.Location(double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p[1], CultureInfo.InvariantCulture)),
                        CountryName = "Türkiye", SubLocality = p[2], Thoroughfare = p[3], Locality = p[4], SubAdminArea = p[4], AdminArea = p[5],
                    });

            UiLoop.Reset();
            MessagingCenter.Reset();
            DialogRequests.Clear();
            var popups = PopupNavigation.Instance.PopupStack;
            for (int i = popups.Count - 1; i >= 0; i--)
                PopupNavigation.Instance.RemovePageAsync(popups[i]);
            UiLoop.Install();
            HttpWatch.Install();

            DialogRequests.Opened += OnDialogOpened;
            DialogRequests.Notice += OnNotice;
            UiLoop.UnhandledException += OnLoopException;
            TaskScheduler_Unobserved(true);

            var adapter = BluetoothAdapter.DefaultAdapter;
            adapter.BondedDevices.Clear();
            printer = new BluetoothDevice(PrinterName, PrinterAddress);
            printer.Received += OnPrinterReceived;
            adapter.BondedDevices.Add(printer);

            var launcher = LauncherActivity();
            Write("starting " + launcher.FullName);
            var instrumentation = new Instrumentation();
            var activity = instrumentation.NewActivity(launcher);
            instrumentation.CallActivityOnCreate(activity, null);

            // SplashActivity starts MainActivity from the thread pool after a short sleep: wait until the app has its main page.
            var end = DateTime.UtcNow + TimeSpan.FromSeconds(60);
            while (Application.Current?.MainPage == null && DateTime.UtcNow < end)
                UiLoop.RunFor(TimeSpan.FromMilliseconds(50));
            if (Application.Current?.MainPage == null)
                Write("(the app did not load: no main page)");
            Settle();
            return TakeOutput();
        }

        /// <summary>Runs one typed command, then the UI loop until idle; returns what was written meanwhile.</summary>
        public string Run(string command)
        {
            UiLoop.Install();
            command = (command ?? "").Trim();
            if (command.Length == 0 || command.StartsWith("#", StringComparison.Ordinal)) return TakeOutput();
            try
            {
                Execute(command);
            }
            catch (Exception ex)
            {
                Write("[error] " + Describe(ex));
            }
            if (!HasQuit) Settle();
            return TakeOutput();
        }

        void Execute(string command)
        {
            var verb = Commands.Verb(command, out var rest);
            switch (verb)
            {
                case "show": Write(screen.Show()); break;
                case "tree": Write(screen.Tree()); break;
                case "type": Write(screen.Type(rest)); break;
                case "enter": Write(screen.Enter(rest)); break;
                case "tap": Write(screen.Tap(rest)); break;
                case "toggle": Write(screen.Toggle(rest)); break;
                case "pick": Write(screen.Pick(rest)); break;
                case "date": Write(screen.Date(rest)); break;
                case "item": Write(screen.Item(rest)); break;
                case "answer": Write(Answer(rest)); break;
                case "back": Write(screen.Back()); break;
                case "scan": Write(screen.Scan(rest)); break;
                case "gps": Write(Gps(rest)); break;
                case "wait": Write(Wait(rest)); break;
                case "quit":
                case "exit":
                    HasQuit = true;
                    break;
                case "help": Write(Commands.Help); break;
                default: Write("(unknown command '" + verb + "'; help lists the commands)"); break;
            }
        }

        static string Answer(string text)
        {
            var dialog = DialogRequests.Current;
            if (dialog == null) return "(no dialog is open)";
            if (dialog.Answer(text)) return null;
            return "(no such choice: " + text + "; choices: [" + string.Join("] [", dialog.Choices) + "])";
        }

        static string Gps(string rest)
        {
            var parts = rest.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2
                || !double.TryParse(parts[0].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                || !double.TryParse(parts[1].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                return "(gps LAT LON, e.g. gps 41.0 29.0)";
            Xamarin.Essentials.Geolocation.CurrentLocation = new Xamarin.Essentials.Location(lat, lon);
            return "(location " + lat.ToString(CultureInfo.InvariantCulture) + " " + lon.ToString(CultureInfo.InvariantCulture) + ")";
        }

        string Wait(string rest)
        {
            int ms = 1000;
            if (!string.IsNullOrWhiteSpace(rest) && !int.TryParse(rest.Trim(), out ms)) return "(wait [ms])";
            UiLoop.RunFor(TimeSpan.FromMilliseconds(Math.Max(0, ms)));
            return null;
        }

        /// <summary>Runs the UI loop until nothing is queued, no HTTP call is under way, and it stayed so for QuietMilliseconds.</summary>
        public void Settle()
        {
            var start = DateTime.UtcNow;
            while (true)
            {
                UiLoop.RunUntilIdle(QuietMilliseconds);
                bool calling = HttpWatch.InFlight > 0;
                bool busy = !calling && ScreenReader.IsBusy();
                if (!calling && !busy) break;
                // a busy sign with no call under way (work on the thread pool) is waited for a shorter while
                if (DateTime.UtcNow - start >= (calling ? CommandTimeout : BusyTimeout))
                {
                    Write(calling ? "(still waiting for " + HttpWatch.InFlight + " HTTP call(s); giving up for now)" : "(still busy; giving up for now)");
                    break;
                }
                UiLoop.RunFor(TimeSpan.FromMilliseconds(50));
            }
            var top = TopPage;
            if (top != null && !ReferenceEquals(top, lastTop))
            {
                lastTop = top;
                Write("(page: " + ScreenReader.PageName(top) + ")");
            }
        }

        static Type LauncherActivity()
        {
            var assembly = typeof(PriroVik.Droid.MainActivity).Assembly;
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            var launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                                                     && t.GetCustomAttribute<ActivityAttribute>(false)?.MainLauncher == true);
            if (launcher == null) throw new InvalidOperationException("PriroVik.Android has no [Activity(MainLauncher = true)] class");
            return launcher;
        }

        void OnDialogOpened(DialogRequest dialog)
        {
            var sb = new StringBuilder();
            sb.Append(dialog.Kind == DialogKind.Alert ? "alert" : "sheet");
            if (!string.IsNullOrEmpty(dialog.Title)) sb.Append(" \"").Append(dialog.Title).Append('"');
            sb.Append(':');
            if (!string.IsNullOrEmpty(dialog.Message)) sb.Append(' ').Append(dialog.Message);
            sb.Append("  [").Append(string.Join("] [", dialog.Choices)).Append(']');
            Write(sb.ToString());
        }

        void OnNotice(string kind, string text) => Write("[" + kind + "] " + text);

        void OnLoopException(Exception ex) => Write("[error] " + Describe(ex));

        void OnPrinterReceived(object sender, byte[] data)
        {
            var text = PrintText(data);
            lock (gate) Prints.Add(text);
            Write("[print " + PrinterName + "] " + text);
        }

        /// <summary>Printer bytes as text: printable characters kept, control codes dropped, line ends kept.</summary>
        public static string PrintText(byte[] data)
        {
            var raw = Encoding.UTF8.GetString(data);
            var sb = new StringBuilder();
            foreach (var c in raw)
            {
                if (c == '\n') sb.Append('\n');
                else if (c == '\t') sb.Append(' ');
                else if (!char.IsControl(c) && c != '\uFFFD') sb.Append(c);
            }
            return sb.ToString().TrimEnd();
        }

        static void TaskScheduler_Unobserved(bool on)
        {
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException -= OnUnobserved;
            if (on) System.Threading.Tasks.TaskScheduler.UnobservedTaskException += OnUnobserved;
        }

        static void OnUnobserved(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            e.SetObserved();
            current?.Write("[error] " + Describe(e.Exception.InnerException ?? e.Exception));
        }

        internal static string Describe(Exception ex)
        {
            while ((ex is TargetInvocationException || ex is AggregateException) && ex.InnerException != null) ex = ex.InnerException;
            var where = ex.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            return ex.GetType().Name + ": " + ex.Message + (where != null ? " (" + where + ")" : "");
        }

        internal void Write(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            lock (gate) output.AppendLine(text.TrimEnd('\r', '\n'));
        }

        string TakeOutput()
        {
            lock (gate)
            {
                var text = output.ToString();
                output.Clear();
                return text;
            }
        }

        public void Dispose()
        {
            DialogRequests.Opened -= OnDialogOpened;
            DialogRequests.Notice -= OnNotice;
            UiLoop.UnhandledException -= OnLoopException;
            if (printer != null) printer.Received -= OnPrinterReceived;
            if (current == this)
            {
                TaskScheduler_Unobserved(false);
                current = null;
            }
        }
    }
}
