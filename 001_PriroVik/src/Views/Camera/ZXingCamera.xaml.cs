/*
 * Shows a popup with a ZXing scanner view. The first non-blank result stops scanning and sends the
 * text through MessagingCenter under "scannerSerialKeyZXing", with ZXingCamera as the sender type.
 * The popup then closes itself. The close icon stops scanning and closes without sending anything.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Camera
{
    /// <summary>
    /// ZXing ile barkod okuyucu (alternatif kamera): okunan kodu "scannerSerialKeyZXing" mesajıyla gönderir ve kapanır.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZXingCamera : PopupPage
    {
        /// <summary>
        /// Set before the main-thread dispatch, so any further results that arrive before the popup
        /// closes are dropped and the message is sent only once.
        /// </summary>
        bool _isScanned;

        public ZXingCamera()
        {
            InitializeComponent();
        }

        #region [ Event Methods ]
        private void scannerView_OnScanResult(ZXing.Result result)
        {
            if (_isScanned || result == null || string.IsNullOrWhiteSpace(result.Text))
                return;

            _isScanned = true;
            // The result callback may run off the UI thread, so stopping the scanner, sending the
            // message and navigating are moved to the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                scannerView.IsScanning = false;
                MessagingCenter.Send<ZXingCamera, string>(this, "scannerSerialKeyZXing", result.Text);
                await Navigation.PopPopupAsync();
            });
        }

        private async void imgCloseCamera_Tapped(object sender, EventArgs e)
        {
            scannerView.IsScanning = false;
            await Navigation.PopPopupAsync();
        }
        #endregion
    }
}
