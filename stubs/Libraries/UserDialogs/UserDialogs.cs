// Stand-in for Acr.UserDialogs (UserDialogs.Instance, IUserDialogs, IProgressDialog, MaskType): alerts and confirmations open the app's own dialogs (the device answers them); loading and progress are kept as state.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Acr.UserDialogs
{
    public enum MaskType { None, Clear, Black, Gradient }

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }
        int PercentComplete { get; set; }
        bool IsShowing { get; }
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
        IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);
    }

    public class ProgressDialog : IProgressDialog
    {
        readonly UserDialogsImplementation owner;

        internal ProgressDialog(UserDialogsImplementation owner, string title, bool isLoading)
        {
            this.owner = owner;
            Title = title;
            IsLoading = isLoading;
        }

        public string Title { get; set; }
        public int PercentComplete { get; set; }
        public bool IsShowing { get; private set; }

        /// <summary>A loading spinner (ShowLoading) rather than a progress dialog.</summary>
        public bool IsLoading { get; }

        internal void Show()
        {
            IsShowing = true;
            owner.Current = this;
        }

        internal void Hide()
        {
            IsShowing = false;
            if (owner.Current == this) owner.Current = null;
        }

        public void Dispose() => Hide();
    }

    public class UserDialogsImplementation : IUserDialogs
    {
        /// <summary>The loading spinner or progress dialog on screen (null when none).</summary>
        public ProgressDialog Current { get; internal set; }

        /// <summary>Opens an alert the device answers (Xamarin.Forms.Internals.DialogRequests); the call does not wait.</summary>
        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            DialogRequests.Open(DialogKind.Alert, title, message, null, okText ?? "OK");
            return new Closed();
        }

        /// <summary>Opens a confirmation the device answers: true when it chose the OK button.</summary>
        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            string ok = okText ?? "OK";
            var request = DialogRequests.Open(DialogKind.Alert, title, message, ok, cancelText ?? "Cancel");
            return await request.Task == ok;
        }

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            Current?.Hide();
            new ProgressDialog(this, title, true).Show();
        }

        public void HideLoading()
        {
            if (Current != null && Current.IsLoading) Current.Hide();
        }

        public IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            var dialog = new ProgressDialog(this, title, false);
            if (show) dialog.Show();
            return dialog;
        }

        sealed class Closed : IDisposable { public void Dispose() { } }
    }

    public static class UserDialogs
    {
        static readonly IUserDialogs instance = new UserDialogsImplementation();

        public static IUserDialogs Instance => instance;

        /// <summary>The platform hands its activity (an Android Activity on the phone); the stand-in needs none of it.</summary>
        public static void Init(object activity) { }
    }
}
