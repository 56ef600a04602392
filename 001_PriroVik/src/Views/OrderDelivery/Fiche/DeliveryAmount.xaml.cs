/*
 * Lets the user pick an order line of the active fiche, by typed or scanned code, and enter how
 * much of it is delivered, with serial or lot entries shown for tracked lines. Scanner pages and
 * the serial and lot selection pages report back through MessagingCenter messages, which
 * OnAppearing subscribes to and OnDisappearing removes. A search runs from SearchItemFromList,
 * which resolves the code to a stock card, to SetItem, which matches it against the fiche's lines,
 * to SetElementValue, which fills the form from the chosen line. The static _TempLine and
 * _FromManualDelivery carry the current selection between these steps and can be set before the
 * page appears; ClearElementValue resets them.
 */
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Stock;
using PriroVik.Views.Camera;
using PriroVik.Views.Stock;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using Lottie.Forms;
using MobileLanguages;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Stock;
using Plugin.SimpleAudioPlayer;
using Syncfusion.XForms.Buttons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.CustomControls;

namespace PriroVik.Views.OrderDelivery.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryAmount : mContentPage
    {
        /// <summary>
        /// The order line being edited. Because it is static, a value set before navigation is
        /// picked up by SetElementValue when the page appears. ClearElementValue sets it back to
        /// null on every search and on disappearing.
        /// </summary>
        public static eTempItemLine _TempLine = null;
        /// <summary>
        /// When true, SetElementValue starts the amount at 1 and, in scan mode, shows the amount
        /// panel instead of acting on the line itself. ClearElementValue resets it to false.
        /// </summary>
        public static bool _FromManualDelivery = false;
        private eAuthorization _Auth;
        private eGeneralSettings _General;
        private eStockCard _StockCard;
        /// <summary>
        /// Serial or lot entries of the current line, loaded from the local database or replaced by
        /// the list a selection page sends back.
        /// </summary>
        private List<eStockSerialNumber> _SerialNumbers;
        /// <summary>
        /// Units of the current stock card, used to fill the shipped-unit picker.
        /// </summary>
        private List<eStockUnit> _StockUnits;
        private PriroVik.Model.lorlarixProcess.Fiche.eTempFiche _TempFiche;
        ISimpleAudioPlayer successSound;
        ISimpleAudioPlayer errorSound;

        /// <summary>
        /// Reads the active user's authorization and general settings before the XAML is built.
        /// Loads the two feedback sounds once per page instance, so later Play calls need no file
        /// access.
        /// </summary>
        public DeliveryAmount()
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            InitializeComponent();
            IconImageSource = "searchFiche.png";
            Title = Language.Stock.lngStock.SearchProduct;
            successSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            successSound.Load(sData.GetStreamFromFile("success.wav"));

            errorSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            errorSound.Load(sData.GetStreamFromFile("error.mp3"));
        }

        protected override void OnAppearing()
        {
            // The amount field stays read-only while the form is filled and the subscriptions are
            // set up, and is made editable again at the end of this method. SetElementValue is
            // async void, so its work after the stock card lookup can finish after this flag is
            // turned back on.
            txtDeliveryAmount.IsEditable = false;
            SetElementValue();
            using (OrderDeliveryLocalDB db = new OrderDeliveryLocalDB())
            {
                // The subscriptions for serial and lot lists below are added only when the local
                // copy of the active fiche is found.
                _TempFiche = db.GetFicheLocalDB(sData.ActiveFiche.FicheID);
                // Both scanner pages send the read barcode here. It is put in the search box and
                // searched as if typed.
                MessagingCenter.Subscribe<CameraPage, string>(this, "scannerSerialKey", (page, barcode) =>
                {
                    txtSearchItem.Text = barcode;
                    SearchItemFromList();
                });

                MessagingCenter.Subscribe<ZXingCamera, string>(this, "scannerSerialKeyZXing", (page, barcode) =>
                {
                    txtSearchItem.Text = barcode;
                    SearchItemFromList();
                });

                if (sData.ActiveFiche != null)
                {
                    eActiveFiche fiche = sData.ActiveFiche;
                    if (_TempFiche != null)
                    {
                        // TRCODE 2 listens for the ForPurch selection messages and TRCODE 1 for
                        // the ForSales ones. The current line's TRACKTYPE, 2 or 1, picks the
                        // serial or the lot message. A line with another tracking type, or no
                        // line, gets no subscription.
                        if (fiche.TRCODE == 2)
                        {
                            if (_TempLine != null && _TempLine.TRACKTYPE == 2)
                            {
                                MessagingCenter.Subscribe<StockSerialNumbersForPurch, List<eStockSerialNumber>>(this, "serialNumberListForPurche", (page, listSerialNumber) =>
                                {
                                    // The purchase list is taken whole and the label lists each
                                    // CODE. The amount becomes the entry count, so 4 serials give
                                    // 4. An empty list clears the label but leaves the amount
                                    // unchanged.
                                    _SerialNumbers = listSerialNumber;
                                    lblSerialNumbers.Text = "";
                                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                    {
                                        for (int i = 0; i < _SerialNumbers.Count; i++)
                                        {
                                            lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                        }
                                        double f = _SerialNumbers.Count;
                                        txtDeliveryAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), f);
                                    }
                                });
                            }
                            else if (_TempLine != null && _TempLine.TRACKTYPE == 1)
                            {
                                MessagingCenter.Subscribe<StockLotNumbersForPurch, List<eStockSerialNumber>>(this, "lotNumberListForPurche", (page, listSerialNumber) =>
                                {
                                    _SerialNumbers = listSerialNumber;
                                    lblSerialNumbers.Text = "";
                                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                    {
                                        for (int i = 0; i < _SerialNumbers.Count; i++)
                                        {
                                            lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                        }
                                        // For lots, the amount is the sum of each entry's
                                        // DELV_AMOUNT. Entries of 2, 1.5 and 4 give 7.5, formatted
                                        // with the unit decimal places.
                                        double f = _SerialNumbers.Sum(x => x.DELV_AMOUNT);
                                        txtDeliveryAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), f);
                                    }
                                });
                            }
                        }
                        else if (fiche.TRCODE == 1)
                        {
                            if (_TempLine != null && _TempLine.TRACKTYPE == 2)
                            {
                                MessagingCenter.Subscribe<StockSerialNumbersForSales, List<eStockSerialNumber>>(this, "serialNumberListForSales", (page, listSerialNumber) =>
                                {
                                    // Sales pages send the full list with a selection flag, and
                                    // only entries with IS_SELECTED true are kept. If 5 are sent
                                    // with 2 selected, the amount is set to 2.
                                    _SerialNumbers = listSerialNumber.Where(c => c.IS_SELECTED == true).ToList();
                                    lblSerialNumbers.Text = "";
                                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                    {
                                        for (int i = 0; i < _SerialNumbers.Count; i++)
                                        {
                                            lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                        }
                                        double f = _SerialNumbers.Count;
                                        txtDeliveryAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), f);
                                    }
                                });
                            }
                            else if (_TempLine != null && _TempLine.TRACKTYPE == 1)
                            {
                                MessagingCenter.Subscribe<StockLotNumbersForSales, List<eStockSerialNumber>>(this, "lotNumberListForSales", (page, listSerialNumber) =>
                                {
                                    // Only selected lot entries are kept, and the amount is the
                                    // sum of their DELV_AMOUNT values rather than their count.
                                    _SerialNumbers = listSerialNumber.Where(c => c.IS_SELECTED == true).ToList();
                                    lblSerialNumbers.Text = "";
                                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                    {
                                        for (int i = 0; i < _SerialNumbers.Count; i++)
                                        {
                                            lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                        }
                                        double f = _SerialNumbers.Where(d => d.IS_SELECTED).Sum(d => d.DELV_AMOUNT);
                                        txtDeliveryAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), f);
                                    }
                                });
                            }
                        }
                    }
                }
            }
            txtDeliveryAmount.IsEditable = true;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Scanner subscriptions are always removed. The tracking ones are removed by the
            // fiche's TRCODE, serial and lot both, because removing a subscription that was never
            // added does nothing in MessagingCenter.
            MessagingCenter.Unsubscribe<CameraPage, string>(this, "scannerSerialKey");
            MessagingCenter.Unsubscribe<ZXingCamera, string>(this, "scannerSerialKeyZXing");
            if (sData.ActiveFiche != null)
            {
                eActiveFiche fiche = sData.ActiveFiche;
                if (fiche.TRCODE == 2)
                {
                    MessagingCenter.Unsubscribe<StockSerialNumbersForPurch, List<eStockSerialNumber>>(this, "serialNumberListForPurche");
                    MessagingCenter.Unsubscribe<StockLotNumbersForPurch, List<eStockSerialNumber>>(this, "lotNumberListForPurche");
                }
                else if (fiche.TRCODE == 1)
                {
                    MessagingCenter.Unsubscribe<StockSerialNumbersForSales, List<eStockSerialNumber>>(this, "serialNumberListForSales");
                    MessagingCenter.Unsubscribe<StockLotNumbersForSales, List<eStockSerialNumber>>(this, "lotNumberListForSales");
                }
            }
            // Also clears the static selection, so a later visit opens on the search view unless
            // _TempLine is set again before the page appears.
            ClearElementValue();
            base.OnDisappearing();
        }

        private void imgDeleteText_Tapped(object sender, EventArgs e)
        {
            txtSearchItem.Text = "";
        }

        private async void SearchItemFromList()
        {
            // The code is read before ClearElementValue runs, because that call empties the search
            // box.
            string Code = txtSearchItem.Text;
            ClearElementValue();
            if (!string.IsNullOrWhiteSpace(Code))
            {
                using (StockLocalDB localStock = new StockLocalDB())
                {
                    // A barcode match is tried first, then the stock code. Only when both fail is
                    // the error reported. The error sound plays only in scan mode
                    // (chkSerialBarcode checked), and the box is cleared and refocused for the
                    // next try.
                    eStockCard card = await localStock.GetStockCardByBarcode(Code, null);
                    if (card == null)
                    {
                        card = await localStock.GetStockCard(Code, null);
                        if (card == null)
                        {
                            await Task.Delay(50);
                            if (chkSerialBarcode.IsChecked.Value)
                                errorSound.Play();
                            await DisplayAlert(Language.Common.lngCommon.Error, Language.Stock.lngStockMessage.ProductNotFoundMessage + " [ " + Code + " ]", Language.Common.lngCommon.OK);
                            await Task.Delay(50);
                            txtSearchItem.Text = "";
                            txtSearchItem.Focus();
                            return;
                        }
                    }
                    // Line matching uses the card's CODE, so a scanned barcode resolves to the
                    // stock code the order lines carry.
                    SetItem(card.CODE);
                }
            }
            else
            {
                // Empty or whitespace input only returns focus to the search box.
                await Task.Delay(50);
                txtSearchItem.Focus();
            }
        }

        /// <summary>
        /// Matches the stock code against the active fiche's lines. If the fiche has no lines at
        /// all, nothing happens and no alert is shown.
        /// </summary>
        private async void SetItem(string StockCode)
        {
            using (OrderDeliveryLocalDB db = new OrderDeliveryLocalDB())
            {
                List<eTempItemLine> lines = db.GetLineList(sData.ActiveFiche.FicheID);
                if (lines != null && lines.Count > 0)
                {
                    List<eTempItemLine> _lines = lines.Where(d => d.STOCK_CODE == StockCode).ToList();
                    if (_lines != null && _lines.Count > 0)
                    {
                        // A single match is selected at once and fills the form. Several matches
                        // are shown in lstItemList for the user to choose, and _TempLine is left
                        // unset.
                        if (_lines.Count == 1)
                        {
                            lstItemList.IsVisible = false;
                            _TempLine = _lines[0];
                            SetElementValue();
                        }
                        else
                        {
                            lstItemList.IsVisible = true;
                            lstItemList.BindingContext = _lines;
                        }
                    }
                    else
                    {
                        // The product exists but is not on this order, so the same error path as
                        // an unknown code is used, with its own message.
                        await Task.Delay(50);
                        if (chkSerialBarcode.IsChecked.Value)
                            errorSound.Play();
                        await DisplayAlert(Language.Common.lngCommon.Error, Language.Stock.lngStockMessage.ProductNotFoundInOrderMessage + " [ " + StockCode + " ]", Language.Common.lngCommon.OK);
                        txtSearchItem.Text = "";
                        txtSearchItem.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the form from _TempLine, or shows only the search panel when no line is selected.
        /// </summary>
        private async void SetElementValue()
        {
            if (_TempLine != null)
            {
                using (StockLocalDB localStock = new StockLocalDB())
                {
                    using (OrderDeliveryLocalDB db = new OrderDeliveryLocalDB())
                    {
                        lblItemCode.Text = _TempLine.STOCK_CODE;
                        lblItemName.Text = _TempLine.STOCK_NAME;
                        lblLineExp.Text = _TempLine.LINEEXP;
                        txtLineSpecode1.Text = _TempLine.SPECODE1;
                        lblItemAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), _TempLine.AMOUNT_TOBE_DELIVERED);
                        // A shipped amount of zero shows "0" directly instead of going through the
                        // decimal formatting.
                        lblShippedAmount.Text = _TempLine.SHIPPED_AMOUNT == 0 ? "0" : sData.convertStringFromDouble(sData.UnitDecimal(), _TempLine.SHIPPED_AMOUNT);
                        // The starting amount is the shipped amount when there is one. Otherwise,
                        // in scan mode it is 1 for manual delivery or a TRACKTYPE 2 line and 0 for
                        // any other line. Outside scan mode it is 1. So a lot line with nothing
                        // shipped starts at 0 when scanned and at 1 when typed.
                        if (_TempLine.SHIPPED_AMOUNT > 0)
                            txtDeliveryAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), _TempLine.SHIPPED_AMOUNT);
                        else if (chkSerialBarcode.IsChecked.Value)
                        {
                            if (_FromManualDelivery)
                                txtDeliveryAmount.Text = "1";
                            else
                            {
                                if (_TempLine != null && _TempLine.TRACKTYPE == 2)//seri
                                    txtDeliveryAmount.Text = "1";
                                else
                                    txtDeliveryAmount.Text = "0";
                            }
                        }
                        else
                            txtDeliveryAmount.Text = "1";

                        // The line is captured before the awaited lookup. If a new search or
                        // ClearElementValue replaced or cleared _TempLine in the meantime, the
                        // rest is dropped so the form is not filled from a stale line.
                        eTempItemLine line = _TempLine;
                        eStockCard scard = await localStock.GetStockCard(line.STOCKREF, null);
                        if (_TempLine == null || _TempLine != line)
                            return;
                        if (scard != null)
                        {
                            _StockCard = scard;
                            _StockUnits = scard.Units;
                            // The picker lists the card's unit names and preselects the order
                            // line's unit. If the card has no units, the picker keeps its previous
                            // items.
                            if (_StockUnits != null && _StockUnits.Count > 0)
                            {
                                PickerShippedUnitList.Items.Clear();
                                foreach (eStockUnit item in _StockUnits)
                                {
                                    PickerShippedUnitList.Items.Add(item.NAME);
                                }
                                lblOrderUnit.Text = _TempLine.UNIT_NAME;
                                PickerShippedUnitList.SelectedItem = _TempLine.UNIT_NAME;
                            }
                            // The variant row is shown only for cards with CANCONFIGURE equal to
                            // 1.
                            stackVariant.IsVisible = _StockCard.CANCONFIGURE == 1 ? true : false;
                            lblVariant.Text = _TempLine.VARIANTCODE;
                        }

                        if (_TempLine.TRACKTYPE == 2 || _TempLine.TRACKTYPE == 1)
                        {
                            // Serial or lot entries already stored for this fiche and line number
                            // are loaded, and their codes are appended to the label.
                            _SerialNumbers = db.GetSerialNumbers(_TempLine.FICHE_ID, _TempLine.LINE_NUMBER);
                            if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                            {
                                for (int i = 0; i < _SerialNumbers.Count; i++)
                                {
                                    lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                }
                            }
                        }
                        stackSerial.IsVisible = _TempLine.TRACKTYPE == 2 || _TempLine.TRACKTYPE == 1 ? true : false;

                        // In scan mode, a line with no tracking skips the amount panel. The
                        // plus-stepper and save click handlers are called directly with null
                        // sender and arguments, starting from the 0 set above. Manual delivery,
                        // tracked lines and non-scan mode instead show the amount panel and hide
                        // the search.
                        if (chkSerialBarcode.IsChecked.Value)
                        {
                            if (_FromManualDelivery)
                            {
                                stackDeliveryAmount.IsVisible = true;
                                stackSearchItem.IsVisible = false;
                            }
                            else
                            {
                                if (_TempLine.TRACKTYPE == 2 || _TempLine.TRACKTYPE == 1)
                                {
                                    stackDeliveryAmount.IsVisible = true;
                                    stackSearchItem.IsVisible = false;
                                }
                                else
                                {
                                    btnStepperPlus_Clicked(null, null);
                                    btnSave_Clicked(null, null);
                                }
                            }
                        }
                        else
                        {
                            stackDeliveryAmount.IsVisible = true;
                            stackSearchItem.IsVisible = false;
                        }
                    }
                }
            }
            else
                stackSearchItem.IsVisible = true;
        }

        /// <summary>
        /// Plays the check animation and the success sound, then hides the animation after 750 ms.
        /// Being async void, callers do not wait for it.
        /// </summary>
        private async void OperationSuccess()
        {
            anmCheck.IsPlaying = true;
            anmCheck.IsVisible = true;
            anmCheck.Play();
            successSound.Play();
            await Task.Delay(750);
            anmCheck.Pause();
            anmCheck.IsVisible = false;
            anmCheck.IsPlaying = false;
        }

        /// <summary>
        /// Resets the page fields and the shared static selection, and returns the view to the
        /// search panel. This also clears txtSearchItem, which is why callers read its text first.
        /// </summary>
        private void ClearElementValue()
        {
            _StockCard = null;
            _TempLine = null;
            txtSearchItem.Text = "";
            txtLineSpecode1.Text = "";
            lstItemList.BindingContext = null;
            lstItemList.IsVisible = false;
            stackDeliveryAmount.IsVisible = false;
            stackSerial.IsVisible = false;
            stackVariant.IsVisible = false;
            stackSearchItem.IsVisible = true;
            lblSerialNumbers.Text = "";
            _SerialNumbers = null;
            _StockUnits = null;
            _FromManualDelivery = false;
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same search as a scan.
        /// </summary>
        private void txtSearchItem_Completed(object sender, EventArgs e)
        {
            SearchItemFromList();
        }
    }
}
