/*
 * Lets the user attach a new barcode to a stock card. When the page opens with a card, OnAppearing
 * reloads the card by its reference and code, fills the unit picker with the card's unit names and
 * lists the barcodes the card already has. Without a card, the barcode and save sections stay
 * hidden, so only the search by code is usable; it opens a StockCardList and drops this page from
 * the stack. Scanned values reach the barcode field through MessagingCenter messages from the two
 * camera pages, subscribed on appearing and unsubscribed on disappearing. Saving builds a barcode
 * record from the field, the card reference and the matching unit.
 */
using PriroVik.Helper;
using PriroVik.SQLiteManager.Login;
using PriroVik.Views.Camera;
using PriroVik.Worker.Stock;
using PriroVik.EntityMain.Stock;
using MobileLanguages.Language.Stock;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.Barcode
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddBarcode : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// Card passed in, replaced by the freshly loaded copy in OnAppearing and cleared in
        /// OnDisappearing, so a later appearance skips the reload.
        /// </summary>
        eStockCard _Card = null;
        /// <summary>
        /// Units of the loaded card, searched by name when saving to find the unit reference.
        /// </summary>
        List<eStockUnit> _StockUnits = null;
        IList<eStockBarcode> _BarcodeList = null;


        /// <summary>
        /// A null card means the page is used only to search for a card, so the input sections are
        /// hidden.
        /// </summary>
        public AddBarcode(eStockCard Card = null)
        {
            _Card = Card;
            InitializeComponent();
            if (_Card == null)
            {
                stackBarcode.IsVisible = false;
                stackSave.IsVisible = false;
            }
            indicator.IsBusy = false;
            indicator.IsVisible = false;
        }

        protected override async void OnAppearing()
        {
            if (_Card != null)
            {
                using (wStockManager sm = new wStockManager())
                {
                    sData.showIndicator(indicator);

                    // Only the card's reference and code are taken from the passed card; the
                    // returned card supplies units, code and name for the rest of the page.
                    eStockCard Card = await sm.GetCard(_Card.LOGICALREF, _Card.CODE, 0, null);
                    _Card = Card;
                    _StockUnits = _Card.Units;
                    if (_StockUnits != null && _StockUnits.Count > 0)
                    {
                        foreach (eStockUnit unit in _StockUnits)
                        {
                            PickerUnit.Items.Add(unit.NAME);
                        }

                        // The first unit is preselected, so saving works without the user touching
                        // the picker.
                        PickerUnit.SelectedItem = _StockUnits[0].NAME;
                    }

                    // GetBarcodes turns the indicator on but never off; it is hidden at the end of
                    // this block.
                    _BarcodeList = await GetBarcodes(_Card.LOGICALREF);

                    lblStockCode.Text = _Card.CODE;
                    lblStockName.Text = _Card.NAME;

                    if (_BarcodeList != null && _BarcodeList.Count > 0)
                    {
                        for (int i = 0; i < _BarcodeList.Count; i++)
                        {
                            // Each barcode is appended with a trailing separator, so barcodes "A"
                            // and "B" add "A - B - " to the label's existing text.
                            lblBarcodes.Text = lblBarcodes.Text + _BarcodeList[i].BARCODE + " - ";
                        }
                    }
                    else
                    {
                        lblBarcodes.Text = lngStockMessage.BarcodeNotFoundForProduct;
                    }

                    sData.hideIndicator(indicator);
                }
            }


            // The sender type and message key must both match what the camera page sends, or the
            // scanned value never reaches the field.
            MessagingCenter.Subscribe<CameraPage, string>(this, "scannerSerialKey", (CameraPage page, string barcode) =>
            {
                txtBarcode.Text = barcode;
            });


            MessagingCenter.Subscribe<ZXingCamera, string>(this, "scannerSerialKeyZXing", (ZXingCamera page, string barcode) =>
            {
                txtBarcode.Text = barcode;
            });

            base.OnAppearing();
        }

        /// <summary>
        /// Unsubscribing here keeps a hidden page from receiving scans meant for another page.
        /// </summary>
        protected override void OnDisappearing()
        {
            _Card = null;
            MessagingCenter.Unsubscribe<CameraPage, string>(this, "scannerSerialKey");
            MessagingCenter.Unsubscribe<ZXingCamera, string>(this, "scannerSerialKeyZXing");

            base.OnDisappearing();
        }


        async void btnSearchByCode_Clicked(object sender, EventArgs e)
        {
            sData.showIndicator(indicator);
            btnSearchByCode.IsEnabled = false;
            List<eStockCard> list;
            using (wStockManager ws = new wStockManager())
            {
                list = await ws.stockCardListByCode(txtSearchByCode.Text, 0);
                // A null result resets the search box and stays on this page without a message.
                if (list == null)
                {
                    btnSearchByCode.IsEnabled = true;
                    txtSearchByCode.Text = "";
                    sData.hideIndicator(indicator);
                    return;
                }
            }

            await Task.Delay(50);
            await Navigation.PushAsync(new StockCardList(5, list, 0, ""), true);

            btnSearchByCode.IsEnabled = true;

            await Task.Delay(50);
            // This page is removed by its full type name, so going back from the card list skips
            // it.
            sData.RemoveNavigationPage(Navigation, new List<string> { "PriroVik.Views.Stock.Barcode.AddBarcode" });
            sData.hideIndicator(indicator);
        }

        async Task<IList<eStockBarcode>> GetBarcodes(int ItemCode)
        {
            indicator.IsBusy = true;
            indicator.IsVisible = true;
            IList<eStockBarcode> Result = null;
            using (wStockManager ws = new wStockManager())
            {
                Result = await ws.BarcodeList(ItemCode);
            }

            return Result;
        }

        async void TapCamera_Tapped(object sender, EventArgs e)
        {
            await Task.Delay(10);
            sData.showIndicator(indicator);
            imgCamera.IsEnabled = false;

            // If camera permission is not granted, the control is re-enabled and the tap ends
            // silently.
            PermissionStatus status = await CheckPermission.Check(new Permissions.Camera());
            if (status != PermissionStatus.Granted)
            {
                sData.hideIndicator(indicator);
                imgCamera.IsEnabled = true;
                return;
            }

            using (PrinterManager ps = new PrinterManager())
            {
                // The stored settings choose the scanner page; both scanners send their result
                // back through the messages subscribed in OnAppearing.
                var Settings = ps.Get();
                if (Settings == null)
                {
                    sData.hideIndicator(indicator);
                    imgCamera.IsEnabled = true;
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Settings.lngSettingsMessage.CameraSettingsNotFound, MobileLanguages.Language.Common.lngCommon.OK);
                    return;
                }

                if (Settings.UseOtherCamera)
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new ZXingCamera());
                }
                else
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new CameraPage(false, -1, 0d));
                }
            }

            imgCamera.IsEnabled = true;
            sData.hideIndicator(indicator);
        }

        async void btnSaveBarcode_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtBarcode.Text))
            {
                sData.ShortMessage(lngStockMessage.BarcodeCodeNotEmptyMessage);
                return;
            }

            // A missing selection becomes an empty string and is rejected by the check below.
            String PickerText = PickerUnit.SelectedItem == null ? "" : PickerUnit.SelectedItem.ToString();
            if (String.IsNullOrWhiteSpace(PickerText))
            {
                sData.ShortMessage(lngStockMessage.UnitCodeNotEmptyMessage);
                return;
            }

            using (wStockManager w = new wStockManager())
            {
                sData.showIndicator(indicator);
                eStockBarcode sb = new eStockBarcode();
                sb.BARCODE = txtBarcode.Text;
                sb.ITEMREF = _Card.LOGICALREF;
                // The unit is matched by display name, taking the first unit with that name; if
                // none matches, UNITLINEREF keeps its default.
                eStockUnit su = (_StockUnits == null) ? null : _StockUnits.FirstOrDefault(f => f.NAME == PickerText);

                if (su != null) sb.UNITLINEREF = su.UOMREF;

                var Result = await w.SaveBarcode(sb);
                // On success the input sections are hidden before the page is removed from the
                // stack, so the same barcode cannot be submitted twice.
                if (Result.IsSucceeded)
                {
                    stackBarcode.IsVisible = false;
                    stackSave.IsVisible = false;
                    await Task.Delay(50);
                    sData.ShortMessage(Result.Message);
                    sData.RemoveNavigationPage(Navigation, new List<string> { "PriroVik.Views.Stock.Barcode.AddBarcode" });
                }
                else
                {
                    // Failures keep the page and its input, so the user can correct the entry and
                    // retry.
                    sData.LongMessage(Result.Message);
                }

                sData.hideIndicator(indicator);
            }
        }
    }
}
