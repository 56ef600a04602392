// Stands in for Xamarin.Forms: the alert and action sheet dialogs, kept as pending requests until someone answers them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.Internals
{
    public enum DialogKind { Alert, ActionSheet }

    /// <summary>One open dialog: its texts and the means to answer it.</summary>
    public sealed class DialogRequest
    {
        readonly TaskCompletionSource<string> _tcs = new TaskCompletionSource<string>();

        internal DialogRequest() { }

        public DialogKind Kind { get; internal set; }
        public Page Page { get; internal set; }
        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public string Accept { get; internal set; }
        public string Cancel { get; internal set; }
        public string Destruction { get; internal set; }
        public IReadOnlyList<string> Buttons { get; internal set; } = new string[0];

        public bool IsAnswered => _tcs.Task.IsCompleted;
        public string Result => _tcs.Task.IsCompleted ? _tcs.Task.Result : null;

        /// <summary>The answer as text: the chosen button.</summary>
        public Task<string> Task => _tcs.Task;

        /// <summary>The choices a user can make, in the order they are shown.</summary>
        public IReadOnlyList<string> Choices
        {
            get
            {
                var list = new List<string>();
                if (Kind == DialogKind.ActionSheet)
                {
                    if (Destruction != null) list.Add(Destruction);
                    list.AddRange(Buttons.Where(b => b != null));
                    if (Cancel != null) list.Add(Cancel);
                }
                else
                {
                    if (Accept != null) list.Add(Accept);
                    if (Cancel != null) list.Add(Cancel);
                }
                return list;
            }
        }

        /// <summary>Answers with a button's text. False when the text is no choice of this dialog.</summary>
        public bool Answer(string text)
        {
            if (IsAnswered) return false;
            var choice = Choices.FirstOrDefault(c => string.Equals(c, text, StringComparison.Ordinal))
                         ?? Choices.FirstOrDefault(c => string.Equals(c?.Trim(), text?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (choice == null)
            {
                if (Kind == DialogKind.Alert && Accept == null) return Complete(Cancel);
                return false;
            }
            return Complete(choice);
        }

        /// <summary>Closes the dialog the way the back key does: no choice.</summary>
        public bool Dismiss()
        {
            if (IsAnswered) return false;
            return Complete(Cancel);
        }

        bool Complete(string result)
        {
            DialogRequests.Remove(this);
            _tcs.TrySetResult(result);
            DialogRequests.RaiseAnswered(this);
            return true;
        }

        public override string ToString()
        {
            var parts = new List<string> { Kind.ToString() };
            if (!string.IsNullOrEmpty(Title)) parts.Add(Title);
            if (!string.IsNullOrEmpty(Message)) parts.Add(Message);
            parts.Add("[" + string.Join("] [", Choices) + "]");
            return string.Join(" | ", parts);
        }
    }

    /// <summary>The dialogs the app has opened and nobody has answered yet (oldest first).</summary>
    public static class DialogRequests
    {
        static readonly object Gate = new object();
        static readonly List<DialogRequest> PendingList = new List<DialogRequest>();

        public static event Action<DialogRequest> Opened;
        public static event Action<DialogRequest> Answered;

        public static IReadOnlyList<DialogRequest> Pending
        {
            get { lock (Gate) return PendingList.ToArray(); }
        }

        /// <summary>The dialog on top (the last one opened), or null.</summary>
        public static DialogRequest Current
        {
            get { lock (Gate) return PendingList.LastOrDefault(); }
        }

        /// <summary>Opens a dialog (also for other dialog libraries); it stays pending until answered.</summary>
        public static DialogRequest Open(DialogKind kind, string title, string message, string accept, string cancel, string destruction = null, IEnumerable<string> buttons = null) =>
            Open(kind, null, title, message, accept, cancel, destruction, buttons?.ToArray());

        /// <summary>Something shown without waiting for an answer (a toast, a snackbar, a print): whoever plays the device writes it out.</summary>
        public static event Action<string, string> Notice;

        public static void Notify(string kind, string text) => Notice?.Invoke(kind, text);

        internal static DialogRequest Open(DialogKind kind, Page page, string title, string message, string accept, string cancel, string destruction, string[] buttons)
        {
            var request = new DialogRequest
            {
                Kind = kind,
                Page = page,
                Title = title,
                Message = message,
                Accept = accept,
                Cancel = cancel,
                Destruction = destruction,
                Buttons = buttons ?? new string[0],
            };
            lock (Gate) PendingList.Add(request);
            Opened?.Invoke(request);
            return request;
        }

        internal static void Remove(DialogRequest request)
        {
            lock (Gate) PendingList.Remove(request);
        }

        internal static void RaiseAnswered(DialogRequest request) => Answered?.Invoke(request);

        /// <summary>Forgets every pending dialog without answering it (a new run of the app).</summary>
        public static void Clear()
        {
            lock (Gate) PendingList.Clear();
        }
    }
}
