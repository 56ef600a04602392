/*
 * Lets the user view and save printer and camera preferences as one stored settings record. When
 * the page appears, it reads the record through PrinterManager and fills the segment controls,
 * labels, text fields and switches with its values. Tapping the select-printer image checks
 * Bluetooth and offers to enable it. It then loads the Bluetooth manager's device list into a
 * picker and keeps that list in _DeviceList, so a picked index maps back to a device. Saving calls
 * Delete and then inserts a new record built from the current controls, and layout padding is
 * recomputed on each size change.
 */
using System;
using System.Collections.Generic;
using PriroVik.Helper;
using PriroVik.Helper.BluetoothManager;
using PriroVik.Model;
using PriroVik.Model.LocalDB;
using PriroVik.SQLiteManager.Login;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using PriroVik.Worker.Bluetooth;

namespace PriroVik.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrinterSettingsPage : ContentPage
    {
        /// <summary>
        /// Devices last shown in the picker. Picker indexes match this list because items are added
        /// in the same order. It stays null until the select-printer image is tapped.
        /// </summary>
        List<eBlutoothDevice> _DeviceList;
        /// <summary>
        /// Fills both segment controls with localized labels and selects the first segment; stored
        /// values are applied later in OnAppearing.
        /// </summary>
        public PrinterSettingsPage()
        {
            InitializeComponent();
            Title = MobileLanguages.Language.Settings.lngSettings.PrinterSettings;

            #region Printer Type

            // Order matters: index 0 is read and written as "Local", and any other index as
            // "Mobil".
            var lstPrinterType = new List<string>()
            {
                MobileLanguages.Language.Settings.lngSettings.LocalPrinter,
                MobileLanguages.Language.Settings.lngSettings.MobilePrinter
            };
            this.SegPrinterTypeControl.ItemsSource = lstPrinterType;
            this.SegPrinterTypeControl.VisibleSegmentsCount = lstPrinterType.Count;
            this.SegPrinterTypeControl.SelectedIndex = 0;

            // Indexes 0, 1 and 2 map to the stored strings "DotMatrix", "Lazer" and "Wifi" when
            // loading and saving.
            lstPrinterType = new List<string>()
            {
                MobileLanguages.Language.Settings.lngSettings.DotMatrixPrinter,
                MobileLanguages.Language.Settings.lngSettings.TermalPrinter,
                MobileLanguages.Language.Settings.lngSettings.WifiPrinter
            };
            this.SegBtPrinterTypeControl.ItemsSource = lstPrinterType;
            this.SegBtPrinterTypeControl.VisibleSegmentsCount = lstPrinterType.Count;
            this.SegBtPrinterTypeControl.SelectedIndex = 0;
            #endregion
        }

        protected override void OnAppearing()
        {
            // Resets the selector first, so the first segment shows when no record exists; a
            // stored record then overrides it.
            this.SegPrinterTypeControl.SelectedIndex = 0;
            GetPrinterSettings();

        }

        private void GetPrinterSettings()
        {
            using (PrinterManager db = new PrinterManager())
            {
                PrinterSettings pSettings = db.Get();
                if (pSettings != null)
                {
                    // Any stored value other than "Local" selects index 1.
                    SegPrinterTypeControl.SelectedIndex = pSettings.PrinterType == "Local" ? 0 : 1;
                    // Any value other than "DotMatrix" or "Lazer", null included, selects index 2.
                    SegBtPrinterTypeControl.SelectedIndex = pSettings.BluetoothType == "DotMatrix" ? 0 : pSettings.BluetoothType == "Lazer" ? 1 : 2;

                    // The details block is shown only when a printer name was stored; the MAC
                    // label is filled without a check of its own.
                    if (!string.IsNullOrWhiteSpace(pSettings.BtPrinterName))
                    {
                        stackBluetooth.IsVisible = true;
                        lblPrinterName.Text = pSettings.BtPrinterName;
                        lblPrinterMacAddress.Text = pSettings.BtPrinterMacAddress;
                    }
                    else
                    {
                        stackBluetooth.IsVisible = false;
                    }

                    // Numbers are shown as text here and parsed back on save, so invalid edits
                    // become 0 when saved.
                    txtDefaultZoom.Text = pSettings.CameraZoom.ToString();
                    txtZoomIncrement.Text = pSettings.ZoomIncrement.ToString();
                    swFlash.IsToggled = pSettings.IsExistFlash;
                    swVibrate.IsToggled = pSettings.IsExistVibrate;
                    swCompatibilityMode.IsToggled = pSettings.IsExistCompatibilityMode;

                    txtIPAddress.Text = pSettings.IpAddress;
                    txtPortNumber.Text = pSettings.PortNumber.ToString();
                    swUseAlternativeCamera.IsToggled = pSettings.UseOtherCamera;
                }
            }
        }

        private void SegBtPrinterTypeControl_ValueChanged(object sender, EventArgs e)
        {
            var selectedIndex = SegBtPrinterTypeControl.SelectedIndex;
        }

        private void SegPrinterTypeControl_ValueChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Shows the device picker when Bluetooth is on, or offers to turn it on.
        /// </summary>
        private async void imgSelectPrinter_Tapped(object sender, EventArgs e)
        {
            using (BluetoothManager bm = new BluetoothManager())
            {
                // If Bluetooth is off, the handler returns after the prompt whether or not
                // enabling worked, so the user must tap again to list devices.
                var r = await bm.isBluetoothEnabled();
                if (!r.IsSucceeded)
                {
                    var confirm = await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.BuleutoothNotActive, MobileLanguages.Language.Common.lngCommon.Activate, MobileLanguages.Language.Common.lngCommon.Cancel);
                    if (confirm)
                    {
                        bm.EnableBuletooth(out r);
                        if (!r.IsSucceeded)
                        {
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.BuleutoothCannotBeActivated, MobileLanguages.Language.Common.lngCommon.OK);
                        }
                    }
                    return;
                }
                // The field is replaced before the result is checked, so a failed call still
                // overwrites the earlier list.
                _DeviceList = bm.DeviceList(out r);
                if (r.IsSucceeded)
                {
                    if (_DeviceList != null && _DeviceList.Count > 0)
                    {
                        // Clearing first keeps picker items aligned with _DeviceList indexes.
                        PickerBuletoothPrinter.Items.Clear();
                        foreach (var item in _DeviceList)
                        {
                            PickerBuletoothPrinter.Items.Add(item.Name);
                        }
                        // Focusing the picker opens its selection list; the call is queued on the
                        // main thread.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            PickerBuletoothPrinter.Focus();
                        });
                    }
                    else
                    {
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Info, MobileLanguages.Language.Common.lngCommon.BuleutoothCannotFound, MobileLanguages.Language.Common.lngCommon.OK);
                    }
                }
                else
                {
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Info, MobileLanguages.Language.Common.lngCommon.BuleutoothCannotFound, MobileLanguages.Language.Common.lngCommon.OK);
                }

            }
        }

        private void PickerBuletoothPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means nothing is selected, so no list entry is read then.
            if (PickerBuletoothPrinter.SelectedIndex != -1)
            {
                eBlutoothDevice device = _DeviceList[PickerBuletoothPrinter.SelectedIndex];
                if (device != null)
                {
                    stackBluetooth.IsVisible = true;
                    lblPrinterName.Text = device.Name;
                    lblPrinterMacAddress.Text = device.MacAddress;
                }
                else
                {
                    stackBluetooth.IsVisible = false;
                }

            }
        }

        private async void btnSavePrinterSettings_Tapped(object sender, EventArgs e)
        {
            using (PrinterManager pm = new PrinterManager())
            {
                // Settings are replaced rather than updated. A delete count of 0 or more,
                // including 0 when no record existed, lets the save continue; a negative result
                // ends the handler with no message.
                var deleteResult = pm.Delete();
                if (deleteResult >= 0)
                {
                    PrinterSettings printerSettings = new PrinterSettings();
                    printerSettings.PrinterType = SegPrinterTypeControl.SelectedIndex == 0 ? "Local" : "Mobil";
                    printerSettings.BluetoothType = SegBtPrinterTypeControl.SelectedIndex == 0 ? "DotMatrix" : (SegBtPrinterTypeControl.SelectedIndex == 1 ? "Lazer" : "Wifi");
                    // Name and MAC come from the labels, so they keep the loaded values unless a
                    // new device was picked.
                    printerSettings.BtPrinterName = lblPrinterName.Text;
                    printerSettings.BtPrinterMacAddress = lblPrinterMacAddress.Text;

                    try
                    {
                        // Spaces are removed. An empty port field gives 9100, but a non-numeric
                        // port or a null IP text throws. In that case both IP and port fall back
                        // to fixed defaults, so port text "abc" also discards the typed IP.
                        printerSettings.IpAddress = txtIPAddress.Text.Replace(" ", "").Trim();
                        printerSettings.PortNumber = string.IsNullOrWhiteSpace(txtPortNumber.Text) ? 9100 : Convert.ToInt32(txtPortNumber.Text);
                    }
                    catch (Exception)
                    {
                        printerSettings.IpAddress = "192.168.123.100";
                        printerSettings.PortNumber = 9100;
                    }

                    // TryParse sets the value to 0 on failure, so blank or invalid zoom text is
                    // stored as 0.
                    var dz = 0D;
                    var zoom = 0D;
                    Double.TryParse(txtDefaultZoom.Text, out dz);
                    Double.TryParse(txtZoomIncrement.Text, out zoom);

                    printerSettings.CameraZoom = dz;
                    printerSettings.ZoomIncrement = zoom;
                    printerSettings.IsExistFlash = swFlash.IsToggled;
                    printerSettings.IsExistVibrate = swVibrate.IsToggled;
                    printerSettings.IsExistCompatibilityMode = swCompatibilityMode.IsToggled;
                    // The alternative-camera option is kept only on Android; every other platform
                    // stores false.
                    if (Device.RuntimePlatform == Device.Android)
                        printerSettings.UseOtherCamera = swUseAlternativeCamera.IsToggled;
                    else
                        printerSettings.UseOtherCamera = false;

                    var insertResult = pm.Insert(printerSettings);
                    // Success is judged by a positive insert count; otherwise an error alert is
                    // shown.
                    if (insertResult > 0)
                    {
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                        return;
                    }

                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.OperationErrorMessage, MobileLanguages.Language.Common.lngCommon.OK);
                }
            }
        }

        /// <summary>
        /// Pads the two printer-type stacks horizontally to center their content. A tablet wider
        /// than 500 holds content to 500 units, so width 800 gives (800-500)/2 = 150 on each side.
        /// Narrower tablets and portrait phones use 10% of the width, and landscape phones use 20%,
        /// so width 640 gives 128.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                var pw = 0D;

                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        pw = (width - 500) / 2;
                        this.stackPrinterType.Padding = new Thickness(pw, 5, pw, 2);
                        this.stackBluetoothPrinterType.Padding = new Thickness(pw, 0, pw, 15);
                    }
                    else
                    {

                        pw = (width * 10) / 100;
                        this.stackPrinterType.Padding = new Thickness(pw, 0, pw, 2);
                        this.stackBluetoothPrinterType.Padding = new Thickness(pw, 0, pw, 15);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        pw = (width * 10) / 100;
                        this.stackPrinterType.Padding = new Thickness(pw, 0, pw, 2);
                        this.stackBluetoothPrinterType.Padding = new Thickness(pw, 0, pw, 15);
                    }
                    else
                    {
                        pw = (width * 20) / 100;
                        this.stackPrinterType.Padding = new Thickness(pw, 5, pw, 2);
                        this.stackBluetoothPrinterType.Padding = new Thickness(pw, 0, pw, 15);
                    }
                }

                // Other idioms keep their padding unchanged but still reach the base call.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {

            }
        }
    }
}
